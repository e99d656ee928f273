using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays a fresh scene, built by the host's SceneBuilder on a prefs file of its own, and
/// drives it with the host's commands. The console (analytics hits, logged errors) is kept in Log.
/// </summary>
public abstract class TestGame : IDisposable
{
    protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".txt");
    protected readonly StringWriter Log = new StringWriter();
    private readonly TextWriter _out = Console.Out;
    private readonly TextWriter _error = Console.Error;

    protected TestGame()
    {
        Console.SetOut(Log);
        Console.SetError(Log);
        AppStore.SetApproveForTests(false);
        AppStore.SetOwnedForTests("dayofthedread", false);
    }

    public void Dispose()
    {
        Engine.Reset();
        AppStore.SetApproveForTests(false);
        AppStore.SetOwnedForTests("dayofthedread", false);
        Console.SetOut(_out);
        Console.SetError(_error);
        File.Delete(Prefs);
    }

    /// <summary>
    /// A new scene on this test's prefs file (p_save writes a saved game first), run to the main menu.
    /// </summary>
    protected void Start(Action p_save = null)
    {
        Engine.Reset();
        PlayerPrefs.FilePath = Prefs;
        if (p_save != null)
        {
            p_save();
            PlayerPrefs.Save();
        }
        UnityEngine.Random.InitState(7);
        SceneBuilder.Build();
        Do("wait 2");
    }

    /// <summary>
    /// Host commands, one a line; a tap on nothing fails the test.
    /// </summary>
    protected void Do(params string[] p_lines)
    {
        foreach (string l_line in p_lines)
        {
            int l_from = Log.GetStringBuilder().Length;
            Program.Run(l_line);
            string l_said = Log.ToString().Substring(l_from);
            if (l_said.Contains("no active object") || l_said.Contains("does not take taps")) Assert.Fail(l_line + ": " + l_said + Screen());
        }
    }

    // The screen and the errors logged so far, for failure messages.
    protected string Screen()
    {
        string l_errors = string.Join("\n", Array.FindAll(Log.ToString().Split('\n'), l => l.Contains("Exception") || l.Contains("   at ")));
        string l_look;
        try { l_look = Program.Look(); } catch (Exception l_e) { l_look = l_e.Message + "\n"; }
        return "\n--- screen:\n" + l_look + "--- errors:\n" + l_errors;
    }

    protected void Sees(params string[] p_texts)
    {
        string l_look = Program.Look();
        foreach (string l_text in p_texts)
        {
            Assert.True(l_look.Contains(l_text), "expected \"" + l_text + "\"" + Screen());
        }
    }

    protected void SeesNo(string p_text)
    {
        Assert.False(Program.Look().Contains(p_text), "did not expect \"" + p_text + "\"" + Screen());
    }

    /// <summary>
    /// Runs the game until the text shows (false after p_seconds), tapping away new-enemy intros.
    /// </summary>
    protected bool WaitFor(string p_text, float p_seconds, bool p_dismissIntros = true)
    {
        return Until(() => Program.Look().Contains(p_text), p_seconds, p_dismissIntros);
    }

    protected bool Until(Func<bool> p_done, float p_seconds, bool p_dismissIntros = true)
    {
        for (float l_time = 0f; l_time < p_seconds; l_time += 0.25f)
        {
            if (p_done()) return true;
            if (p_dismissIntros && Program.Look().Contains("newEnemyScreen")) Do("wait 0.5", "press 900 700", "release 900 700");
            Do("wait 0.25");
        }
        return p_done();
    }

    #region Saved games
    protected static void SaveInt(string p_key, int p_value)
    {
        ZPlayerPrefs.SetInt(p_key, p_value);
    }

    protected static int Saved(string p_key)
    {
        return ZPlayerPrefs.GetInt(p_key, -1);
    }

    // A camp saved at a level (0 is the first), with medals.
    protected static void SaveCamp(string p_camp, int p_level, int p_medals)
    {
        SaveInt("Player::" + p_camp + "::Level", p_level);
        SaveMedals(p_medals);
    }

    protected static void SaveMedals(int p_medals)
    {
        SaveInt("Player::CoinSaveLoadKey::MedalCount", p_medals);
    }
    #endregion

    #region Getting about
    // Main menu -> New Game -> camp -> the weapons store, where the slots named are bought.
    protected void NewGame(string p_campButton, params int[] p_buy)
    {
        Do("click newGameButton", "wait 1", "click " + p_campButton, "wait 2");
        foreach (int l_slot in p_buy) Do("click storeWeaponSlot" + l_slot);
    }

    // Weapons store -> Done -> level loading screen -> Continue -> the level, until the first enemy
    // is in play (its intro tapped away).
    protected void IntoLevel()
    {
        Do("click doneButton", "wait 2", "click continueButton");
        Assert.True(Until(() => GameManager.EnemyContainer.childCount > 0 && GameManager.GameStarted, 10f), "no enemy came" + Screen());
    }
    #endregion
}
