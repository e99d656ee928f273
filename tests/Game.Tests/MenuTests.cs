/*
 * Checks the main menu through the same command interface: startup, sound, help pages, starting or
 * continuing a campaign, the second episode's store unlock and analytics log lines. Most tests
 * call Start with an optional save writer, click buttons by name, then read the screen, the saved
 * prefs and the managers' static state. The first test builds the scene by hand so the loading
 * panel can be seen before the menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the main menu: start, sound, help, new game, continue, episode switch, analytics.
/// </summary>
public class MenuTests : TestGame
{
    [Fact]
    public void StartShowsLoadingThenMainMenu()
    {
        // Built step by step rather than through Start, so the screen at 0.1 seconds still shows
        // the loading panel.
        Engine.Reset();
        PlayerPrefs.FilePath = Prefs;
        SceneBuilder.Build();
        Do("wait 0.1");
        Sees("loadingPanel");

        Do("wait 2");
        Sees("panels: sharedUIPanel, mainPanel", "newGameButton", "storeButton", "audioButton", "helpButton", "newEpisodeButton0");
        SeesNo("loadingPanel");
        // With no save there is no campaign button to continue.
        SeesNo("lakebottomButton");
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        Start();
        // The looping source on the main camera is the music whose volume the toggle changes.
        AudioSource l_music = Camera.main.GetComponentsInChildren<AudioSource>().First(a => a.loop);

        // Each click flips both NGUI sound and the music between 0 and 1 and swaps the button
        // sprite.
        Do("click audioButton");
        Assert.Equal(0f, NGUITools.soundVolume);
        Assert.Equal(0f, l_music.volume);
        Sees("sprite audioButtonSprite: " + Constants.Sprites.SOUND_OFF);

        Do("click audioButton");
        Assert.Equal(1f, NGUITools.soundVolume);
        Assert.Equal(1f, l_music.volume);
        Sees("sprite audioButtonSprite: " + Constants.Sprites.SOUND_ON);

        // A mute is not kept across a restart: sound comes back at the level from before it.
        Do("click audioButton", "quit");
        Start();
        Assert.Equal(1f, NGUITools.soundVolume);
        Sees("sprite audioButtonSprite: " + Constants.Sprites.SOUND_ON);
    }

    [Fact]
    public void HelpPagesOpenFromTheMenuAndFromPause()
    {
        Start();
        Do("click helpButton", "wait 1");
        Sees("helpPanel", "pageDot2");

        // The clicked dot takes the on sprite and the first dot the off sprite.
        Do("click pageDot2", "wait 1");
        Sees("pageDot0 [" + Constants.Sprites.PAGEDOT_OFF + "]", "pageDot2 [" + Constants.Sprites.PAGEDOT_ON + "]");

        Do("click helpPanel/backButton", "wait 1");
        Sees("panels: sharedUIPanel, mainPanel", "newGameButton");

        NewGame("campSelectLakebottomButton");
        IntoLevel();
        // Help opened from pause returns to the pause panel, not the main menu.
        Do("click pauseButton", "wait 1", "click pausePanel/helpButton", "wait 1");
        Sees("helpPanel", "pageDot1");
        Do("click helpPanel/backButton", "wait 1");
        Sees("pausePanel", "resumeButton");
        SeesNo("helpPanel");
    }

    [Fact]
    public void NewGameOverASaveAsksFirst()
    {
        Start(() => SaveCamp("LAKEBOTTOM", 2, 100));
        Sees("lakebottomButton");

        Do("click newGameButton", "wait 0.5");
        Sees("campSelectLakebottomButton", "campSelectSunnySmilesButton");
        Do("click mainPanel/backButton", "wait 0.5");
        Sees("newGameButton");
        SeesNo("campSelectLakebottomButton");

        Do("click newGameButton", "wait 0.5", "click campSelectLakebottomButton", "wait 0.5");
        Sees("yesButton", "noButton");
        // No keeps the save untouched; Yes resets the saved level to -1 but keeps the 100 medals,
        // and the store opens at level 0.
        Do("click noButton", "wait 0.5");
        Sees("campSelectLakebottomButton");
        SeesNo("yesButton");
        Assert.Equal(2, Saved("Player::LAKEBOTTOM::Level"));

        Do("click campSelectLakebottomButton", "wait 0.5", "click yesButton", "wait 2");
        Sees("panels: sharedUIPanel, storePanel", "medals: 100");
        Assert.Equal(-1, Saved("Player::LAKEBOTTOM::Level"));
        Assert.Equal(0, GameManager.CurrentLevel);
    }

    [Fact]
    public void ContinueOpensTheSavedCampAtItsLevel()
    {
        Start(() => SaveCamp("SUNNY_SMILES", 1, 250));
        SeesNo("lakebottomButton");

        // The campaign button goes straight to the saved camp's store; level index 1 shows as
        // "LEVEL 02".
        Do("click sunnySmilesButton", "wait 2");
        Sees("panels: sharedUIPanel, storePanel", "Green Goo Slingshot", "medals: 250");
        Assert.Equal(Enums.Camp.SUNNY_SMILES, LevelManager.DefendingCamp);

        Do("click doneButton", "wait 2");
        Sees("LEVEL 02");
    }

    [Fact]
    public void LockedEpisodeRefusesThenUnlocksWhenTheStorePays()
    {
        Start();
        // While the episode is locked, buy and restore buttons replace the new-game button.
        Do("click newEpisodeButton1", "wait 3");
        Assert.Equal(Enums.GameSkin.DayOfTheDread, LevelManager.Skin);
        Sees("getNowButton", "restoreButton");
        SeesNo("newGameButton");

        // Without store approval neither buying nor restoring unlocks the episode.
        Do("click getNowButton", "wait 0.5", "click restoreButton", "wait 0.5");
        Sees("getNowButton");
        SeesNo("newGameButton");
        Assert.Equal(0, Saved("Player::Unlocked::DayOfTheDread"));

        // With approval, buying saves the unlock flag and the current skin, and the menu offers a
        // new game.
        AppStore.SetApproveForTests(true);
        Do("click getNowButton", "wait 0.5");
        Sees("newGameButton");
        SeesNo("getNowButton");
        Assert.Equal(1, Saved("Player::Unlocked::DayOfTheDread"));
        Assert.Equal((int)Enums.GameSkin.DayOfTheDread, Saved("Player::Current::Skin"));

        // Unlocked, the episode's menu has its own skin of the sprites.
        Do("click newEpisodeButton0", "wait 3", "click newEpisodeButton1", "wait 3");
        // Under this skin the audio sprite name carries the "_dotd" suffix.
        Sees("newGameButton", "sprite audioButtonSprite: " + Constants.Sprites.SOUND_ON + "_dotd");
    }

    [Fact]
    public void ScreensAndTapsAreTracked()
    {
        // Each opened screen logs a screen line and an event line naming the screen followed by
        // "Default Main Menu".
        Start();
        Do("click helpButton", "wait 1");
        Do("click helpPanel/backButton", "wait 1", "click storeButton", "wait 2");
        string l_log = Log.ToString();
        Assert.Contains("analytics: screen Main Screen", l_log);
        Assert.Contains("analytics: screen How to Play Screen", l_log);
        Assert.Contains("analytics: event How to Play Screen Default Main Menu", l_log);
        Assert.Contains("analytics: screen Coins Store Screen", l_log);
        Assert.Contains("analytics: event Coins Store Screen Default Main Menu", l_log);
    }
}
