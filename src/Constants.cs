/*
 * Collects resource folder paths, asset and sound key strings, save-key fragments, tuning numbers
 * and per-weapon placement values, grouped in nested structs that mostly hold only static members.
 * Plain static fields are fixed when their type initialises. Getter properties read
 * LevelManager.Skin, and some also LevelManager.DefendingCamp, on every access, so their result
 * follows the skin and camp at that moment. Array properties such as WEAPON_ICON, HITSTATE and the
 * three WEAPONS tables build a new array from those getters on each read, whereas static array
 * fields like Store.WEAPON_PREFIX and MEDAL are built once. Many lists are positional and must
 * keep a shared order.
 */
using UnityEngine;

public static class Constants
{
    /// <summary>
    /// Ends in a slash, like the other folder fragments here, so it can be appended straight after
    /// a skin folder; GetResourcesSkinFolderWithLocalization relies on that to produce a
    /// well-formed nested path without adding a separator.
    /// </summary>
    private const string kLocalizationResources = "Localization/";
    private const string kSharedResources = "Shared/";
    /// <summary>
    /// Skin folders chosen by GetResourcesSkinFolder; any GameSkin value other than DayOfTheDread
    /// falls back to this default folder.
    /// </summary>
    private const string kDefaultResources = "Skins/Default/";
    private const string kDayOfTheDreadResources = "Skins/DayOfTheDread/";

    public const string kCoinSaveLoadKey = "CoinSaveLoadKey";

    public const string kMainCloud = "bg_menus_main_clouds";

    // Lake Bottom Backgrounds
    public const string kLakeCloudDotd = "bg_game_lkbtm_clouds_dotd";

    // Sunny Smiles Backgrounds
    public const string kSunnyCloudDotd = "bg_game_snysmls_clouds";

    /// <summary>
    /// Returns the bare localization fragment, not joined to any skin folder; for the skin-specific
    /// localization folder use GetResourcesSkinFolderWithLocalization instead.
    /// </summary>
    public static string GetResourcesLocalizationFolder()
    {
        return kLocalizationResources;
    }

    /// <summary>
    /// Skin-independent counterpart to GetResourcesSkinFolder: the returned fragment is the same
    /// whatever LevelManager.Skin holds.
    /// </summary>
    public static string GetResourcesSharedFolder()
    {
        return kSharedResources;
    }

    /// <summary>
    /// Maps a skin to its resource folder. Only DayOfTheDread has its own case; every other value,
    /// including any GameSkin member not listed, takes the default branch and gets the default
    /// folder, so a skin that needs its own assets must have its own case here.
    /// </summary>
    public static string GetResourcesSkinFolder(Enums.GameSkin skin)
    {
        switch (skin)
        {
            case Enums.GameSkin.DayOfTheDread:
            {
                return kDayOfTheDreadResources;
            }
            default:
			{
                return kDefaultResources;
            }
        }
    }

    /// <summary>
    /// Joins the skin folder with the localization fragment. For DayOfTheDread the result is
    /// "Skins/DayOfTheDread/Localization/", and for any other skin "Skins/Default/Localization/".
    /// The skin is passed in by the caller rather than read from LevelManager.Skin.
    /// </summary>
    public static string GetResourcesSkinFolderWithLocalization(Enums.GameSkin skin)
    {
        return GetResourcesSkinFolder(skin) + kLocalizationResources;
    }

    /// <summary>
    /// Returns the name string for a powerup under the current skin. The same Powerup id gives a
    /// different name per skin: under DayOfTheDread GRETCHEN gives "SAWYER" and ARMAND gives
    /// "GRETCHEN_KICK", while the default skin returns each id's own name. The returned text
    /// therefore does not identify a powerup the same way across skins.
    /// </summary>
    public static string GetPowerupsNames(Enums.Powerup powerupId)
    {
		// The skin is read from LevelManager on every call, unlike the folder helpers above, which
		// take the skin as an argument.
		if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
		{
			switch (powerupId)
			{
				case Enums.Powerup.GRETCHEN: return "SAWYER";
				case Enums.Powerup.ARMAND: return "GRETCHEN_KICK";
				case Enums.Powerup.SLIMEY: return "ANIMAL_ARMY";
				case Enums.Powerup.IRON_BUTT_ROBOT: return "HOVER_BUTT_ROBOT";
				case Enums.Powerup.HYPNO_TEDDY_BEAR: return "SHENANIGAN_BOT";
				case Enums.Powerup.SQUIRT: return "DIRTPEDO";
			}
		}
		else
		{
			switch (powerupId)
			{
				case Enums.Powerup.GRETCHEN: return "GRETCHEN";
				case Enums.Powerup.ARMAND: return "ARMAND";
				case Enums.Powerup.SLIMEY: return "SLIMEY";
				case Enums.Powerup.IRON_BUTT_ROBOT: return "IRON_BUTT_ROBOT";
				case Enums.Powerup.HYPNO_TEDDY_BEAR: return "HYPNO_TEDDY_BEAR";
				case Enums.Powerup.SQUIRT: return "SQUIRT";
			}
		}

		// Reached when the id matches none of the six cases in the chosen switch, under either
		// skin; the caller gets string.Empty and no exception.
		return string.Empty;
	}

    /// <summary>
    /// Gives the DayOfTheDread skin its own save-key fragment. Every other skin falls to the
    /// default branch and gets string.Empty, the same fallback pattern as GetResourcesSkinFolder.
    /// </summary>
    public static string GetSkinSaveKey(Enums.GameSkin skin)
    {
        switch (skin)
        {
            case Enums.GameSkin.DayOfTheDread:
                {
                    return "_DOTD_";
                }
            default:
                {
                    return string.Empty;
                }
        }
    }

    // Save Load ===============================================================

    public struct SaveLoad
    {
        /// <summary>
        /// These are mutable static strings, not const, so they are read at run time, and any
        /// assignment to one changes what every later reader gets. Each group pairs one prefix with
        /// several suffixes.
        /// </summary>
        public static string NEW_VERSION = "NEW_VERSION";
        public static string PLAYER_DATA_PREFIX = "Player::";
        public static string PLAYER_MEDAL_SUFFIX = "::MedalCount";
        public static string PLAYER_LEVEL_SUFFIX = "::Level";
        public static string PLAYER_DOTD_SUFFIX = "Unlocked::DayOfTheDread";
        public static string PLAYER_SKIN_SUFFIX = "Current::Skin";

        public static string WEAPON_DATA_PREFIX = "Weapon::";
        public static string WEAPON_AMMO_SUFFIX = "::Ammo";
        public static string WEAPON_UPGRADE_LEVEL_SUFFIX = "::Upgrade Level";
        public static string WEAPON_UNLOCKED_SUFFIX = "::Unlocked";

        public static string POWERUP_DATA_PREFIX = "Powerup::";
        /// <summary>
        /// Holds the same text as WEAPON_AMMO_SUFFIX; between the weapon and powerup groups only
        /// WEAPON_DATA_PREFIX and POWERUP_DATA_PREFIX differ.
        /// </summary>
        public static string POWERUP_AMMO_SUFFIX = "::Ammo";
    }

    // Drop ====================================================================

