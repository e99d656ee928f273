/*
 * Plays two store scenarios on a fresh scene seeded with a saved medal count, tapping through the
 * TestGame helpers and checking both on-screen labels and values saved to prefs.
 */
using Xunit;

/// <summary>
/// Jobs of the two stores: weapons bought and upgraded with medals, medal packs bought from the app store.
/// </summary>
public class StoreTests : TestGame
{
    static StoreWeaponSlot Slot(int p_index)
    {
        return Program.FindActive("storeWeaponSlot" + p_index).GetComponent<StoreWeaponSlot>();
    }

    [Fact]
    public void WeaponStoreBuysUpgradesRefusesAndSavesOnDone()
    {
        Start(() => SaveMedals(550));
        NewGame("campSelectLakebottomButton");
        Assert.Equal("LOCKED", Slot(1).levelLabel.text);
        Assert.Equal("300", Slot(1).priceLabel.text);

        // Buying slot 1 spends its 300 price: 550 - 300 leaves 250, and the next level then costs
        // 400.
        Do("click storeWeaponSlot1");
        Sees("medals: 250");
        Assert.Equal("LEVEL 1", Slot(1).levelLabel.text);
        Assert.Equal("400", Slot(1).priceLabel.text);

        // Upgrading slot 0 takes 250 down to 50, so this step costs 200.
        Do("click storeWeaponSlot0");
        Sees("medals: 50");
        Assert.Equal("LEVEL 2", Slot(0).levelLabel.text);

        // With only 50 medals, slot 2 stays locked and the count is unchanged.
        Do("click storeWeaponSlot2");
        Sees("medals: 50");
        Assert.Equal("LOCKED", Slot(2).levelLabel.text);

        Do("click doneButton", "wait 2");
        Sees("loadingPanel", "continueButton");
        Assert.Equal(50, Saved("Player::CoinSaveLoadKey::MedalCount"));
        Assert.Equal(1, Saved("Weapon::LB_WATER_SOAKER::Unlocked"));
        // The upgrade level is saved as a string, so it is read directly rather than through
        // Saved, which reads ints.
        Assert.Equal("UPGRADE_1", ZPlayerPrefs.GetString("Weapon::MARSHMALLOW_SLINGSHOT::Upgrade Level", ""));
        Assert.Equal(0, Saved("Weapon::MUD_CANNON::Unlocked"));
    }

    [Fact]
    public void CoinStoreShowsPacksAndCreditsOnlyPaidPurchases()
    {
        Start(() => SaveMedals(500));
        Do("click storeButton", "wait 2");
        Sees("coinStorePanel", "coinSlot4", "label amountLabel: 5,000", "label priceLabel: $1.39", "label amountLabel: 250,000", "medals: 500");

        // Store approval is off from the TestGame constructor, so this purchase credits nothing.
        Do("click coinSlot1", "wait 0.5");
        Sees("medals: 500");
        Assert.Equal(500, Saved("Player::CoinSaveLoadKey::MedalCount"));

        // Once approved, the same pack adds 12,000: 500 becomes 12,500.
        AppStore.SetApproveForTests(true);
        Do("click coinSlot1", "wait 0.5");
        Sees("medals: 12,500");
        Assert.Equal(12500, Saved("Player::CoinSaveLoadKey::MedalCount"));
        Assert.Contains("analytics: transaction medalspack2", Log.ToString());

        Do("click coinStorePanel/backButton", "wait 2");
        Sees("panels: sharedUIPanel, mainPanel");
    }
}
