namespace Enums
{
    // Arrays are indexed by camp, and the names are part of save keys.
    public enum Camp { LAKEBOTTOM, SUNNY_SMILES, COUNT }

    // Saved as an int: 0 is the default skin.
    public enum GameSkin { Default, DayOfTheDread }

    // Index into the weapon collection and the 12-slot sprite arrays; the names are part of save keys.
    public enum Weapon
    {
        MARSHMALLOW_SLINGSHOT, LB_WATER_SOAKER, MUD_CANNON, CARROT_FARTZOOKA, TPZOOKA, BAGGED_LUNCH_ROSEBUD_LA_FLEUR,
        GREEN_GOO_SLINGSHOT, SS_WATER_SOAKER, GUM_CANNON, TENNIS_BALL_BLASTER, NET_CANNON, TIARA_BOOMERANG_SUZI,
        NONE, COUNT
    }

    // Indexes the per-level arrays of WeaponData; saved by name.
    public enum WeaponUpgradeLevel { BASE, UPGRADE_1, UPGRADE_2 }

    // Lake Bottom 0-2, Sunny Smiles 3-5; COUNT is the empty slot.
    public enum Powerup { GRETCHEN, ARMAND, SLIMEY, IRON_BUTT_ROBOT, HYPNO_TEDDY_BEAR, SQUIRT, COUNT }

    public enum Currency { GOLD_MEDAL, SILVER_MEDAL, BRONZE_MEDAL, COUNT }

    public enum EnemyType { AIR, LAND, WATER, COUNT }

    public enum EnemyMovementPattern { STRAIGHT, COUNT }

    // Indexes Constants.Sprites.Game.HITSTATE.
    public enum HitState { NORMAL, LUNCH, MARSHMALLOW, MUD, TP, WATER, GOO, GUM, NET, COUNT }

    public enum LevelStatus { COMPLETE, FAILED }

    // One per enemy class; the level files name them.
    public enum Enemy
    {
        AIR_BLIMP, BANSHEE, BOSS_CRAB, BOSS_SAL, BUTTS_AND_BAT, FRANZ_SQUIRT, GITCHY, GNOME, LAUNDRY,
        LIZZIE_MCGEE, MER_BUTT, OATMEAL_MONSTER, RAT, SAWYERS_MOM, SHARK, SPIDER, SUGAR_SKULL, WERE_CHICKEN
    }

    public enum AtlasOrder
    {
        UI, SUNNY_SMILES_ENEMIES, LAKEBOTTOM_ENEMIES, ARMAND_POWERUP, HYPNO_TEDDY_POWERUP, GRETCHEN_POWERUP,
        IRONBUTT_POWERUP, SLIMEY_POWERUP, SQUIRT_POWERUP, OL_TOOTHY, SUNNY_BOSS, LAKEBOTTOM_SHOP,
        SUNNY_SMILES_SHOP, WEAPON_MISC, SCREEN_CHARACTER, FONTS, IN_GAME_CHARACTERS, MAIN_MENU, PLATE
    }

    public enum FontImageAtlasOrder { STORE, GAME, GAME_END, TITLE }

    public enum FontOrder { HEADER, AMMO, COPY_LARGE, LAKEBOTTOM_LEVEL_START, SUNNY_SMILES_LEVEL_START }
}