    public struct Drop
    {
        /// <summary>
        /// Static initialisers run in textual order, so DROP_DESTROY_DELAY already holds 7.5 when
        /// the fields below copy or scale it. They take the value once, and assigning
        /// DROP_DESTROY_DELAY later leaves the medal, ammo and powerup delays and the blink timings
        /// unchanged.
        /// </summary>
        public static float DROP_DESTROY_DELAY = 7.5f; // seconds
        public static float MEDAL_DESTROY_DELAY = DROP_DESTROY_DELAY;
        /// <summary>
        /// Medal values step 50, 10 and 1 from gold to bronze; for example two gold, three silver
        /// and four bronze come to 100 + 30 + 4 = 134.
        /// </summary>
        public static int GOLD_MEDAL_VALUE = 50;
        public static int SILVER_MEDAL_VALUE = 10;
        public static int BRONZE_MEDAL_VALUE = 1;
        public static float AMMO_DESTROY_DELAY = DROP_DESTROY_DELAY;
        public static int AMMO_VALUE = 9999;
        public static float POWERUP_DESTROY_DELAY = DROP_DESTROY_DELAY;
        public static int POWERUP_VALUE = 1;
        /// <summary>
        /// Derived from the destroy delay: 7.5 × 0.8 = 6 for DROP_BLINK_DELAY and 7.5 × 0.95 =
        /// 7.125 for DROP_FAST_BLINK_DELAY. While both factors stay below 1 and in this order, the
        /// fast threshold lies between the slow one and the destroy delay.
        /// </summary>
        public static float DROP_BLINK_DELAY = DROP_DESTROY_DELAY * 0.8f;
        public static float DROP_FAST_BLINK_DELAY = DROP_DESTROY_DELAY * 0.95f;
        /// <summary>
        /// Speeds scale from the same delay: 7.5 × 0.02 = 0.15 and 7.5 × 0.01 = 0.075, so the fast
        /// blink value is half the normal one.
        /// </summary>
        public static float DROP_BLINK_SPEED = DROP_DESTROY_DELAY * 0.02f;
        public static float DROP_FAST_BLINK_SPEED = DROP_DESTROY_DELAY * 0.01f;
    }

    // Player ==================================================================

    public struct Player
    {
        public static int STARTING_MEDAL_COUNT = 0;
    }

    // Powerup =================================================================

    public struct Powerup
    {
        public static float FREEZE_TIME = 3f;
    }

    // Weapon ==================================================================

    public struct Weapon
    {
        public static float FIRE_POWER_MULTIPLIER = 150f;
        public static float EXPAND_EXPLODE_TIME = 0.5f;
        public static float EXPLODE_TIME = 0.2f;
        /// <summary>
        /// UPGRADE_2_MINIMUM_POWER (0.75) is larger than UPGRADE_1_MINIMUM_POWER (0.5); the two are
        /// stored independently, so that ordering holds only as long as both literals keep it.
        /// </summary>
        public static float UPGRADE_2_MINIMUM_POWER = 0.75f;
        public static float UPGRADE_1_MINIMUM_POWER = 0.5f;

        public struct LakeBottom
        {
            public static string MARSHMALLOW_SLINGSHOT = "Marshmallow Slingshot";
            public static string LB_WATER_SOAKER = "Water Soaker";
            public static string MUD_CANNON = "Mud Cannon";
            public static string CARROT_FARTZOOKA = "Carrot Fartzooka";
            public static string TPZOOKA = "TPzooka";
            public static string BAGGED_LUNCH_ROSEBUD_LA_FLEUR = "Bagged Lunch Rosebud La Fleur";
        }

        public struct SunnySmiles
        {
            public static string GREEN_GOO_SLINGSHOT = "Green Goo Slingshot";
            /// <summary>
            /// Same text as LakeBottom.LB_WATER_SOAKER, so the name string alone does not tell the
            /// two soakers apart; only the containing struct does.
            /// </summary>
            public static string SS_WATER_SOAKER = "Water Soaker";
            public static string TENNIS_BALL_BLASTER = "Tennis Ball Blaster";
            public static string GUM_CANNON = "Gum Cannon";
            public static string NET_CANNON = "Net Cannon";
            public static string TIARA_BOOMERANG_SUZI = "Tiara Boomerang Suzi";
        }
    }

    // Audio ===================================================================

    public struct Audio
    {
        // Music ===============================================================

        public struct Music
        {
            /// <summary>
            /// A plain field, so this alert key is the same under every skin, unlike the getter
            /// properties that follow it.
            /// </summary>
            public static string NEW_ENEMY_ALERT = "newenemy_alert";

            /// <summary>
            /// The getter runs on each read and checks LevelManager.Skin, but both branches return
            /// the same key, so either skin gets "music_loop_game_lkbtm".
            /// </summary>
            public static string LAKEBOTTOM_LOOP
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "music_loop_game_lkbtm";
					}

