using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Central access point for weapons and powerups. Both camps' weapons live in one list, the first
/// half for Lake Bottom and the second half for Sunny Smiles, and a weapon's enum value is its
/// index in that list.
/// </summary>
public class WeaponManager : MonoBehaviour
{
    private static WeaponManager _instance;

    [Serializable]
    public struct WeaponSide
    {
        public GameObject weapon1;
        public GameObject weapon2;
        public GameObject weapon3;
        public GameObject weapon4;
        public GameObject weapon5;
        public GameObject weaponPartner;
    }
    
    [Serializable]
    public struct WeaponSkin
    {
        public WeaponSide lakeBottom;
        public WeaponSide sunnySmile;
    }

    [Serializable]
    public struct WeaponSkinPrefab
    {
        public WeaponSkin defaultSkin;
        public WeaponSkin dayOfTheDreadSkin;
    }
    
    public WeaponSkinPrefab weaponSkinPrefab;

    public GameObject storeWeaponSlot;
    public GameObject pageDot;
    public UIWidget pauseButton;
    public UIWidget pauseButtonParent;

    /// <summary>
    /// Each entry pairs the prefab with its spawned Weapon. Indexing by (int)Enums.Weapon only
    /// holds while the prefabs are added in enum order.
    /// </summary>
    private List<KeyValuePair<GameObject, Weapon>> _weaponCollection;
    /// <summary>
    /// Indexed by (int)Enums.Powerup, so Start must add the entries in enum order. The int is the
    /// saved powerup amount.
    /// </summary>
    private List<KeyValuePair<Enums.Powerup, int>> _powerupCollection;

    public InGameWeaponSlot[] inGameWeaponSlots;
    public InGamePowerupSlot inGamePowerupSlot;
    public StoreWeaponSlot[] storeWeaponSlots;

