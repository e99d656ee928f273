using System.Linq;
using Xunit;

/// <summary>
/// Jobs at a level's end: complete, failed, the camp's last level, and progress kept across starts.
/// </summary>
public class LevelOverTests : TestGame
{
    // Sunny Smiles' first level leaves the flag up even when nothing is shot (90 of its 100 hit).
    void CompleteFirstSunnySmilesLevel()
    {
        IntoLevel();
        Assert.True(WaitFor("levelOverPanel", 120f), "no level over" + Screen());
        Do("wait 1");
        Sees("label levelLabel: LEVEL 01", "continueButton", "homeButton");
    }

    [Fact]
    public void CompletedLevelsLeadToTheNextThenTheLastCompletesTheGame()
    {
        Start();
        NewGame("campSelectSunnySmilesButton");
        // The store before a level shows that level's day or night: the first is a day level.
        Sees("texture gameBackground: bg_game_snysmls_day");
        CompleteFirstSunnySmilesLevel();
        Sees("medals: 50");
        Assert.Equal(1, Saved("Player::SUNNY_SMILES::Level"));

        Do("click levelOverPanel/continueButton", "wait 2");
        Sees("panels: sharedUIPanel, storePanel");
        Do("click doneButton", "wait 2");
        Sees("label levelLabel: LEVEL 02");

        // The camp's last level, from a save; its file sets it at night.
        Start(() => SaveCamp("SUNNY_SMILES", 2, 0));
        Do("click sunnySmilesButton", "wait 2");
        IntoLevel();
        Sees("texture gameBackground: bg_game_snysmls_night");
        // Each enemy that shows is wiped out with a destroy-all powerup.
        Assert.True(Until(() =>
        {
            if (GameManager.GameStarted && GameManager.EnemyContainer.GetComponentsInChildren<Enemy>().Any(e => e.sprite.isVisible))
            {
                WeaponManager.PickupPowerup(Enums.Powerup.SQUIRT);
                Do("click inGamePowerupSlot");
            }
            return Program.Look().Contains("levelOverPanel");
        }, 200f), "no level over" + Screen());
        Do("wait 1", "click levelOverPanel/continueButton", "wait 2");
        Sees("levelOverPanel", "mainButton");
        Assert.Contains("analytics: screen Game Completed Screen", Log.ToString());

        Do("click mainButton", "wait 2");
        Sees("panels: sharedUIPanel, mainPanel", "newGameButton");
        SeesNo("sunnySmilesButton");
    }

    [Fact]
    public void FailedLevelTriesAgainOrGoesHome()
    {
        Start();
        NewGame("campSelectLakebottomButton");
        IntoLevel();
        Assert.True(WaitFor("tryAgainButton", 120f), "no level failed" + Screen());
        Do("wait 1");
        Sees("levelOverPanel", "homeButton");
        Assert.Equal(0f, GameManager.Health);

        Do("click tryAgainButton", "wait 2");
        Sees("panels: sharedUIPanel, storePanel");
        IntoLevel();
        Sees("flag health: 100");
        Assert.True(WaitFor("tryAgainButton", 120f), "no level failed" + Screen());

        Do("wait 1", "click levelOverPanel/homeButton", "wait 2");
        Sees("panels: sharedUIPanel, mainPanel", "newGameButton");
    }

    [Fact]
    public void ProgressIsLoadedIntoANewStart()
    {
        Start(() => SaveMedals(300));
        NewGame("campSelectSunnySmilesButton", 1);
        CompleteFirstSunnySmilesLevel();
        Do("click levelOverPanel/homeButton", "wait 2");
        Sees("sunnySmilesButton");

        Start();
        Sees("sunnySmilesButton");
        SeesNo("lakebottomButton");
        Do("click sunnySmilesButton", "wait 2");
        Sees("medals: 50");
        Assert.Equal("LEVEL 1", Program.FindActive("storeWeaponSlot1").GetComponent<StoreWeaponSlot>().levelLabel.text);
        Do("click doneButton", "wait 2");
        Sees("label levelLabel: LEVEL 02");
    }
}