					return "music_loop_game_lkbtm";
                }
            }

            /// <summary>
            /// As with LAKEBOTTOM_LOOP, both branches return the same key, so the skin check does
            /// not change the result.
            /// </summary>
            public static string SUNNY_SMILES_LOOP
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "music_loop_game_snysmls";
					}

					return "music_loop_game_snysmls";
                }
            }
            
            /// <summary>
            /// This loop does differ by skin: DayOfTheDread gets "music_loop_main" and any other
            /// skin "music_loop_menus". A caller that stores the returned string keeps the old
            /// skin's key after a skin change, so read the property again after switching.
            /// </summary>
            public static string MENUS_LOOP
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "music_loop_main";
					}

					return "music_loop_menus";
				}
            }
            
            /// <summary>
            /// DayOfTheDread gets the store loop key, and any other skin the shop loop key.
            /// </summary>
            public static string SHOP_LOOP
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "music_loop_store";
					}

					return "music_loop_shop";
				}
            }
            
            /// <summary>
            /// DayOfTheDread uses the gamecomplete sting key, and any other skin the gamewin sting
            /// key.
            /// </summary>
            public static string GAME_WIN_STING
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "music_sting_gamecomplete";
					}

					return "music_sting_gamewin";
				}
            }

            /// <summary>
            /// Both branches return "music_sting_levelfail", so this sting key does not change with
            /// the skin.
            /// </summary>
            public static string LEVEL_FAIL_STING
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "music_sting_levelfail";
					}

					return "music_sting_levelfail";
				}
            }

            /// <summary>
            /// DayOfTheDread gets the levelcomplete sting key, and any other skin the levelup sting
            /// key.
            /// </summary>
            public static string LEVEL_UP_STING
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "music_sting_levelcomplete";
					}

					return "music_sting_levelup";
				}
            }
        }

        // SFX =================================================================

        public struct SFX
        {
            /// <summary>
            /// These button keys are plain fields, so the same names are used under every skin; per
            /// the summaries, only the skin's Audio folder they are looked up in varies.
            /// </summary>
            public struct Buttons
            {
                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string DEFAULT = "button_default";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string SELECT_WEAPON = "button_selectgun";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string SHOP = "button_shop";
            }

            /// <summary>
            /// The ammo and medal pickup keys are fixed fields, while the six powerup pickup keys
            /// below are getters that switch name with LevelManager.Skin on every read.
            /// </summary>
            public struct Collection
            {
                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string AMMO = "collect_ammo";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string BRONZE_MEDAL = "collect_coin_bronze";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string SILVER_MEDAL = "collect_coin_silver";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string GOLD_MEDAL = "collect_coin_gold";

                /// <summary>
                /// Property names follow Enums.Powerup, not the sound used: under DayOfTheDread the
                /// GRETCHEN pickup uses the sawyer key, matching the "SAWYER" name that
                /// GetPowerupsNames gives the same id.
                /// </summary>
                public static string GRETCHEN
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_sawyer_collect";
						}

						return "powup_gretchen_collect";
					}
                }
            
                /// <summary>
                /// Under DayOfTheDread this returns "powup_gretchen_collect", the key the GRETCHEN
                /// property returns on the default skin, so the same string names different
                /// powerups depending on the skin.
                /// </summary>
                public static string ARMAND
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_gretchen_collect";
						}

						return "powup_armand_collect";
					}
                }

                /// <summary>
                /// Under DayOfTheDread the SLIMEY pickup uses the animarmy key, in step with the
                /// "ANIMAL_ARMY" name GetPowerupsNames gives this id.
                /// </summary>
                public static string SLIMEY
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_animarmy_collect";
						}

						return "powup_slimey_collect";
					}
                }

                public static string IRON_BUTT_ROBOT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_hoversquat_collect";
						}

						return "powup_ironbutt_collect";
					}
                }

                public static string HYPNO_TEDDY_BEAR
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_shenaniganbot_collect";
						}

						return "powup_hypnoteddy_collect";
					}
                }

                public static string SQUIRT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_dirtpedo_collect";
						}

						return "powup_robosquirt_collect";
					}
                }
            }

            /// <summary>
            /// Each powerup has an ACTIVATE and an ACTION key, each checking LevelManager.Skin on
            /// its own read. The renames mirror GetPowerupsNames; for example, SQUIRT maps to
            /// dirtpedo keys under DayOfTheDread.
            /// </summary>
            public struct Powerups
            {
                public static string GRETCHEN_ACTIVATE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_sawyer_activate";
						}

						return "powup_gretchen_activate";
					}
                }

                public static string GRETCHEN_ACTION
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_sawyer_action";
						}

						return "powup_gretchen_action";
					}
                }

                /// <summary>
                /// As with Collection.ARMAND, DayOfTheDread reuses the gretchen key names here,
                /// while GRETCHEN_ACTIVATE switches to sawyer keys.
                /// </summary>
                public static string ARMAND_ACTIVATE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_gretchen_activate";
						}

						return "powup_armand_activate";
					}
                }

                public static string ARMAND_ACTION
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_gretchen_action";
						}

						return "powup_armand_action";
					}
                }

                public static string SLIMEY_ACTIVATE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_animarmy_activate";
						}

						return "powup_slimey_activate";
					}
                }

                /// <summary>
                /// The default branch ends in "_effect" rather than "_action", unlike the other
                /// ACTION properties, so this suffix cannot be derived from the property name.
                /// </summary>
                public static string SLIMEY_ACTION
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_animarmy_action";
						}

						return "powup_slimey_effect";
					}
                }

                public static string IRON_BUTT_ROBOT_ACTIVATE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_hoversquat_activate";
						}

						return "powup_ironbutt_activate";
					}
                }

                public static string IRON_BUTT_ROBOT_ACTION
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_hoversquat_action";
						}

						return "powup_ironbutt_action";
					}
                }

                public static string HYPNO_TEDDY_BEAR_ACTIVATE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_shenaniganbot_activate";
						}

						return "powup_hypnoteddy_activate";
					}
                }

                public static string HYPNO_TEDDY_BEAR_ACTION
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_shenaniganbot_action";
						}

						return "powup_hypnoteddy_action";
					}
                }

                public static string SQUIRT_ACTIVATE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_dirtpedo_activate";
						}

						return "powup_robosquirt_activate";
					}
                }

                public static string SQUIRT_ACTION
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "powup_dirtpedo_action";
						}

						return "powup_robosquirt_action";
					}
                }
            }

            /// <summary>
            /// NO_AMMO, the two partner weapons' fire and hit keys and the gum cannon's inflate and
            /// burst keys are fixed fields. The remaining weapon keys are getters that swap name
            /// with the skin.
            /// </summary>
            public struct Weapons
            {
                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string NO_AMMO = "wpn_noammo";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string BAGGED_LUNCH_ROSEBUD_LA_FLEUR_FIRE = "suprt_rosebud_shotfire";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string BAGGED_LUNCH_ROSEBUD_LA_FLEUR_HIT = "suprt_rosebud_shothit";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string GUM_CANNON_INFLATE = "wpn_gum_shotinflate";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string GUM_CANNON_BURST = "wpn_gum_shotburst";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string TIARA_BOOMERANG_SUZI_FIRE = "suprt_suzie_shotfire";

                /// <summary>
                /// resources/skins/<skin>/Audio/
                /// </summary>
                public static string TIARA_BOOMERANG_SUZI_HIT = "suprt_suzie_shothit";

                /// <summary>
                /// Fire and hit keys come in pairs per weapon, and each getter checks
                /// LevelManager.Skin separately. A skin change between two reads can therefore
                /// yield a fire key from one skin and a hit key from the other.
                /// </summary>
                public static string MARSHMALLOW_SLINGSHOT_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_slingwillwisp_shotfire";
						}

						return "wpn_sling_lkbtm_shotfire";
					}
                }

                public static string MARSHMALLOW_SLINGSHOT_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_slingwillwisp_shothit";
						}

						return "wpn_sling_lkbtm_shothit";
					}
                }

                /// <summary>
                /// resources/skins/skin/Audio/
                /// </summary>
                public static string LB_WATER_SOAKER_FIRE
                {
                    // On the default skin this returns "wpn_water_shotfire", the same key
                    // SS_WATER_SOAKER_FIRE returns, so both soakers share one fire sound there and
                    // differ only under DayOfTheDread.
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_rifle_shotfire";
						}

						return "wpn_water_shotfire";
					}
                }

                /// <summary>
                /// resources/skins/skin/Audio/
                /// </summary>
                public static string LB_WATER_SOAKER_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_rifle_shothit";
						}

						return "wpn_water_shothit";
					}
                }

                /// <summary>
                /// resources/skins/skin/Audio/
                /// </summary>
                public static string MUD_CANNON_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_fireball_shotfire";
						}

						return "wpn_mud_shotfire";
					}
                }
                
                /// <summary>
                /// resources/skins/skin/Audio/
                /// </summary>
                public static string MUD_CANNON_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_fireball_shothit";
						}

						return "wpn_mud_shothit";
					}
                }

                /// <summary>
                /// The default key for this weapon is sawyer-named, and DayOfTheDread uses the
                /// gaszooka key; Sprites.Game also uses sawyer-named keys for the same weapon.
                /// </summary>
                public static string CARROT_FARTZOOKA_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_gaszooka_shotfire";
						}

						return "wpn_sawyer_shotfire";
					}
                }

                public static string CARROT_FARTZOOKA_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_gaszooka_shothit";
						}

						return "wpn_sawyer_shothit";
					}
                }

                public static string TPZOOKA_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_snakebow_shotfire";
						}

						return "wpn_teepee_shotfire";
					}
                }

                public static string TPZOOKA_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_snakebow_shothit";
						}

						return "wpn_teepee_shothit";
					}
                }

                public static string GREEN_GOO_SLINGSHOT_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_slingmarsh_shotfire";
						}

						return "wpn_sling_snysmls_shotfire";
					}
                }

                public static string GREEN_GOO_SLINGSHOT_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_slingmarsh_shothit";
						}

						return "wpn_sling_snysmls_shothit";
					}
                }

                public static string SS_WATER_SOAKER_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_werewater_shotfire";
						}

						return "wpn_water_shotfire";
					}
                }

                public static string SS_WATER_SOAKER_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_werewater_shothit";
						}

						return "wpn_water_shothit";
					}
                }

                public static string TENNIS_BALL_BLASTER_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_tackytshirt_shotfire";
						}

						return "wpn_ball_shotfire";
					}
                }

                public static string TENNIS_BALL_BLASTER_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_tackytshirt_shothit";
						}

						return "wpn_ball_shothit";
					}
                }
                
                /// <summary>
                /// This getter covers only the shot and its hit; the gum cannon's inflate and burst
                /// keys are the fixed fields above and do not change with the skin.
                /// </summary>
                public static string GUM_CANNON_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_bugzooka_shotfire";
						}

						return "wpn_gum_shotfire";
					}
                }

                public static string GUM_CANNON_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_bugzooka_shothit";
						}

						return "wpn_gum_shothit";
					}
                }

                public static string NET_CANNON_FIRE
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_neonnet_shotfire";
						}

						return "wpn_net_shotfire";
					}
                }

                public static string NET_CANNON_HIT
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return "wpn_neonnet_shothit";
						}

						return "wpn_net_shothit";
					}
                }
            }
        }
    }

    // Partner =================================================================

    public struct Partner
    {
        /// <summary>
        /// Partner layout for the Lake Bottom camp, with a new Info built on each read.
        /// DayOfTheDread scales the character to 0.85 on every axis, moves the shot to (65, -22)
        /// and rotates it by 10. The default keeps unit scales, offset (25, 18) and rotation 0.
        /// </summary>
        private static Info rLBPartner
        {
            get
            {
				if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
				{
					return new Info(
						new Vector3(0.85f, 0.85f, 0.85f),
						new Vector2(65f, -22f),
						Vector3.one,
						10f);
				}
				else
				{
					return new Info(
						Vector3.one,
						new Vector2(25f, 18f),
						Vector3.one,
						0f);
				}
            }
        }

        /// <summary>
        /// Sunny Smiles counterpart. DayOfTheDread scales both character and shot to 0.85 with
        /// offset (97, -3); the default uses unit scales and offset (25, 1.55). Neither branch
        /// rotates the shot.
        /// </summary>
        private static Info rSSPartner
        {
            get
            {
                if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
                {
                    return new Info(
                        new Vector3(0.85f, 0.85f, 0.85f),
                        new Vector2(97f, -3f),
                        new Vector3(0.85f, 0.85f, 0.85f),
                        0f);
                }
                else
                {
                    return new Info(
                        Vector3.one,
                        new Vector2(25f, 1.55f),
                        Vector3.one,
                        0f);
                }
            }
        }

        /// <summary>
        /// Chooses the layout from LevelManager.DefendingCamp: only SUNNY_SMILES selects
        /// rSSPartner, and every other camp value falls to rLBPartner. The skin is resolved inside
        /// those getters, so one read reflects the camp and skin at that moment. Info is a struct,
        /// so the caller gets a copy, and changing its fields affects nothing stored here.
        /// </summary>
        public static Info CurrentPartner
        {
            get
            {
                if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES)
                {
                    return rSSPartner;
                }
                else
                {
                    return rLBPartner;
                }
            }
        }

        /// <summary>
        /// Mutable value type holding a character scale, a 2D shot offset, a shot scale and a shot
        /// rotation. Being a struct, it is copied on assignment and return.
        /// </summary>
        public struct Info
        {
            public Vector3 charLocalScale;
            public Vector2 shotOffset;
            public Vector3 shotLocalScale;
            public float shotRotation;

            /// <summary>
            /// Sets all four fields, so every Info built by the partner getters above is fully
            /// specified with no default members left.
            /// </summary>
            public Info(Vector3 charLocalScale, Vector2 shotOffset, Vector3 shotLocalScale, float shotRotation)
            {
                this.charLocalScale = charLocalScale;
                this.shotOffset = shotOffset;
                this.shotLocalScale = shotLocalScale;
                this.shotRotation = shotRotation;
            }
        }
    }

    // Sprites =================================================================

    public struct Sprites
    {
        /// <summary>
        /// resources/skins/<skin>/Sprites/
        /// </summary>
        public static string SOUND_ON = "btngrphc_ui_soundon";

        /// <summary>
        /// resources/skins/<skin>/Sprites/
        /// </summary>
        public static string SOUND_OFF = "btngrphc_ui_soundoff";

        /// <summary>
        /// resources/skins/<skin>/Sprites/
        /// </summary>
        public static string PAGEDOT_OFF = "pagedot_off";

        /// <summary>
        /// resources/skins/<skin>/Sprites/
        /// </summary>
        public static string PAGEDOT_ON = "pagedot_on";

        // Store Menu Screen ===================================================

        public struct Store
        {
            // Weapon Icon Prefix ==============================================
            
            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string MARSHMALLOW_SLINGSHOT = "shopgrphc_wpn_sling_lkbtm";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string LB_WATER_SOAKER = "shopgrphc_wpn_water_lkbtm";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string MUD_CANNON = "shopgrphc_wpn_mud";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string CARROT_FARTZOOKA = "shopgrphc_wpn_sawyer";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string TPZOOKA = "shopgrphc_wpn_teepee";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string BAGGED_LUNCH_ROSEBUD_LA_FLEUR = "shopgrphc_suprt_rosebud";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string GREEN_GOO_SLINGSHOT = "shopgrphc_wpn_sling_snysmls";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string SS_WATER_SOAKER = "shopgrphc_wpn_water_snysmls";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string TENNIS_BALL_BLASTER = "shopgrphc_wpn_ball";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string GUM_CANNON = "shopgrphc_wpn_gum";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string NET_CANNON = "shopgrphc_wpn_net";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Store/
            /// </summary>
            public static string TIARA_BOOMERANG_SUZI = "shopgrphc_suprt_suzie";

            /// <summary>
            /// resources/Sprites/Store/
            /// </summary>
            public static string[] WEAPON_PREFIX =
            {
                MARSHMALLOW_SLINGSHOT,
                LB_WATER_SOAKER,
                MUD_CANNON,
                CARROT_FARTZOOKA,
                TPZOOKA,
                BAGGED_LUNCH_ROSEBUD_LA_FLEUR,
                GREEN_GOO_SLINGSHOT,
                SS_WATER_SOAKER,
                GUM_CANNON,
                TENNIS_BALL_BLASTER,
                NET_CANNON,
                TIARA_BOOMERANG_SUZI
            };
        }

        // Game Elevations =====================================================

        public struct Game
        {
            // Weapon Icon Prefix ==============================================
            
            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string MARSHMALLOW_SLINGSHOT = "btngrphc_wpn_sling";

            /// <summary>
            /// On the default skin this returns the same text as the MARSHMALLOW_SLINGSHOT field,
            /// so both slingshots share one icon there; only DayOfTheDread gives this one a
            /// separate key.
            /// </summary>
            public static string GREEN_GOO_SLINGSHOT
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "btngrphc_wpn_sling_snysmls";
					}

					return "btngrphc_wpn_sling";
				}
            }

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string LB_WATER_SOAKER = "btngrphc_wpn_waterlb";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SS_WATER_SOAKER = "btngrphc_wpn_waterss";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string MUD_CANNON = "btngrphc_wpn_mud";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string CARROT_FARTZOOKA = "btngrphc_wpn_sawyer";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string TPZOOKA = "btngrphc_wpn_teepee";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string BAGGED_LUNCH_ROSEBUD_LA_FLEUR = "btngrphc_wpn_";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string TENNIS_BALL_BLASTER = "btngrphc_wpn_ball";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string GUM_CANNON = "btngrphc_wpn_gum";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string NET_CANNON = "btngrphc_wpn_net";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string TIARA_BOOMERANG_SUZI = "btngrphc_wpn_";

            /// <summary>
            /// Built anew on each read, so GREEN_GOO_SLINGSHOT is evaluated for the current skin.
            /// Store.WEAPON_PREFIX, by contrast, is filled once when Store initialises. Both list
            /// twelve entries in the same order, with GUM_CANNON before TENNIS_BALL_BLASTER, so an
            /// index into one names the same weapon in the other.
            /// </summary>
            public static string[] WEAPON_ICON
            {
                get
                {
					return new string[]
					{
						MARSHMALLOW_SLINGSHOT,
						LB_WATER_SOAKER,
						MUD_CANNON,
						CARROT_FARTZOOKA,
						TPZOOKA,
						BAGGED_LUNCH_ROSEBUD_LA_FLEUR,
						GREEN_GOO_SLINGSHOT,
						SS_WATER_SOAKER,
						GUM_CANNON,
						TENNIS_BALL_BLASTER,
						NET_CANNON,
						TIARA_BOOMERANG_SUZI
					};
				}
            }

            
            // Weapon Ammo =====================================================

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string MARSHMALLOW_SLINGSHOT_AMMO = "wpn_ammo_sling_lkbtm";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string LB_WATER_SOAKER_AMMO = "wpn_ammo_water";

            /// <summary>
            /// The only ammo icon that varies with the skin; the other ammo keys are fixed fields.
            /// WEAPON_AMMO below must therefore be read again after a skin change to pick this up.
            /// </summary>
            public static string SS_WATER_SOAKER_AMMO
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "wpn_ammo_water_suysmls";
					}

					return "wpn_ammo_water";
				}
            }

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string MUD_CANNON_AMMO = "wpn_ammo_mud";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string CARROT_FARTZOOKA_AMMO = "wpn_ammo_sawyer";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string TPZOOKA_AMMO = "wpn_ammo_teepee";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string BAGGED_LUNCH_ROSEBUD_LA_FLEUR_AMMO = "wpn_ammo_";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string GREEN_GOO_SLINGSHOT_AMMO = "wpn_ammo_sling_snysmls";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string TENNIS_BALL_BLASTER_AMMO = "wpn_ammo_balls";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string GUM_CANNON_AMMO = "wpn_ammo_gum";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string NET_CANNON_AMMO = "wpn_ammo_net";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string TIARA_BOOMERANG_SUZI_AMMO = "wpn_ammo_";

            /// <summary>
            /// Built on each read in the same twelve-slot order as WEAPON_ICON, so slot 7 is the
            /// Sunny Smiles soaker in both arrays and reflects the current skin here.
            /// </summary>
            public static string[] WEAPON_AMMO
            {
                get
                {
					return new string[]
					{
						MARSHMALLOW_SLINGSHOT_AMMO,
						LB_WATER_SOAKER_AMMO,
						MUD_CANNON_AMMO,
						CARROT_FARTZOOKA_AMMO,
						TPZOOKA_AMMO,
						BAGGED_LUNCH_ROSEBUD_LA_FLEUR_AMMO,
						GREEN_GOO_SLINGSHOT_AMMO,
						SS_WATER_SOAKER_AMMO,
						GUM_CANNON_AMMO,
						TENNIS_BALL_BLASTER_AMMO,
						NET_CANNON_AMMO,
						TIARA_BOOMERANG_SUZI_AMMO
					};
				}
            }

            // Weapon Characters ===============================================

            public static string MARSHMALLOW_SLINGSHOT_CHARACTER
            {
                // Each weapon character key is a getter on LevelManager.Skin; WEAPON_CHARACTER
                // below gathers them in the same twelve-slot order as WEAPON_ICON.
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "McGee_wisp_slingshot";
					}

					return "McGee_Marshmellow_slingshot";
				}
            }

            public static string LB_WATER_SOAKER_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "McGee_rust_bucket_rifle";
					}

					return "McGee_water_soaker";
				}
            }

            public static string MUD_CANNON_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "McGee_fireball_cannon";
					}

					return "McGee_mud_cannon";
				}
            }

            public static string CARROT_FARTZOOKA_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "McGee_swap_gazooka";
					}

					return "McGee_Carrot_Zooka_sawyer_Lv";
				}
            }

            public static string TPZOOKA_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "McGee_snakesling";
					}

					return "McGee_TP_zooka";
				}
            }

            public static string BAGGED_LUNCH_ROSEBUD_LA_FLEUR_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "unit_lkbtm_spprt_rosebud_";
					}

					return "partner_rosebud";
				}
            }

            /// <summary>
            /// Both branches return "buttsquat_goo_sling", so this character key is the same for
            /// either skin.
            /// </summary>
            public static string GREEN_GOO_SLINGSHOT_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "buttsquat_goo_sling";
					}

					return "buttsquat_goo_sling";
				}
            }

            public static string SS_WATER_SOAKER_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "buttsquat_werewater";
					}

					return "buttsquat_soaker";
				}
            }

            public static string TENNIS_BALL_BLASTER_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "buttsquat_tshirt_tosser";
					}

					return "buttsquat_tennis_blast";
				}
            }

            public static string GUM_CANNON_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "buttsquat_bugzooka";
					}

					return "buttsquat_gum_cannon";
				}
            }

            public static string NET_CANNON_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "buttsquat_netcannon";
					}

					return "buttsquat_net_cannon";
				}
            }

            public static string TIARA_BOOMERANG_SUZI_CHARACTER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "char_support_suzi_";
					}

					return "partner_suzie";
				}
            }

            /// <summary>
            /// New array per read, with twelve entries in WEAPON_ICON order. Each entry calls its
            /// own getter, so all twelve reflect one skin only if the skin does not change while
            /// the array is being built.
            /// </summary>
            public static string[] WEAPON_CHARACTER
            {
                get
                {
					return new string[]
					{
						MARSHMALLOW_SLINGSHOT_CHARACTER,
						LB_WATER_SOAKER_CHARACTER,
						MUD_CANNON_CHARACTER,
						CARROT_FARTZOOKA_CHARACTER,
						TPZOOKA_CHARACTER,
						BAGGED_LUNCH_ROSEBUD_LA_FLEUR_CHARACTER,
						GREEN_GOO_SLINGSHOT_CHARACTER,
						SS_WATER_SOAKER_CHARACTER,
						GUM_CANNON_CHARACTER,
						TENNIS_BALL_BLASTER_CHARACTER,
						NET_CANNON_CHARACTER,
						TIARA_BOOMERANG_SUZI_CHARACTER
					};
				}
            }

            // Powerup Icons =======================================================

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string GRETCHEN = "btngrphc_powup_gretchen";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string ARMAND = "btngrphc_powup_armand";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SLIMEY = "btngrphc_powup_slimey";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string IRON_BUTT_ROBOT = "btngrphc_powup_ironbutt";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string HYPNO_TEDDY_BEAR = "btngrphc_powup_hypnobear";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SQUIRT = "btngrphc_powup_robosquirt";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string[] POWERUP =
            {
                GRETCHEN,
                ARMAND,
                SLIMEY,
                IRON_BUTT_ROBOT,
                HYPNO_TEDDY_BEAR,
                SQUIRT
            };

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string BIG_PANTS = "enemy_big_pants0";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SHIRT = "enemy_shirt0";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string GLOW_PANTS = "enemy_pants_glow0";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string GLOW_SHIRT = "enemy_glowy_shirt10";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string[] LAUNDRY =
            {
                BIG_PANTS,
                SHIRT,
                GLOW_PANTS,
                GLOW_SHIRT,
            };

            /// <summary>
            /// Hit-state suffixes that depend on neither skin nor camp. As plain fields they keep
            /// their leading underscore under DayOfTheDread too, where the getter-based states
            /// below drop it.
            /// </summary>
            public static string GOO = "_goo_hit";
            public static string NET = "_net_hit";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string GOLD_MEDAL = "gamegrphc_coin_gold";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SILVER_MEDAL = "gamegrphc_coin_silver";
            
            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string BRONZE_MEDAL = "gamegrphc_coin_bronze";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string[] MEDAL =
            {
                GOLD_MEDAL,
                SILVER_MEDAL,
                BRONZE_MEDAL
            };

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string LAKEBOTTOM_GAME_BACKGROUND = "bg_game_lkbtm";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SUNNY_SMILES_GAME_DAY_SKY = "bg_game_snysmls_daysky";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SUNNY_SMILES_GAME_NIGHT_SKY = "bg_game_snysmls_nightsky";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string LAKEBOTTOM_GAME_WIN_BACKGROUND = "bg_gamewin_lkbtm";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SUNNY_SMILES_GAME_WIN_BACKGROUND = "bg_gamewin_snysmls";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string MAIN_BACKGROUND = "bg_menu_main";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SUNNY_SMILES_GAME_DAY_BACKGROUND = "bg_game_snysmls_day";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string SUNNY_SMILES_GAME_NIGHT_BACKGROUND = "bg_game_snysmls_night";

            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string LOADING_BACKGROUND = "bg_menu_loading";

            /// <summary>
            /// Tints are Color structs; Color.white is full white with alpha 1, and the three white
            /// tints here all start as that value.
            /// </summary>
            public static Color MENU_CLOUDS_TINT = Color.white;
            public static Color SUNNY_SMILES_DAY_CLOUDS_TINT = Color.white;
            public static Color SUNNY_SMILES_DAY_TINT = Color.white;
            /// <summary>
            /// Each component is divided by 255f, so the division is done in floating point: 95/255
            /// ≈ 0.373, 125/255 ≈ 0.490 and 145/255 ≈ 0.569. The three-argument Color constructor
            /// sets alpha to 1.
            /// </summary>
            public static Color SUNNY_SMILES_NIGHT_CLOUDS_TINT = new Color(95f / 255f, 125f / 255f, 145f / 255f);
            /// <summary>
            /// Color is a value type, so this copies the night cloud tint once at initialisation;
            /// assigning SUNNY_SMILES_NIGHT_CLOUDS_TINT later does not change this field.
            /// </summary>
            public static Color SUNNY_SMILES_NIGHT_TINT = SUNNY_SMILES_NIGHT_CLOUDS_TINT;
            /// <summary>
            /// The integer numerators are promoted to float because the divisor is 255f, giving
            /// about (0.902, 0.608, 0.176); with an integer divisor each quotient would truncate to
            /// 0.
            /// </summary>
            public static Color LAKEBOTTOM_DAY_CLOUDS_TINT = new Color(230 / 255f, 155 / 255f, 45 / 255f);
            public static Color LAKEBOTTOM_DAY_TINT = Color.white;
            public static Color LAKEBOTTOM_NIGHT_TINT = LAKEBOTTOM_DAY_TINT;
            
            /// <summary>
            /// resources/skins/<skin>/Sprites/Game/
            /// </summary>
            public static string[] BACKGROUNDS =
            {
                LAKEBOTTOM_GAME_BACKGROUND,
                SUNNY_SMILES_GAME_DAY_BACKGROUND,
                SUNNY_SMILES_GAME_DAY_SKY,
                SUNNY_SMILES_GAME_NIGHT_BACKGROUND,
                SUNNY_SMILES_GAME_NIGHT_SKY,
                LAKEBOTTOM_GAME_WIN_BACKGROUND,
                SUNNY_SMILES_GAME_WIN_BACKGROUND,
                LOADING_BACKGROUND,
                MAIN_BACKGROUND
            };

            // Hit States ======================================================

            public static string NORMAL
            {
                // Hit-state getters return a suffix for the current skin. On the default skin
                // every one starts with an underscore, such as "_hit", while under DayOfTheDread
                // they start with "hit".
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						return "hit";
					}

					return "_hit";
				}
            }

            /// <summary>
            /// The camp matters only under DayOfTheDread: with DefendingCamp LAKEBOTTOM this
            /// returns "hit_oil", and with any other camp "hit_hairspray". On the default skin the
            /// camp is not read and "_lunch_hit" is returned.
            /// </summary>
            public static string LUNCH
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
						{
							return "hit_oil";
						}

						return "hit_hairspray";
					}

					return "_lunch_hit";
				}
            }

            public static string MARSHMALLOW
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
						{
							return "hit_wisp";
						}

						return "hit_marshmellow";
					}

					return "_marshmellow_hit";
				}
            }

            /// <summary>
            /// Worked case: with Skin DayOfTheDread and DefendingCamp SUNNY_SMILES the inner check
            /// fails and "hit_electrocuted" is returned; the same camp on the default skin returns
            /// "_mud_hit".
            /// </summary>
            public static string MUD
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
						{
							return "hit_green_fire";
						}

						return "hit_electrocuted";
					}

					return "_mud_hit";
				}
            }

            public static string TP
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
						{
							return "hit_snakes";
						}

						return "hit_net";
					}

					return "_TP_hit";
				}
            }

            public static string WATER
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
						{
							return "hit_rust";
						}

						return "hit_water";
					}

					return "_water_hit";
				}
            }

            public static string GUM
            {
                get
                {
					if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
					{
						if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
						{
							return "hit_gas";
						}

						return "hit_shirt";
					}

					return "_gum_hit";
				}
            }

            /// <summary>
            /// Nine entries in fixed order, mixing skin- and camp-dependent getters with the fixed
            /// GOO and NET fields at positions 6 and 8. Built on each read, so the suffixes match
            /// the skin and camp at that time.
            /// </summary>
            public static string[] HITSTATE
            {
                get
                {
					return new string[]
					{
						NORMAL,
						LUNCH,
						MARSHMALLOW,
						MUD,
						TP,
						WATER,
						GOO,
						GUM,
						NET
					};
				}
            }
        }

            /// <summary>
            /// Declared after Game's closing brace, so this struct and the two that follow are
            /// members of Sprites (Constants.Sprites.CharacterOffsets), not of Game, despite the
            /// indentation. Each weapon has three Vector2 properties suffixed _0 to _2, each
            /// choosing its value by skin on every read.
            /// </summary>
            public struct CharacterOffsets
            {
				/// <summary>
				/// Under DayOfTheDread all three slingshot variants return (48, 22); only the
				/// default skin distinguishes them.
				/// </summary>
				public static Vector2 MARSHMALLOW_SLINGSHOT_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								48f,
								22f);
						}

						return new Vector2(
							42f,
							20f);
					}
				}

				public static Vector2 MARSHMALLOW_SLINGSHOT_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								48f,
								22f);
						}

						return new Vector2(
							39f,
							25.5f);
					}
				}

				public static Vector2 MARSHMALLOW_SLINGSHOT_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								48f,
								22f);
						}

						return new Vector2(
							43.15f,
							26f);
					}
				}

                /// <summary>
                /// DayOfTheDread gives all three soaker variants (43, 22), while each default
                /// variant has its own offset.
                /// </summary>
                public static Vector2 LB_WATER_SOAKER_0
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								43f,
								22f);
						}

						return new Vector2(
							25.66f,
							26.7f);
					}
				}

                public static Vector2 LB_WATER_SOAKER_1
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								43f,
								22f);
						}

						return new Vector2(
							28f,
							27f);
					}
				}

                public static Vector2 LB_WATER_SOAKER_2
                {
                    get
                    {
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								43f,
								22f);
						}

						return new Vector2(
							27f,
							22f);
					}
				}

				public static Vector2 MUD_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								49f,
								22f);
						}

						return new Vector2(
							17.3f,
							34f);
					}
				}

				public static Vector2 MUD_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								49f,
								22f);
						}

						return new Vector2(
							35.9f,
							28.8f);
					}
				}

				public static Vector2 MUD_CANNON_2
                {
                    get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								49f,
								22f);
						}

						return new Vector2(
							48.5f,
							21.5f);
					}
				}

				/// <summary>
				/// On the default skin all three variants return (1.28, 20); DayOfTheDread gives _0
				/// an x of 49 and _1 and _2 an x of 44.
				/// </summary>
				public static Vector2 CARROT_FARTZOOKA_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								49f,
								21f);
						}

						return new Vector2(
							1.28f,
							20f);
					}
				}

				public static Vector2 CARROT_FARTZOOKA_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								44f,
								21f);
						}

						return new Vector2(
							1.28f,
							20f);
					}
				}

				public static Vector2 CARROT_FARTZOOKA_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								44f,
								21f);
						}

						return new Vector2(
							1.28f,
							20f);
					}
				}

				public static Vector2 TPZOOKA_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								51f,
								21f);
						}

						// The y is written as a sum and comes to 30 here; _1 and _2 add 2.1 and
						// 4.2 to the same 28.8 base, giving 30.9 and 33.
						return new Vector2(
							50.5f,
							28.8f + 1.2f);
					}
				}

				public static Vector2 TPZOOKA_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								51f,
								21f);
						}

						return new Vector2(
							41.2f,
							28.8f + 2.1f);
					}
				}

				public static Vector2 TPZOOKA_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								51f,
								21f);
						}

						return new Vector2(
							45.7f,
							28.8f + 4.2f);
					}
				}

				/// <summary>
				/// The five Sunny Smiles weapons that follow (green goo, soaker, tennis ball, gum,
				/// net) all return (-38, 140) for every variant under DayOfTheDread, so only the
				/// default skin's values tell them apart.
				/// </summary>
				public static Vector2 GREEN_GOO_SLINGSHOT_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-33f,
							111f);
					}
				}

				public static Vector2 GREEN_GOO_SLINGSHOT_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-33f,
							111f);
					}
				}

				public static Vector2 GREEN_GOO_SLINGSHOT_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-33f,
							111f);
					}
				}

				public static Vector2 SS_WATER_SOAKER_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
							-38f,
							140f);
						}

						return new Vector2(
							-23f,
							111f);
					}
				}

				public static Vector2 SS_WATER_SOAKER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							111f);
					}
				}

				public static Vector2 SS_WATER_SOAKER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							111f);
					}
				}

				public static Vector2 TENNIS_BALL_BLASTER_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							112f);
					}
				}

				public static Vector2 TENNIS_BALL_BLASTER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							112f);
					}
				}

				public static Vector2 TENNIS_BALL_BLASTER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							112f);
					}
				}

				public static Vector2 GUM_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							112f);
					}
				}

				public static Vector2 GUM_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							112f);
					}
				}

				public static Vector2 GUM_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-23f,
							112f);
					}
				}

				/// <summary>
				/// The default net cannon _0 has x -12, while _1 and _2 share -48; all three keep y
				/// 112.
				/// </summary>
				public static Vector2 NET_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-12f,
							112f);
					}
				}

				public static Vector2 NET_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-48f,
							112f);
					}
				}

				public static Vector2 NET_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								-38f,
								140f);
						}

						return new Vector2(
							-48f,
							112f);
					}
				}

				/// <summary>
				/// Thirty entries, three per weapon for ten weapons, in WEAPON_ICON order minus
				/// BAGGED_LUNCH_ROSEBUD_LA_FLEUR and TIARA_BOOMERANG_SUZI. Variant v of the n-th
				/// listed weapon sits at n × 3 + v; for example, gum cannon variant 1 is at 7 × 3 +
				/// 1 = 22. Built anew on each read.
				/// </summary>
				public static Vector2[] WEAPONS
				{
					get
					{
						return new Vector2[]
						{
                            // Marshmallow Slingshot
                        MARSHMALLOW_SLINGSHOT_0,
							MARSHMALLOW_SLINGSHOT_1,
							MARSHMALLOW_SLINGSHOT_2,
		                  
                            // Water Soaker
                            LB_WATER_SOAKER_0,
							LB_WATER_SOAKER_1,
							LB_WATER_SOAKER_2,

                            // Mud Cannon
                            MUD_CANNON_0,
							MUD_CANNON_1,
							MUD_CANNON_2,
		                   
                            // Carrot Fartzooka
                            CARROT_FARTZOOKA_0,
							CARROT_FARTZOOKA_1,
							CARROT_FARTZOOKA_2,

                            // TPzooka
                            TPZOOKA_0,
							TPZOOKA_1,
							TPZOOKA_2,
		                   
                            // Green Goo Slingshot
                            GREEN_GOO_SLINGSHOT_0,
							GREEN_GOO_SLINGSHOT_1,
							GREEN_GOO_SLINGSHOT_2,

                            // Water Soaker
                            SS_WATER_SOAKER_0,
							SS_WATER_SOAKER_1,
							SS_WATER_SOAKER_2,

                            // Gum Cannon
                            GUM_CANNON_0,
							GUM_CANNON_1,
							GUM_CANNON_2,

                            // Tennis Ball Blaster
                            TENNIS_BALL_BLASTER_0,
							TENNIS_BALL_BLASTER_1,
							TENNIS_BALL_BLASTER_2,

                            // Net Cannon
                            NET_CANNON_0,
							NET_CANNON_1,
							NET_CANNON_2,
						};
					}
				}
			}

            /// <summary>
            /// Same layout as CharacterOffsets: three skin-dependent Vector2 variants for each of
            /// the same ten weapons, gathered into a thirty-entry WEAPONS array in the same order,
            /// so one index selects matching entries here, in CharacterOffsets and in
            /// ShotStartingRotation.
            /// </summary>
            public struct ShotStartingOffsets
            {
				public static Vector2 MARSHMALLOW_SLINGSHOT_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								50f,
								16f);
						}

						// The default value is written as sums, (34 + 10, 5 + 4.5) = (44, 9.5),
						// and is the same for _0 and _1; _2 below is (46.2, 14.2).
						return new Vector2(
							34f + 10f,
							5f + 4.5f);
					}
				}

				public static Vector2 MARSHMALLOW_SLINGSHOT_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								50f,
								16f);
						}

						return new Vector2(
							34f + 10f,
							5f + 4.5f);
					}
				}

				public static Vector2 MARSHMALLOW_SLINGSHOT_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								50f,
								16f);
						}

						return new Vector2(
							36.2f + 10f,
							14.2f);
					}
				}

				public static Vector2 LB_WATER_SOAKER_0
				{
					get
					{
						// The integer literals 101 and -23 convert implicitly to float for the
						// Vector2 constructor, giving (101, -23).
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								101,
								-23);
						}
						else
						{
							return new Vector2(
								94.9f,
								-18.3f);
						}
					}
				}

				public static Vector2 LB_WATER_SOAKER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								114f,
								-28f);
						}
						else
						{
							return new Vector2(
								94.3f,
								-19.1f);
						}
					}
				}

				/// <summary>
				/// The default _1 and _2 share (94.3, -19.1), while under DayOfTheDread they differ
				/// in y (-28 and -24).
				/// </summary>
				public static Vector2 LB_WATER_SOAKER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								114f,
								-24f);
						}
						else
						{
							return new Vector2(
								94.3f,
								-19.1f);
						}
					}
				}

				public static Vector2 MUD_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								107f,
								-27f);
						}

						return new Vector2(
							70f,
							4.23f);
					}
				}

				public static Vector2 MUD_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								107f,
								-27f);
						}

						return new Vector2(
							71.81f,
							-11.8f);
					}
				}

				public static Vector2 MUD_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								115f,
								-30f);
						}

						return new Vector2(
							81f,
							-17.3f);
					}
				}

				public static Vector2 CARROT_FARTZOOKA_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								97f,
								-5f);
						}

						// The default skin uses (95, 48.5) for all three carrot variants, while
						// each DayOfTheDread variant has its own offset.
						return new Vector2(
							95f,
							48.5f);
					}
				}

				public static Vector2 CARROT_FARTZOOKA_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								102f,
								-6.5f);
						}

						return new Vector2(
							95f,
							48.5f);
					}
				}

				public static Vector2 CARROT_FARTZOOKA_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								101f,
								-12f);
						}

						return new Vector2(
							95f,
							48.5f);
					}
				}

				public static Vector2 TPZOOKA_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								66f,
								-10.7f);
						}

						return new Vector2(
							118.87f,
							4.7f);
					}
				}

				public static Vector2 TPZOOKA_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								66f,
								-10.7f);
						}

						return new Vector2(
							107.5f,
							10.7f);
					}
				}

				public static Vector2 TPZOOKA_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								66f,
								-10.7f);
						}

						return new Vector2(
							114.32f,
							14.87f);
					}
				}

				public static Vector2 GREEN_GOO_SLINGSHOT_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								70f,
								46f);
						}

						// The default sums to (58, 26) for all three green goo variants;
						// DayOfTheDread uses (70, 46) for all three.
						return new Vector2(
							40f + 18f,
							12f + 14f);
					}
				}

				public static Vector2 GREEN_GOO_SLINGSHOT_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								70f,
								46f);
						}

						return new Vector2(
							40f + 18f,
							12f + 14f);
					}
				}

				public static Vector2 GREEN_GOO_SLINGSHOT_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								70f,
								46f);
						}

						return new Vector2(
							40f + 18f,
							12f + 14f);
					}
				}

				public static Vector2 SS_WATER_SOAKER_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								95f,
								-24f);
						}

						return new Vector2(
							82f,
							-21f);
					}
				}

				public static Vector2 SS_WATER_SOAKER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								98f,
								-26f);
						}

						return new Vector2(
							82f,
							-21f);
					}
				}

				public static Vector2 SS_WATER_SOAKER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								104f,
								-28f);
						}
						return new Vector2(
							82f,
							-21f);
					}
				}

				public static Vector2 TENNIS_BALL_BLASTER_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								103f,
								14f);
						}

						return new Vector2(
							96f,
							-4f);
					}
				}

				public static Vector2 TENNIS_BALL_BLASTER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								104f,
								13f);
						}

						return new Vector2(
							108f,
							-7.5f);
					}
				}

				public static Vector2 TENNIS_BALL_BLASTER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								111f,
								10f);
						}

						return new Vector2(
							118f,
							-8.5f);
					}
				}

				public static Vector2 GUM_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								99.5f,
								17.5f);
						}

						// The default x comes to -15 + 87 = 72 here and -11.5 + 87 = 75.5 for _1,
						// while _2 is a plain (82, -21).
						return new Vector2(
							-15f + 87f,
							-17.5f);
					}
				}
				
				public static Vector2 GUM_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								99.5f,
								17.5f);
						}

						return new Vector2(
							-11.5f + 87f,
							-19.5f);
					}
				}
				
				public static Vector2 GUM_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								99.5f,
								17.5f);
						}

						return new Vector2(
							82f,
							-21f);
					}
				}

				public static Vector2 NET_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								105f,
								-17f);
						}

						// The default comes to (92, 11); _1 and _2 use 18 + 85 = 103 with y values
						// 5 and 7.5.
						return new Vector2(
							7f + 85f,
							11f);
					}
				}

				public static Vector2 NET_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								110.5f,
								-20f);
						}
						return new Vector2(
							18f + 85f,
							5f);
					}
				}

				public static Vector2 NET_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return new Vector2(
								116f,
								-23f);
						}

						return new Vector2(
							18f + 85f,
							7.5f);
					}
				}

				/// <summary>
				/// Thirty entries in the same order as CharacterOffsets.WEAPONS; n × 3 + v again
				/// selects variant v of the n-th listed weapon, so indices 0 to 2 are the
				/// marshmallow slingshot.
				/// </summary>
				public static Vector2[] WEAPONS
				{
					get
					{
						return new Vector2[]
						{
                           // Marshmallow Slingshot
                           MARSHMALLOW_SLINGSHOT_0,
							MARSHMALLOW_SLINGSHOT_1,
							MARSHMALLOW_SLINGSHOT_2,
		                   
                           // Water Soaker
                           LB_WATER_SOAKER_0,
							LB_WATER_SOAKER_1,
							LB_WATER_SOAKER_2,
		                  
                           // Mud Cannon
                           MUD_CANNON_0,
							MUD_CANNON_1,
							MUD_CANNON_2,
		                   
                           // Carrot Fartzooka
                           CARROT_FARTZOOKA_0,
							CARROT_FARTZOOKA_1,
							CARROT_FARTZOOKA_2,

                           // TPzooka
                           TPZOOKA_0,
							TPZOOKA_1,
							TPZOOKA_2,
		                   
                           // Green Goo Slingshot
                           GREEN_GOO_SLINGSHOT_0,
							GREEN_GOO_SLINGSHOT_1,
							GREEN_GOO_SLINGSHOT_2,

                           // Water Soaker
                           SS_WATER_SOAKER_0,
							SS_WATER_SOAKER_1,
							SS_WATER_SOAKER_2,

                           // Gum Cannon
                           GUM_CANNON_0,
							GUM_CANNON_1,
							GUM_CANNON_2,

                           // Tennis Ball Blaster
                           TENNIS_BALL_BLASTER_0,
							TENNIS_BALL_BLASTER_1,
							TENNIS_BALL_BLASTER_2,

                           // Net Cannon
                           NET_CANNON_0,
							NET_CANNON_1,
							NET_CANNON_2,
						};
					}
				}
			}

            /// <summary>
            /// One float per weapon variant, chosen by skin on every read. Within a skin, each
            /// weapon returns one value for all three variants, except the default mud cannon,
            /// which uses -7.3 for _0 and -20 for _1 and _2.
            /// </summary>
            public struct ShotStartingRotation
            {
				public static float MARSHMALLOW_SLINGSHOT_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -16f;
						}

						// The default slingshot value of 30 is the only positive number in this
						// table; every other entry under either skin is zero or negative.
						return 30f;
					}
				}

				public static float MARSHMALLOW_SLINGSHOT_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -16f;
						}

						return 30f;
					}
				}

				public static float MARSHMALLOW_SLINGSHOT_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -16f;
						}

						return 30f;
					}
				}

				public static float LB_WATER_SOAKER_0
                {
                    get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -13f;
						}

						return -18f;
					}
				}

                public static float LB_WATER_SOAKER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -13f;
						}

						return -18f;
					}
				}

                public static float LB_WATER_SOAKER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -13f;
						}

						return -18f;
					}
				}

				public static float MUD_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -16f;
						}

						return -7.3f;
					}
				}

				public static float MUD_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -16f;
						}

						return -20f;
					}
				}

				public static float MUD_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -16f;
						}

						return -20f;
					}
				}

				public static float CARROT_FARTZOOKA_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -6f;
						}

						return 0f;
					}
				}

				public static float CARROT_FARTZOOKA_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -6f;
						}

						return 0f;
					}
				}

				public static float CARROT_FARTZOOKA_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -6f;
						}

						return 0f;
					}
				}

				public static float TPZOOKA_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -19.5f;
						}

						return -15f;
					}
				}

				public static float TPZOOKA_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -19.5f;
						}

						return -15f;
					}
				}

				public static float TPZOOKA_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -19.5f;
						}

						return -15f;
					}
				}

				public static float GREEN_GOO_SLINGSHOT_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -11.6f;
						}

						return -20f;
					}
				}

				public static float GREEN_GOO_SLINGSHOT_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -11.6f;
						}

						return -20f;
					}
				}

				public static float GREEN_GOO_SLINGSHOT_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -11.6f;
						}

						return -20f;
					}
				}

				public static float SS_WATER_SOAKER_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -21f;
						}

						return -25f;
					}
				}

				public static float SS_WATER_SOAKER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -21f;
						}

						return -25f;
					}
				}

				public static float SS_WATER_SOAKER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -21f;
						}

						return -25f;
					}
				}

				public static float TENNIS_BALL_BLASTER_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -18f;
						}

						return -20f;
					}
				}

				public static float TENNIS_BALL_BLASTER_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -18f;
						}

						return -20f;
					}
				}

				public static float TENNIS_BALL_BLASTER_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -18f;
						}

						return -20f;
					}
				}

				public static float GUM_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -22f;
						}

						return -25f;
					}
				}

				public static float GUM_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -22f;
						}

						return -25f;
					}
				}

				public static float GUM_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -22f;
						}

						return -25f;
					}
				}

				public static float NET_CANNON_0
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -22f;
						}

						return -25f;
					}
				}

				public static float NET_CANNON_1
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -22f;
						}

						return -25f;
					}
				}

				public static float NET_CANNON_2
				{
					get
					{
						if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
						{
							return -22f;
						}

						return -25f;
					}
				}

                /// <summary>
                /// Thirty floats in the same weapon and variant order as the two offset WEAPONS
                /// arrays, so one index picks a character offset, a shot offset and a value from
                /// here for the same weapon variant. Adding a weapon means inserting three entries
                /// at the same position in all three arrays.
                /// </summary>
                public static float[] WEAPONS
                {
                    get
                    {
                        return new float[]
                        {
                            // Marshmallow Slingshot
                            MARSHMALLOW_SLINGSHOT_0,
                            MARSHMALLOW_SLINGSHOT_1,
                            MARSHMALLOW_SLINGSHOT_2,
                       
                            // Water Soaker
                            LB_WATER_SOAKER_0,
                            LB_WATER_SOAKER_1,
                            LB_WATER_SOAKER_2,
                       
                            // Mud Cannon
                            MUD_CANNON_0,
                            MUD_CANNON_1,
                            MUD_CANNON_2,
                       
                            // Carrot Fartzooka
                            CARROT_FARTZOOKA_0,
                            CARROT_FARTZOOKA_1,
                            CARROT_FARTZOOKA_2,

                            // TPzooka
                            TPZOOKA_0,
                            TPZOOKA_1,
                            TPZOOKA_2,
                       
                            // Green Goo Slingshot
                            GREEN_GOO_SLINGSHOT_0,
                            GREEN_GOO_SLINGSHOT_1,
                            GREEN_GOO_SLINGSHOT_2,

                            // Water Soaker
                            SS_WATER_SOAKER_0,
                            SS_WATER_SOAKER_1,
                            SS_WATER_SOAKER_2,

                            // Gum Cannon
                            GUM_CANNON_0,
                            GUM_CANNON_1,
                            GUM_CANNON_2,

                            // Tennis Ball Blaster
                            TENNIS_BALL_BLASTER_0,
                            TENNIS_BALL_BLASTER_1,
                            TENNIS_BALL_BLASTER_2,

                            // Net Cannon
                            NET_CANNON_0,
                            NET_CANNON_1,
                            NET_CANNON_2
                        };
                    }
                }
            }
    }
}