    /// <summary>
    /// Lazily finds the scene instance. If there is none, a hidden, unsaved object is created, but
    /// it has no prefabs assigned.
    /// </summary>
    public static WeaponManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof (WeaponManager)) as WeaponManager;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<WeaponManager>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }

            return _instance;
        }
    }

    public static bool PlayerReadyToFire { get; set; }

    public static bool PartnerReadyToFire { get; set; }

    /// <summary>
    /// Falls back to the first slot when no slot holds the weapon, so callers always get a slot
    /// back.
    /// </summary>
    public static InGameWeaponSlot WeaponSlot(Enums.Weapon p_weapon)
    {
        InGameWeaponSlot slot = Instance.inGameWeaponSlots[0];
        foreach (InGameWeaponSlot s in Instance.inGameWeaponSlots)
        {
            if (s.AssignedWeaponID() == p_weapon)
            {
                return s;
            }
        }
        return slot;
    }

    /// <summary>
    /// A quick and easy way to get the powerup slot.
    /// </summary>
    public static InGamePowerupSlot PowerupSlot
    {
        get
        {
            return Instance.inGamePowerupSlot;
        }
    }

    public static Weapon ActiveWeapon { get; private set; }

    public static Enums.Weapon ActiveWeaponType { get; private set; }

    public static Weapon PartnerWeapon { get; private set; }

    public static Enums.Weapon PartnerWeaponType { get; private set; }

    public void Awake()
    {
        _weaponCollection = new List<KeyValuePair<GameObject, Weapon>>();
        _powerupCollection = new List<KeyValuePair<Enums.Powerup, int>>();
    }

    private void Start()
    {
        // This runs before the powerup entries are added. Awake has already created both lists, so
        // the order is safe here.
        UpdateWeaponWhenSwitchSide();
        _powerupCollection.Add(new KeyValuePair<Enums.Powerup, int>(Enums.Powerup.GRETCHEN, 0));
        _powerupCollection.Add(new KeyValuePair<Enums.Powerup, int>(Enums.Powerup.ARMAND, 0));
        _powerupCollection.Add(new KeyValuePair<Enums.Powerup, int>(Enums.Powerup.SLIMEY, 0));
        _powerupCollection.Add(new KeyValuePair<Enums.Powerup, int>(Enums.Powerup.IRON_BUTT_ROBOT, 0));
        _powerupCollection.Add(new KeyValuePair<Enums.Powerup, int>(Enums.Powerup.HYPNO_TEDDY_BEAR, 0));
        _powerupCollection.Add(new KeyValuePair<Enums.Powerup, int>(Enums.Powerup.SQUIRT, 0));
        // Set this to true, since its the players turn to fire when the game starts.
        PlayerReadyToFire = true;
        // Both flags start true so that either side can fire on the first turn.
        PartnerReadyToFire = true;
    }
    
    /// <summary>
    /// The add order (five weapons, then the partner) sets the enum indices. Each side adds six
    /// entries.
    /// </summary>
    private void InitWeaponsBySide(WeaponSide side)
    {
        InitWeapon(side.weapon1);
        InitWeapon(side.weapon2);
        InitWeapon(side.weapon3);
        InitWeapon(side.weapon4);
        InitWeapon(side.weapon5);
        InitWeapon(side.weaponPartner);
    }
    
    /// <summary>
    /// Rebuilds the whole weapon list for the current skin. Lake Bottom is always added before
    /// Sunny Smiles, which keeps the half-split indexing valid.
    /// </summary>
    public static void UpdateWeaponWhenSwitchSide()
    {
        Instance.RemoveWeapons();
        if (LevelManager.Skin == Enums.GameSkin.Default)
        {
            Instance.InitWeaponsBySide(Instance.weaponSkinPrefab.defaultSkin.lakeBottom);
            Instance.InitWeaponsBySide(Instance.weaponSkinPrefab.defaultSkin.sunnySmile);
        }
        else
        {
            Instance.InitWeaponsBySide(Instance.weaponSkinPrefab.dayOfTheDreadSkin.lakeBottom);
            Instance.InitWeaponsBySide(Instance.weaponSkinPrefab.dayOfTheDreadSkin.sunnySmile);
        }
        
        // Set the weapons that are unlocked at the beginning
        Instance._weaponCollection[0].Value.Unlock();
        Instance._weaponCollection[6].Value.Unlock();
    }

    /// <summary>
    /// This function will fire the active weapon from a given position, with a given power.
    /// </summary>
    /// <param name="p_position">The position to fire from.</param>
    /// <param name="p_power">The power to fire with.</param>
    public static void Fire(Vector3 p_position, float p_power)
    {
        GameManager.PlayerSpriteAnimation.ResetToBeginning();

        ActiveWeapon.FiredAlready = false;
        ActiveWeapon.Fire(p_position, p_power, Vector3.zero, false);

        PlayerReadyToFire = true;
    }

    /// <summary>
    /// This fuunction will upgrade the current players weapon for round based abilities. (Go to level 2)
    /// </summary>
    public static void UpgradeCurrent()
    {
        ActiveWeapon.Upgrade(Enums.WeaponUpgradeLevel.UPGRADE_2);
    }

    /// <summary>
    /// This function will upgrade all the current players weapons for round based abilities. (Go to level 2)
    /// </summary>
    public static void UpgradeAll()
    {
        // The defending camp picks its half of the list. With 12 weapons, Lake Bottom uses 0 to 5
        // and Sunny Smiles uses 6 to 11.
        int startingValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._weaponCollection.Count / 2;
        int endValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._weaponCollection.Count / 2 : Instance._weaponCollection.Count;

        for (int i = startingValue; i < endValue; i++)
        {
            Instance._weaponCollection[i].Value.Upgrade(Enums.WeaponUpgradeLevel.UPGRADE_2);
        }
    }
    
    public static void UnlockAll()
    {
        int startingValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._weaponCollection.Count / 2;
        int endValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._weaponCollection.Count / 2 : Instance._weaponCollection.Count;

        for (int i = startingValue; i < endValue; i++)
        {
            Instance._weaponCollection[i].Value.Unlock();
        }
    }

    /// <summary>
    /// This function will give the current active weapon infinite ammo.
    /// </summary>
    public static void InfiniteAmmo()
    {
        // int.MaxValue marks infinite ammo. Anything that adds to it afterwards could overflow.
        ActiveWeapon.CurrentAmmo = int.MaxValue;
    }

    /// <summary>
    /// This function will give infinite ammo to all available weapons.
    /// </summary>
    public static void InfiniteAmmoAll()
    {
        int startingValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._weaponCollection.Count / 2;
        int endValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._weaponCollection.Count / 2 : Instance._weaponCollection.Count;

        for (int i = startingValue; i < endValue; i++)
        {
            Instance._weaponCollection[i].Value.CurrentAmmo = int.MaxValue;
        }
    }

    public static void SetupPartner()
    {
        Enums.Weapon weapon;
        
        if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            weapon = Enums.Weapon.BAGGED_LUNCH_ROSEBUD_LA_FLEUR; // LakeBottom
        }
        else
        {
            weapon = Enums.Weapon.TIARA_BOOMERANG_SUZI; // SunnySmiles
        }

        // Selects the partner by its enum index, so the partner weapon always belongs to the
        // defending camp's half.
        PartnerWeapon = Instance._weaponCollection[(int)weapon].Value;
        PartnerWeaponType = weapon;

        //Set the character.
        GameManager.PartnerSprite.spriteName = Constants.Sprites.Game.WEAPON_CHARACTER[(int)weapon] + "0001";
        GameManager.PartnerSpriteAnimation.namePrefix = Constants.Sprites.Game.WEAPON_CHARACTER[(int)weapon];
        GameManager.PartnerSprite.MakePixelPerfect();

        //Set the starting tranform.
        GameManager.PartnerShotStarting.transform.localPosition = Constants.Partner.CurrentPartner.shotOffset;
        GameManager.PartnerShotStarting.transform.localRotation = Quaternion.Euler(0f, 0f, Constants.Partner.CurrentPartner.shotRotation);
    }

    /// <summary>
    /// This function will fire the partners weapon from a given position, with a given power.
    /// </summary>
    /// <param name="p_position">The position to fire from.</param>
    /// <param name="p_power">The power to fire with.</param>
    public static void FirePartner(Vector3 p_position, float p_power)
    {
        GameManager.PartnerSpriteAnimation.ResetToBeginning();

        //Reset the partner char to it's starting position if it fired before.
        GameManager.PartnerSprite.MakePixelPerfect();

        PartnerWeapon.FiredAlready = false;
        PartnerWeapon.FirePartner(p_position, p_power, Vector3.zero);
        
        // Only the Lake Bottom partner is ready to fire again straight away. The Sunny Smiles
        // partner waits until something outside this method sets the flag back to true.
        PartnerReadyToFire = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM;
    }

    public void InitWeapon(GameObject p_weaponPrefab)
    {
        // Appends to the list, so the call order decides each weapon's index.
        _weaponCollection.Add(new KeyValuePair<GameObject, Weapon>(p_weaponPrefab, Instantiate(p_weaponPrefab).GetComponent<Weapon>()));
        
        // Setup the weapon transforms.
        _weaponCollection[_weaponCollection.Count - 1].Value.transform.SetParentAndReset(transform);
    }

    /// <summary>
    /// Each weapon has three rows, one per upgrade level. Sunny Smiles subtracts 3, so for weapon 7
    /// at level 1 the index is 7*3+1-3=19.
    /// </summary>
    public static int ShotStartingContstantsIndex
    {
        get
        {
            return (int)(ActiveWeaponType) * 3 + (int)(ActiveWeapon.UpgradeLevel())- (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : 3);
        }
    }

    /// <summary>
    /// This function is called from the in-game weapon slots whenever the player switches to another weapon.
    /// This will change the player to look as if he/she is holding the given weapon, and change where the shots
    /// come out to.
    /// </summary>
    /// <param name="p_weapon">The new weapon.</param>
    /// <returns>The new weapon object.</returns>
    public static Weapon SwitchTo(Enums.Weapon p_weapon)
    {
        // Callers must call this before using ActiveWeapon. Fire and the upgrade methods assume it
        // has been set.
        ActiveWeapon = Instance._weaponCollection[(int)p_weapon].Value;
        ActiveWeaponType = p_weapon;
        
        if (LevelManager.Skin == Enums.GameSkin.Default)
        {
            if (ActiveWeapon.UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE)
            {
                //Preserving old naming convention until spriteatlases work properly (for default characters)
                if (p_weapon == Enums.Weapon.MUD_CANNON || p_weapon == Enums.Weapon.MARSHMALLOW_SLINGSHOT || p_weapon == Enums.Weapon.LB_WATER_SOAKER)
                {
                    GameManager.PlayerSprite.spriteName = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + "0001";
                    GameManager.PlayerSpriteAnimation.namePrefix = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + "0";
                } else {
                    GameManager.PlayerSprite.spriteName = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + (int)(ActiveWeapon.UpgradeLevel() + 1) + "0001";
                    GameManager.PlayerSpriteAnimation.namePrefix = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + (int)(ActiveWeapon.UpgradeLevel() + 1);
                }
            } else {
                GameManager.PlayerSprite.spriteName = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + (int)(ActiveWeapon.UpgradeLevel() + 1) + "0001";
                GameManager.PlayerSpriteAnimation.namePrefix = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + (int)(ActiveWeapon.UpgradeLevel() + 1);
            }
        } else {
            // The other skins always add a "<level+1>_" modifier, for example "2_0001" at upgrade
            // level 1.
            string spriteModifier = (int)(ActiveWeapon.UpgradeLevel() + 1) + "_";
            GameManager.PlayerSprite.spriteName = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + spriteModifier + "0001";
            GameManager.PlayerSpriteAnimation.namePrefix = Constants.Sprites.Game.WEAPON_CHARACTER[(int)p_weapon] + spriteModifier;
        }

        // The anchor, shot offset and rotation all come from the same index, so the three constant
        // tables must stay aligned.
        GameManager.PlayerSpriteAnchor.localPosition = Constants.Sprites.CharacterOffsets.WEAPONS[ShotStartingContstantsIndex];
        GameManager.PlayerShotStarting.localPosition = Constants.Sprites.ShotStartingOffsets.WEAPONS[ShotStartingContstantsIndex];
        GameManager.PlayerShotStarting.localEulerAngles = new Vector3(0f, 0f, Constants.Sprites.ShotStartingRotation.WEAPONS[ShotStartingContstantsIndex]);
        return ActiveWeapon;
    }

    public static bool IsUnlocked(Enums.Weapon p_weapon)
    {
        return Instance._weaponCollection[(int)p_weapon].Value.Unlocked;
    }
    
    /// <summary>
    /// Retrieves a random unlocked weapon from the list of weapons.
    /// </summary>
    /// <returns>An unlocked weapon enum.</returns>
    public static Enums.Weapon RandomUnlockedWeapon()
    {
        List<Enums.Weapon> weapons = new List<Enums.Weapon>();

        int startingValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._weaponCollection.Count / 2;
        int endValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._weaponCollection.Count / 2 : Instance._weaponCollection.Count;

        for (int i = startingValue; i < endValue; i++)
        {
            if (Instance._weaponCollection[i].Value.Unlocked)
            {
                weapons.Add((Enums.Weapon) i);
            }
        }

        // If no weapon in the camp is unlocked, the list is empty and indexing throws.
        int index = Random.Range(0, weapons.Count);
        return weapons[index];
    }

    /// <summary>
    /// Gets a random weapon using a weighted list of probabilities.
    /// </summary>
    /// <param name="p_enemy">The enemy that we are going to determine ammo values from.</param>
    /// <returns>The weapon that was determined to be random.</returns>
    public static Enums.Weapon WeightedRandomUnlockedWeapon(Enemy p_enemy)
    {
        List<Enums.Weapon> weapons = new List<Enums.Weapon>();

        int startingValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._weaponCollection.Count / 2;
        int endValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._weaponCollection.Count / 2 : Instance._weaponCollection.Count;

        for (int i = startingValue; i < endValue; i++)
        {
            if (Instance._weaponCollection[i].Value.Unlocked)
            {
                weapons.Add((Enums.Weapon)i);
            }
        }

        //Get the total percentage that we can use from.
        float totalValue = 0;
        foreach (Enums.Weapon weapon in weapons)
        {
            totalValue += p_enemy.AmmoDropPercentage(weapon);
        }

        // Roulette selection over the unlocked weapons. For weights 20 and 30, a roll up to 20
        // picks the first and anything above picks the second.
        float randVal = Random.Range(0, totalValue);
        
        float cumul = 0;
        for (int i = 0; i < weapons.Count; i++)
        {
            cumul += p_enemy.AmmoDropPercentage(weapons[i]);
            if (cumul >= randVal)
            {
                return weapons[i];
            }
        }

        // Reached only when no weapon matches, for example when the list is empty. It returns the
        // camp's starting weapon.
        return LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Enums.Weapon.MARSHMALLOW_SLINGSHOT : Enums.Weapon.GREEN_GOO_SLINGSHOT;
    }

    /// <summary>
    /// Adds some ammo to a certain weapon.
    /// </summary>
    /// <param name="p_weapon">The weapon to add some ammo to.</param>
    /// <param name="p_amount">The amount of ammo.</param>
    public static void AddAmmo(Enums.Weapon p_weapon, int p_amount)
    {
        Instance._weaponCollection[(int)p_weapon].Value.AddAmmo(p_amount);
        // Every slot is refreshed, not just the one holding this weapon.
        foreach (InGameWeaponSlot wep in Instance.inGameWeaponSlots)
        {
            wep.UpdateAmmo();
        }
    }

    /// <summary>
    /// Retrieves a random powerup.
    /// </summary>
    /// <returns>A random powerup.</returns>
    public static Enums.Powerup RandomPowerup()
    {
        int startingValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._powerupCollection.Count / 2;
        int endValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._powerupCollection.Count / 2 : Instance._powerupCollection.Count;

        // The upper bound is exclusive for ints, so this picks from the camp's three powerups.
        int value = Random.Range(startingValue, endValue);
        return (Enums.Powerup)value;
    }
    
    /// <summary>
    /// Gets a random power using a weighted list of probabilities.
    /// </summary>
    /// <param name="p_enemy">The enemy that we are going to determine powerup drops values from.</param>
    /// <returns>The powerup that was determined to be random.</returns>
    public static Enums.Powerup WeightedRandomPowerup(Enemy p_enemy)
    {
        int startingValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._powerupCollection.Count / 2;
        int endValue = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._powerupCollection.Count / 2 : Instance._powerupCollection.Count;

        // Enemy powerup percentages are treated as parts of 100. If their sum is below 100, the
        // roll can fall past all of them.
        float totalValue = 100f; //SET TO 100 FOR PERCENTAGES, IF THIS CHANGES IN THE FUTURE, YOU NEED TO CHANGE IT ON THE ENEMY SIDE.

        float randVal = Random.Range(0, totalValue);

        float cumul = 0;
        for (int i = startingValue; i < endValue; i++)
        {
            cumul += p_enemy.PowerupDropPercentage(Instance._powerupCollection[i].Key);
            if (cumul >= randVal)
            {
                return Instance._powerupCollection[i].Key;
            }
        }

        // A roll beyond the summed percentages still yields a powerup, picked without weights.
        return RandomPowerup();
    }

    /// <summary>
    /// This assigns the given powerup to the powerup slot.
    /// </summary>
    public static void PickupPowerup(Enums.Powerup p_powerup)
    {
        Instance.inGamePowerupSlot.AssignPowerup(p_powerup);
    }

    /// <summary>
    /// This function will setup the in game UI slots
    /// </summary>
    public static void SetupInGameUI()
    {
        int startingIndex = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._weaponCollection.Count / 2;
        int endingIndex = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._weaponCollection.Count / 2 : Instance._weaponCollection.Count;
        int j = 0;
        // The last weapon in each half is the partner and gets no slot, so six weapons fill five
        // slots.
        for (int i = startingIndex; i < endingIndex - 1; i++)
        {
            Instance.inGameWeaponSlots[j].AssignWeapon(Instance._weaponCollection[i].Value, (Enums.Weapon) i);
            j++;
        }
        //assigns it to the powerup that does nothing
        Instance.inGamePowerupSlot.AssignPowerup(Enums.Powerup.COUNT);

        //The medals will always be visable in GameManager.
        SharedUIManager.PositionMedalCount();
        //Updating the powerup slot in cause if there are medals or not.
        Instance.inGamePowerupSlot.UpdatePosition();

        //Set the pause button's box colliders to be on the correct side
        BoxCollider boxCollider = Instance.pauseButton.GetComponent<BoxCollider>();
        Vector3 newCenter = boxCollider.center;
        if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            // Moves the collider and the 112-pixel-wide pause button to the right edge for Lake
            // Bottom and to the left edge for Sunny Smiles.
            newCenter.x = Mathf.Abs(newCenter.x) * -1;
            Instance.pauseButton.rightAnchor.Set(Instance.pauseButtonParent.rightAnchor.relative, 0f);
            Instance.pauseButton.leftAnchor.Set(Instance.pauseButtonParent.rightAnchor.relative, -112f);
            Instance.pauseButton.UpdateAnchors();
        } else {
            newCenter.x = Mathf.Abs(newCenter.x);
            Instance.pauseButton.leftAnchor.Set(Instance.pauseButtonParent.leftAnchor.relative, 0f);
            Instance.pauseButton.rightAnchor.Set(Instance.pauseButtonParent.leftAnchor.relative, 112f);
            Instance.pauseButton.UpdateAnchors();
        }
        boxCollider.center = newCenter;
    }

    /// <summary>
    /// This function is called in the beginning in the store.
    /// This function will display all weapons. If you own them already,
    /// it will display their level, if not it will display the price to buy
    /// and upgrade them.
    /// </summary>
    public static void SetupStoreUI()
    {
        int startingIndex = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 0 : Instance._weaponCollection.Count / 2;
        int endingIndex = LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? Instance._weaponCollection.Count / 2 : Instance._weaponCollection.Count;
        int j = 0;
        // The store shows all six weapons, including the partner, so it needs six slots.
        for (int i = startingIndex; i < endingIndex; i++)
        {
            Instance.storeWeaponSlots[j++].AssignWeapon(Instance._weaponCollection[i].Value, (Enums.Weapon)i);
        }
    }

    /// <summary>
    /// This function resets all player prefs attributed to weapons.
    /// </summary>
    public static void ResetCampLakebottomWeapons()
    {
        Instance.ResetWeapon(Enums.Weapon.MARSHMALLOW_SLINGSHOT);
        Instance.ResetWeapon(Enums.Weapon.LB_WATER_SOAKER);
        Instance.ResetWeapon(Enums.Weapon.MUD_CANNON);
        Instance.ResetWeapon(Enums.Weapon.CARROT_FARTZOOKA);
        Instance.ResetWeapon(Enums.Weapon.TPZOOKA);
        Instance.ResetWeapon(Enums.Weapon.BAGGED_LUNCH_ROSEBUD_LA_FLEUR);
        // Restores the starting weapon after the reset so the camp is never left with nothing to
        // use.
        Instance._weaponCollection[0].Value.Unlock();

        Instance.ResetPowerup(Enums.Powerup.GRETCHEN);
        Instance.ResetPowerup(Enums.Powerup.ARMAND);
        Instance.ResetPowerup(Enums.Powerup.SLIMEY);
        ZPlayerPrefs.Save();
    }

    public static void ResetCampSunnySmilesWeapons()
    {
        Instance.ResetWeapon(Enums.Weapon.GREEN_GOO_SLINGSHOT);
        Instance.ResetWeapon(Enums.Weapon.SS_WATER_SOAKER);
        Instance.ResetWeapon(Enums.Weapon.TENNIS_BALL_BLASTER);
        Instance.ResetWeapon(Enums.Weapon.GUM_CANNON);
        Instance.ResetWeapon(Enums.Weapon.NET_CANNON);
        Instance.ResetWeapon(Enums.Weapon.TIARA_BOOMERANG_SUZI);
        Instance._weaponCollection[6].Value.Unlock();

        Instance.ResetPowerup(Enums.Powerup.IRON_BUTT_ROBOT);
        Instance.ResetPowerup(Enums.Powerup.HYPNO_TEDDY_BEAR);
        Instance.ResetPowerup(Enums.Powerup.SQUIRT);
        ZPlayerPrefs.Save();
    }

    /// <summary>
    /// This function resets all weapons of the current skin.
    /// </summary>
    public static void ResetSkinWeapons()
    {
        Instance.ResetAllSkinWeapons();
    }

    /// <summary>
    /// This function will delete the player prefs of a weapon and reset it.
    /// </summary>
    private void ResetWeapon(Enums.Weapon p_name)
    {
        // Save keys combine the prefix, weapon name, skin key and field suffix, so progress is
        // kept separately for each skin.
        ZPlayerPrefs.DeleteKey(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UNLOCKED_SUFFIX);
        ZPlayerPrefs.DeleteKey(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UPGRADE_LEVEL_SUFFIX);
        ZPlayerPrefs.DeleteKey(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_AMMO_SUFFIX);

        _weaponCollection[(int) p_name].Value.Reset();
    }

    private void ResetPowerup(Enums.Powerup p_name)
    {
        ZPlayerPrefs.DeleteKey(Constants.SaveLoad.POWERUP_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.POWERUP_AMMO_SUFFIX);
        // Reset only works because each powerup's list position equals its enum value.
        _powerupCollection[(int)p_name] = new KeyValuePair<Enums.Powerup, int>(p_name, 0);
    }

    /// <summary>
    /// This function will remove all the weapon slots
    /// </summary>
    private void RemoveWeapons()
    {
        if (_weaponCollection != null)
        {
            _weaponCollection.Clear();
        }
    }

    /// <summary>
    /// This function will reset only the weapon skin when you switch sides.
    /// </summary>
    private void ResetAllSkinWeapons()
    {
        // Resets the state in memory only. Saved prefs are left as they are.
        if (_weaponCollection != null && _weaponCollection.Count > 0)
        {
            for (int i = 0; i < _weaponCollection.Count; i++)
            {
                _weaponCollection[i].Value.Reset();
            }
            _weaponCollection[0].Value.Unlock();
            _weaponCollection[6].Value.Unlock();
        }
    }

    /// <summary>
    /// This function will store all weapons data into player prefs.
    /// </summary>
    public static void SaveCampLakebottomWeapons()
    {
        Instance.SaveWeapon(Enums.Weapon.MARSHMALLOW_SLINGSHOT);
        Instance.SaveWeapon(Enums.Weapon.LB_WATER_SOAKER);
        Instance.SaveWeapon(Enums.Weapon.MUD_CANNON);
        Instance.SaveWeapon(Enums.Weapon.CARROT_FARTZOOKA);
        Instance.SaveWeapon(Enums.Weapon.TPZOOKA);
        Instance.SaveWeapon(Enums.Weapon.BAGGED_LUNCH_ROSEBUD_LA_FLEUR);
        Instance.SavePowerup(Enums.Powerup.GRETCHEN);
        Instance.SavePowerup(Enums.Powerup.ARMAND);
        Instance.SavePowerup(Enums.Powerup.SLIMEY);
        ZPlayerPrefs.Save();
    }

    public static void SaveCampSunnySmilesWeapons()
    {
        Instance.SaveWeapon(Enums.Weapon.GREEN_GOO_SLINGSHOT);
        Instance.SaveWeapon(Enums.Weapon.SS_WATER_SOAKER);
        Instance.SaveWeapon(Enums.Weapon.TENNIS_BALL_BLASTER);
        Instance.SaveWeapon(Enums.Weapon.GUM_CANNON);
        Instance.SaveWeapon(Enums.Weapon.NET_CANNON);
        Instance.SaveWeapon(Enums.Weapon.TIARA_BOOMERANG_SUZI);
        Instance.SavePowerup(Enums.Powerup.IRON_BUTT_ROBOT);
        Instance.SavePowerup(Enums.Powerup.HYPNO_TEDDY_BEAR);
        Instance.SavePowerup(Enums.Powerup.SQUIRT);
        ZPlayerPrefs.Save();
    }

    /// <summary>
    /// This function will store all the powerups into player prefs
    /// </summary>
    private void SavePowerup(Enums.Powerup p_name)
    {
        ZPlayerPrefs.SetInt(Constants.SaveLoad.POWERUP_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.POWERUP_AMMO_SUFFIX, _powerupCollection[(int)p_name].Value);
    }

    /// <summary>
    /// This function will store all the weapons into player prefs
    /// </summary>
    private void SaveWeapon(Enums.Weapon p_name)
    {
        // For locked weapons the upgrade level and ammo keys are deleted, so a later restore
        // starts from the defaults.
        if (_weaponCollection[(int)p_name].Value.Unlocked)
        {
            Helpers.PlayerPrefsSetBool(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UNLOCKED_SUFFIX, true);
            ZPlayerPrefs.SetString(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UPGRADE_LEVEL_SUFFIX, _weaponCollection[(int)p_name].Value.UpgradeLevel().ToString());
            ZPlayerPrefs.SetInt(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_AMMO_SUFFIX, _weaponCollection[(int)p_name].Value.CurrentAmmo);
        } else
        {
            Helpers.PlayerPrefsSetBool(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UNLOCKED_SUFFIX, false);
            ZPlayerPrefs.DeleteKey(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UPGRADE_LEVEL_SUFFIX);
            ZPlayerPrefs.DeleteKey(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_AMMO_SUFFIX);
        }
    }

    /// <summary>
    /// This function will restore all weapons that exists in the player prefs
    /// </summary>
    public static void RestoreCampLakebottomWeapons()
    {
        Instance.RestoreWeapon(Enums.Weapon.MARSHMALLOW_SLINGSHOT);
        Instance.RestoreWeapon(Enums.Weapon.LB_WATER_SOAKER);
        Instance.RestoreWeapon(Enums.Weapon.MUD_CANNON);
        Instance.RestoreWeapon(Enums.Weapon.CARROT_FARTZOOKA);
        Instance.RestoreWeapon(Enums.Weapon.TPZOOKA);
        Instance.RestoreWeapon(Enums.Weapon.BAGGED_LUNCH_ROSEBUD_LA_FLEUR);
        Instance.RestorePowerup(Enums.Powerup.GRETCHEN);
        Instance.RestorePowerup(Enums.Powerup.ARMAND);
        Instance.RestorePowerup(Enums.Powerup.SLIMEY);
    }

    public static void RestoreCampSunnySmilesWeapons()
    {
        Instance.RestoreWeapon(Enums.Weapon.GREEN_GOO_SLINGSHOT);
        Instance.RestoreWeapon(Enums.Weapon.SS_WATER_SOAKER);
        Instance.RestoreWeapon(Enums.Weapon.TENNIS_BALL_BLASTER);
        Instance.RestoreWeapon(Enums.Weapon.GUM_CANNON);
        Instance.RestoreWeapon(Enums.Weapon.NET_CANNON);
        Instance.RestoreWeapon(Enums.Weapon.TIARA_BOOMERANG_SUZI);
        Instance.RestorePowerup(Enums.Powerup.IRON_BUTT_ROBOT);
        Instance.RestorePowerup(Enums.Powerup.HYPNO_TEDDY_BEAR);
        Instance.RestorePowerup(Enums.Powerup.SQUIRT);
    }

    private void RestorePowerup(Enums.Powerup p_name)
    {
        // This is for migration from PlayerPrefs to ZPlayerPrefs
        string key = Constants.SaveLoad.POWERUP_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.POWERUP_AMMO_SUFFIX;
        int val = 0;
        // Legacy values are copied into ZPlayerPrefs once. After that, ZPlayerPrefs is the source
        // of truth.
        if (!ZPlayerPrefs.HasKey(key) && PlayerPrefs.HasKey(key)) {
            val = PlayerPrefs.GetInt(key, 0);
            ZPlayerPrefs.SetInt(key, val);
        } else {
            val = ZPlayerPrefs.GetInt(key, 0, true);
        }
        _powerupCollection[(int)p_name] = new KeyValuePair<Enums.Powerup, int>(_powerupCollection[(int) p_name].Key, val);
    }

    private void RestoreWeapon(Enums.Weapon p_name)
    {
        if (Helpers.PlayerPrefsGetBool(Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UNLOCKED_SUFFIX, false))
        {
            // This is for migration from PlayerPrefs to ZPlayerPrefs
            string upgradeLevelKey = Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_UPGRADE_LEVEL_SUFFIX;
            string upgradeLevelVal = string.Empty;
            if (!ZPlayerPrefs.HasKey(upgradeLevelKey) && PlayerPrefs.HasKey(upgradeLevelKey)) {
                upgradeLevelVal = PlayerPrefs.GetString(upgradeLevelKey, Enums.WeaponUpgradeLevel.BASE.ToString());
                ZPlayerPrefs.SetString(upgradeLevelKey, upgradeLevelVal);
            } else {
                upgradeLevelVal = ZPlayerPrefs.GetString(upgradeLevelKey, Enums.WeaponUpgradeLevel.BASE.ToString());
            }
            // Parsing ignores case, but a stored name that doesn't match an enum value will throw.
            _weaponCollection[(int)p_name].Value.Upgrade((Enums.WeaponUpgradeLevel)Enum.Parse(typeof(Enums.WeaponUpgradeLevel), upgradeLevelVal, true));

            int initialVal = _weaponCollection[(int)p_name].Value.StartingAmmo();
            string initKey = Constants.SaveLoad.WEAPON_DATA_PREFIX + p_name.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.WEAPON_AMMO_SUFFIX;
            // If no ammo was saved, the weapon gets its starting ammo for the upgrade level just
            // restored, so Upgrade must run first.
            int initVal = ZPlayerPrefs.GetInt(initKey, initialVal, true);
            _weaponCollection[(int)p_name].Value.CurrentAmmo = initVal;

            _weaponCollection[(int)p_name].Value.Unlock();
        }
    }
}
