/*
 * Recreates in code the object tree the game's scripts expect: an inactive "UI Root" receives a
 * camera, the managers, a shared UI panel, nine screen panels and a hidden holder of templates,
 * and each inspector field gets the object made for it. Build runs the builders in sequence, and
 * later ones reuse what earlier ones made: the GameManager and WeaponManager are passed on to
 * panel builders, and every template goes under the holder through Prefab. Because the root stays
 * inactive until the last step, components added below don't get Awake or OnEnable until every
 * field is set. Two static tables drive the weapon and enemy templates, and text data is loaded
 * from Resources under Data/.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does what loading the editor's scene does: under an inactive root it creates every object the
/// scripts' inspector fields point to, with the real components, named after the field it fills,
/// then activates the root. No game logic: the game's own classes start the game.
/// </summary>
public static class SceneBuilder
{
    #region Weapon table
    // Per skin and camp, in Enums.Weapon order (five weapons, then the partner): class, hit state
    // (the one whose hit sprite matches the weapon), projectile class (the subclass the weapon's
    // code asks its shot for; the toilet paper drips).
    static readonly object[][] kWeapons =
    {
        new object[] { typeof(MarshmallowSlingshotWeapon), Enums.HitState.MARSHMALLOW, typeof(StandardProjectile),
                       typeof(LBWaterSoakerWeapon), Enums.HitState.WATER, typeof(StandardProjectile),
                       typeof(MudCannonWeapon), Enums.HitState.MUD, typeof(StandardProjectile),
                       typeof(CarrotFartzookaWeapon), Enums.HitState.NORMAL, typeof(StandardProjectile),
                       typeof(TPZookaWeapon), Enums.HitState.TP, typeof(DrippingProjectile),
                       typeof(BaggedLunchRosebudLaFleurWeapon), Enums.HitState.LUNCH, typeof(ExplodingProjectile) },
        new object[] { typeof(GreenGooSlingshotWeapon), Enums.HitState.GOO, typeof(StandardProjectile),
                       typeof(SSWaterSoakerWeapon), Enums.HitState.WATER, typeof(StandardProjectile),
                       typeof(GumCannonWeapon), Enums.HitState.GUM, typeof(ExplodingProjectile),
                       typeof(TennisBallBlasterWeapon), Enums.HitState.NORMAL, typeof(StandardProjectile),
                       typeof(NetCannonWeapon), Enums.HitState.NET, typeof(StandardProjectile),
                       typeof(TiaraBoomerangSuziWeapon), Enums.HitState.NORMAL, typeof(BoomerangProjectile) },
        new object[] { typeof(W1_WispSlingShotWeapon), Enums.HitState.MARSHMALLOW, typeof(StandardProjectile),
                       typeof(W2_RustBucketRifleWeapon), Enums.HitState.WATER, typeof(StandardProjectile),
                       typeof(W3_FireBallCannonWeapon), Enums.HitState.MUD, typeof(StandardProjectile),
                       typeof(W4_SwapGazookaWeapon), Enums.HitState.GUM, typeof(StandardProjectile),
                       typeof(W5_SnakeSlingWeapon), Enums.HitState.TP, typeof(StandardProjectile),
                       typeof(WPartner_RosebudWeapon), Enums.HitState.LUNCH, typeof(ExplodingProjectile) },
        new object[] { typeof(W1_GooSlingWeapon), Enums.HitState.MARSHMALLOW, typeof(StandardProjectile),
                       typeof(W2_WereWaterWeapon), Enums.HitState.WATER, typeof(StandardProjectile),
                       typeof(W3_BugzookaWeapon), Enums.HitState.MUD, typeof(ExplodingProjectile),
                       typeof(W4_TShirtTosserWeapon), Enums.HitState.GUM, typeof(StandardProjectile),
                       typeof(W5_NetCannonWeapon), Enums.HitState.TP, typeof(StandardProjectile),
                       typeof(WPartner_SuziWeapon), Enums.HitState.LUNCH, typeof(HairSprayProjectile) },
    };

    // One class per Enums.Enemy value, in enum order.
    static readonly Type[] kEnemies =
    {
        typeof(AirBlimpEnemy), typeof(BansheeEnemy), typeof(BossCrabEnemy), typeof(BossSalEnemy),
        typeof(ButtsAndBatEnemy), typeof(FranzSquirtEnemy), typeof(GitchyEnemy), typeof(GnomeEnemy),
        typeof(LaundryEnemy), typeof(LizzieMcgeeEnemy), typeof(MerButtEnemy), typeof(OatmealMonsterEnemy),
        typeof(RatEnemy), typeof(SawyersMomEnemy), typeof(SharkEnemy), typeof(SpiderEnemy),
        typeof(SugarSkullEnemy), typeof(WereChickenEnemy)
    };
    #endregion

    /// <summary>
    /// The inactive holder that Prefab parents every template to; it is set in Build before any
    /// builder calls Prefab, and as it never activates, the templates under it stay inactive in the
    /// hierarchy.
    /// </summary>
    private static Transform _prefabs;

    public static void Build()
    {
        GameObject l_root = new GameObject("UI Root");
        l_root.SetActive(false);
        l_root.AddComponent<UIRoot>();
        // NGUI's UIRoot: one pixel is 2/768 world units, so the camera's 2 units are 768 pixels.
        l_root.transform.localScale = Vector3.one * (2f / 768f);
        Transform l_r = l_root.transform;
        // The project's collision settings: shots fly through the buttons.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("UI"), LayerMask.NameToLayer("Projectile"), true);
        // Made first and inactive, since the manager builders below fill it through Prefab.
        _prefabs = Inactive(Make("prefabs", l_r)).transform;

        // NGUI's UI camera: at the root's origin, clipping from -10 to 10 around the scene's plane.
        Camera l_camera = Make<Camera>("Camera", l_r);
        // Tagged MainCamera so Camera.main, which Program's Look uses to place enemies and pickups
        // on screen, finds this camera.
        l_camera.gameObject.tag = "MainCamera";
        // An orthographic camera may have a negative near plane; with orthographicSize 1 the view
        // is 2 world units tall, which the root's scale turns into 768 pixels.
        l_camera.nearClipPlane = -10f;
        l_camera.farClipPlane = 10f;
        l_camera.orthographic = true;
        l_camera.orthographicSize = 1f;

        // Managers are made before the panels, whose builders write into the GameManager and
        // WeaponManager fields.
        Make<GoogleAnalytics>("GoogleAnalytics", l_r);
        FillAudio(Make<AudioManager>("AudioManager", l_r));
        GameManager l_gm = Make<GameManager>("GameManager", l_r);
        BuildLevelManager(Make<LevelManager>("LevelManager", l_r));
        WeaponManager l_wm = Make<WeaponManager>("WeaponManager", l_r);
        BuildWeapons(l_wm);
        BuildSharedUI(l_r);

        // Panel creates each screen inactive and writes its UIPanel into the matching GameManager
        // field through the out parameter before the screen's builder runs.
        BuildGamePanel(l_gm, l_wm, Panel<GameScreenController>("gamePanel", l_r, out l_gm.gamePanel));
        BuildHelpPanel(l_gm, Panel<HelpScreenController>("helpPanel", l_r, out l_gm.helpPanel));
        BuildLevelOverPanel(Panel<LevelOverScreenController>("levelOverPanel", l_r, out l_gm.levelOverPanel));
        BuildLoadingPanel(Panel<LoadingScreenController>("loadingPanel", l_r, out l_gm.loadingPanel));
        BuildMainPanel(Panel<MainScreenController>("mainPanel", l_r, out l_gm.mainPanel));
        BuildNewEnemyPanel(Panel<NewEnemyScreenController>("newEnemyScreen", l_r, out l_gm.newEnemyScreen));
        BuildPausePanel(Panel<PauseScreenController>("pausePanel", l_r, out l_gm.pausePanel));
        BuildStorePanel(l_gm, l_wm, Panel<StoreScreenController>("storePanel", l_r, out l_gm.storePanel));
        BuildCoinStorePanel(Panel<CoinStoreScreenController>("coinStorePanel", l_r, out l_gm.coinStorePanel));
        // The game templates come last, under the holder; they depend only on the GameManager.
        BuildGamePrefabs(l_gm);

        // Activating the root wakes every active object below it; the screens and the holder stay
        // inactive because their own active flags are off.
        l_root.SetActive(true);
    }

    #region Helpers
    static GameObject Make(string p_name, Transform p_parent)
    {
        // worldPositionStays false keeps the new object at local position zero and scale one, so
        // children inherit the root's pixel scale; with true, a child of the root would get local
        // scale 384 to keep its world size of 1.
        GameObject l_go = new GameObject(p_name);
        l_go.transform.SetParent(p_parent, false);
        return l_go;
    }

    static T Make<T>(string p_name, Transform p_parent) where T : Component
    {
        return Make(p_name, p_parent).AddComponent<T>();
    }

    static GameObject Inactive(GameObject p_go)
    {
        p_go.SetActive(false);
        return p_go;
    }

    static GameObject At(GameObject p_go, float p_x, float p_y)
    {
        // Position is in the parent's units; under the root that is pixels, so y 360 is 360 pixels
        // above centre, near the top of the 768-pixel height.
        p_go.transform.localPosition = new Vector3(p_x, p_y, 0f);
        return p_go;
    }

    // A button as NGUI has it: sprite, collider, UIButton; tagged and layered "UI", so a press on it
    // charges no shot and shots pass it.
    static GameObject Button(string p_name, Transform p_parent)
    {
        GameObject l_go = Make(p_name, p_parent);
        l_go.tag = "UI";
        // The layer ties the button to the UI/Projectile ignore rule set in Build.
        l_go.layer = LayerMask.NameToLayer("UI");
        l_go.AddComponent<UISprite>();
        l_go.AddComponent<BoxCollider>();
        l_go.AddComponent<UIButton>();
        return l_go;
    }

    static UILabel Label(string p_name, Transform p_parent, string p_text = "")
    {
        UILabel l_label = Make<UILabel>(p_name, p_parent);
        // The text defaults to empty, which Look skips when listing labels.
        l_label.text = p_text;
        return l_label;
    }

    // A sprite with its animation on the object, for the sprites whose names the code builds on.
    static UISpriteAnimation Animate(GameObject p_go, string p_prefix)
    {
        // Reuses a UISprite already on the object, as Button and Shot objects have, rather than
        // adding a second one. Frame names are the prefix plus a four-digit number, so prefix
        // "Foo_hit1_" starts at "Foo_hit1_0001".
        UISprite l_sprite = p_go.GetComponent<UISprite>() ?? p_go.AddComponent<UISprite>();
        l_sprite.spriteName = p_prefix + "0001";
        UISpriteAnimation l_animation = p_go.GetComponent<UISpriteAnimation>() ?? p_go.AddComponent<UISpriteAnimation>();
        l_animation.namePrefix = p_prefix;
        return l_animation;
    }

    static TweenPosition Tween(string p_name, Transform p_parent)
    {
        TweenPosition l_tween = Make<TweenPosition>(p_name, p_parent);
        // Tweens start disabled so they don't run until the code that owns them enables them.
        l_tween.enabled = false;
        return l_tween;
    }

    static GameObject[] Many(string p_name, Transform p_parent, int p_count)
    {
        GameObject[] l_objects = new GameObject[p_count];
        for (int i = 0; i < p_count; i++)
        {
            // The index is appended to the name: Many("page", p, 4) makes page0 to page3.
            l_objects[i] = Make(p_name + i, p_parent);
        }
        return l_objects;
    }

    // Screens start inactive: UIWindow activates them.
    static T Panel<T>(string p_name, Transform p_parent, out UIPanel p_panel) where T : Component
    {
        GameObject l_go = Inactive(Make(p_name, p_parent));
        // The UIPanel is added before the controller component, and the out parameter hands it
        // back to the caller's field.
        p_panel = l_go.AddComponent<UIPanel>();
        return l_go.AddComponent<T>();
    }

    // A private [SerializeField] field, as the inspector fills it.
    static void Serialized(object p_target, string p_field, object p_value)
    {
        // The name must match a private instance field declared on the object's own class; public
        // or inherited fields are not found this way.
        p_target.GetType().GetField(p_field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_target, p_value);
    }

    static TextAsset Data(string p_path)
    {
        // The path is relative to a Resources folder and has no extension; the result is null when
        // no asset is there or it is not a TextAsset, which Levels relies on to stop counting.
        return Resources.Load("Data/" + p_path) as TextAsset;
    }

    static Transform Prefab(string p_name)
    {
        // Every template goes under the inactive holder set up in Build.
        return Make(p_name, _prefabs).transform;
    }
    #endregion

    #region Managers
    static void FillAudio(AudioManager p_audio)
    {
        // The clip names of Constants.Audio under each skin: a name both skins give for the same
        // entry is shared, the others belong to their skin's list.
        Enums.GameSkin l_skin = LevelManager.Skin;
        // The names are read once with each skin set, and the original skin is put back
        // afterwards; both reads walk the same type with the same reflection calls, so the two
        // lists line up index by index.
        LevelManager.Skin = Enums.GameSkin.Default;
        List<string> l_default = AudioNames(typeof(Constants.Audio), new List<string>());
        LevelManager.Skin = Enums.GameSkin.DayOfTheDread;
        List<string> l_dotd = AudioNames(typeof(Constants.Audio), new List<string>());
        LevelManager.Skin = l_skin;

        p_audio.sharedClips = new List<AudioClip>();
        p_audio.defaultClips = new List<AudioClip>();
        p_audio.dayOfTheDreadClips = new List<AudioClip>();
        // For each index, a name equal under both skins goes once into sharedClips; if entry i
        // reads A under Default and B under Day of the Dread, A goes to defaultClips and B to
        // dayOfTheDreadClips.
        for (int i = 0; i < l_default.Count; i++)
        {
            if (l_default[i] == l_dotd[i])
            {
                AddClip(p_audio.sharedClips, l_default[i]);
            }
            else
            {
                AddClip(p_audio.defaultClips, l_default[i]);
                AddClip(p_audio.dayOfTheDreadClips, l_dotd[i]);
            }
        }
    }

    /// <summary>
    /// Appends public static fields, then public static properties, then recurses into each public
    /// nested type, all into one list; every member reached is cast to string, so each must hold a
    /// string.
    /// </summary>
    static List<string> AudioNames(Type p_type, List<string> p_names)
    {
        foreach (FieldInfo l_field in p_type.GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            p_names.Add((string)l_field.GetValue(null));
        }
        foreach (PropertyInfo l_property in p_type.GetProperties(BindingFlags.Public | BindingFlags.Static))
        {
            p_names.Add((string)l_property.GetValue(null));
        }
        foreach (Type l_nested in p_type.GetNestedTypes())
        {
            AudioNames(l_nested, p_names);
        }
        return p_names;
    }

    static void AddClip(List<AudioClip> p_clips, string p_name)
    {
        // A name already in the list is skipped, so a repeated name gives one clip; each clip is
        // one second of one channel at 44,100 Hz, 44,100 samples, with no data written.
        if (!p_clips.Exists(c => c.name == p_name))
        {
            p_clips.Add(AudioClip.Create(p_name, 44100, 1, 44100, false));
        }
    }

    static void BuildLevelManager(LevelManager p_levels)
    {
        // Four lists, one per camp and skin, each read from Data/Levels/CAMP/SKIN/LevelN.
        p_levels.campLakebottomLevels = Levels(p_levels.transform, "LAKEBOTTOM/Default");
        p_levels.campSunnySmilesLevels = Levels(p_levels.transform, "SUNNY_SMILES/Default");
        p_levels.campLakebottomDotdLevels = Levels(p_levels.transform, "LAKEBOTTOM/DayOfTheDread");
        p_levels.campSunnySmilesDotdLevels = Levels(p_levels.transform, "SUNNY_SMILES/DayOfTheDread");

        // Indexed by Enums.Enemy: entry i gets the class kEnemies[i] and a sprite prefix from the
        // enum name of i, so kEnemies must stay in enum order. An enum value named X gives the
        // prefix "enemy_x0" and first frame "enemy_x00001".
        p_levels.enemyPrefabs = new GameObject[kEnemies.Length];
        for (int i = 0; i < kEnemies.Length; i++)
        {
            // The sprite is a child: the new-enemy screen copies it alone.
            Transform l_enemy = Prefab(kEnemies[i].Name);
            Enemy l_class = (Enemy)l_enemy.gameObject.AddComponent(kEnemies[i]);
            l_class.dataXML = Data("Enemies/" + kEnemies[i].Name);
            l_class.spriteAnimation = Animate(Make("sprite", l_enemy), "enemy_" + ((Enums.Enemy)i).ToString().ToLower() + "0");
            l_class.sprite = l_class.spriteAnimation.GetComponent<UISprite>();
            // A 100-unit cube collider in the enemy's local units; the kinematic body without
            // gravity means physics forces and gravity don't move it.
            l_enemy.gameObject.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 100f);
            Rigidbody l_body = l_enemy.gameObject.AddComponent<Rigidbody>();
            l_body.isKinematic = true;
            l_body.useGravity = false;
            p_levels.enemyPrefabs[i] = l_enemy.gameObject;
        }
    }

    static List<Level> Levels(Transform p_parent, string p_folder)
    {
        List<Level> l_levels = new List<Level>();
        // Counts up from Level1 until a file can't be loaded, so numbering must have no gaps: with
        // Level1, Level2 and Level4 only two levels are made. Each file that exists is loaded
        // twice, once to test and once to store.
        for (int i = 1; Data("Levels/" + p_folder + "/Level" + i) != null; i++)
        {
            // '/' becomes '_', so the first Lakebottom Default level is named
            // LAKEBOTTOM_Default_Level1.
            Level l_level = Make<Level>(p_folder.Replace('/', '_') + "_Level" + i, p_parent);
            l_level.dataXML = Data("Levels/" + p_folder + "/Level" + i);
            l_levels.Add(l_level);
        }
        return l_levels;
    }

    static void BuildWeapons(WeaponManager p_weapons)
    {
        // Rows 0 and 1 fill the Default skin's Lakebottom and Sunny Smiles sides, rows 2 and 3 the
        // Day of the Dread sides.
        p_weapons.weaponSkinPrefab.defaultSkin.lakeBottom = Side(kWeapons[0]);
        p_weapons.weaponSkinPrefab.defaultSkin.sunnySmile = Side(kWeapons[1]);
        p_weapons.weaponSkinPrefab.dayOfTheDreadSkin.lakeBottom = Side(kWeapons[2]);
        p_weapons.weaponSkinPrefab.dayOfTheDreadSkin.sunnySmile = Side(kWeapons[3]);

        // The store slot and page dot templates use the same helpers the store and help panels use
        // for their own slots and dots.
        p_weapons.storeWeaponSlot = StoreWeaponSlot("storeWeaponSlot", _prefabs).gameObject;
        p_weapons.pageDot = PageDot("pageDot", _prefabs).gameObject;
    }

    static WeaponManager.WeaponSide Side(object[] p_row)
    {
        GameObject[] l_prefabs = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Triple i sits at indices 3i, 3i + 1 and 3i + 2 as class, hit state and projectile
            // class; the partner, i = 5, reads indices 15 to 17.
            l_prefabs[i] = WeaponPrefab((Type)p_row[i * 3], (Enums.HitState)p_row[i * 3 + 1], (Type)p_row[i * 3 + 2]);
        }
        WeaponManager.WeaponSide l_side = new WeaponManager.WeaponSide();
        l_side.weapon1 = l_prefabs[0];
        l_side.weapon2 = l_prefabs[1];
        l_side.weapon3 = l_prefabs[2];
        l_side.weapon4 = l_prefabs[3];
        l_side.weapon5 = l_prefabs[4];
        l_side.weaponPartner = l_prefabs[5];
        return l_side;
    }

    static GameObject WeaponPrefab(Type p_class, Enums.HitState p_hitState, Type p_projectileClass)
    {
        string l_name = p_class.Name;

        // Hit effect: an animated sprite; an explosion also carries the hit and its trigger.
        Transform l_hit = Prefab(l_name + "Hit");
        AnimateHitSprite l_animateHit = l_hit.gameObject.AddComponent<AnimateHitSprite>();
        // The hit sprite starts on the level-1 frames; the three level names differ only in the
        // digit, so class Foo gives Foo_hit1_, Foo_hit2_ and Foo_hit3_.
        l_animateHit.spriteAnimation = Animate(l_hit.gameObject, l_name + "_hit1_");
        l_animateHit.sprite = l_hit.GetComponent<UISprite>();
        l_animateHit.spriteNameLV1 = l_name + "_hit1_";
        l_animateHit.spriteNameLV2 = l_name + "_hit2_";
        l_animateHit.spriteNameLV3 = l_name + "_hit3_";
        // Only rows that name ExplodingProjectile get the blast: a trigger 150 by 150 units, five
        // times the 30-unit shot.
        if (p_projectileClass == typeof(ExplodingProjectile))
        {
            l_hit.gameObject.AddComponent<ExplosionHit>();
            BoxCollider l_blast = l_hit.gameObject.AddComponent<BoxCollider>();
            l_blast.isTrigger = true;
            l_blast.size = new Vector3(150f, 150f, 100f);
        }

        // The hit is built first because Shot stores it as the projectile's hitPrefab; the drip
        // shares the same hit.
        Projectile l_projectile = Shot(l_name + "Projectile", p_projectileClass, l_hit.gameObject);
        if (l_projectile is DrippingProjectile)
        {
            // The toilet paper drips smaller shots on the way (more at higher upgrade levels).
            DrippingProjectile l_dripping = (DrippingProjectile)l_projectile;
            l_dripping.dripProjectile = Shot(l_name + "Drip", typeof(StandardProjectile), l_hit.gameObject).gameObject;
            // These delay and force values are the same for every dripping weapon.
            l_dripping.dripDelay = 0.25f;
            l_dripping.spreadForce = 30f;
            l_dripping.downwardForce = 30f;
        }

        // The weapon itself comes last and points at its projectile template; its data file is
        // Data/Weapons/ followed by the class name.
        Transform l_weapon = Prefab(l_name);
        Weapon l_class = (Weapon)l_weapon.gameObject.AddComponent(p_class);
        l_class.dataXML = Data("Weapons/" + l_name);
        l_class.projectile = l_projectile.gameObject;
        l_class.hitState = p_hitState;
        return l_weapon.gameObject;
    }

    // A projectile: its class, body, collider and animated sprite; the boomerang and the hairspray
    // work through triggers.
    static Projectile Shot(string p_name, Type p_class, GameObject p_hit)
    {
        GameObject l_shot = Prefab(p_name).gameObject;
        // On the Projectile layer, so Build's ignore rule lets it pass through UI buttons.
        l_shot.layer = LayerMask.NameToLayer("Projectile");
        Projectile l_projectile = (Projectile)l_shot.AddComponent(p_class);
        // The animation starts on the base prefix; the two upgrade prefixes follow the same
        // pattern with _2_ and _3_.
        l_projectile.spriteAnimation = Animate(l_shot, p_name + "_1_");
        l_projectile.baseSprite = p_name + "_1_";
        l_projectile.upgrade1Sprite = p_name + "_2_";
        l_projectile.upgrade2Sprite = p_name + "_3_";
        l_projectile.hitPrefab = p_hit;
        // This body is left with its default settings, unlike the enemies' kinematic, gravity-free
        // bodies.
        l_shot.AddComponent<Rigidbody>();
        BoxCollider l_box = l_shot.AddComponent<BoxCollider>();
        l_box.size = new Vector3(30f, 30f, 100f);
        // Only the boomerang and hairspray classes get trigger colliders; every other projectile
        // class gets a solid one.
        l_box.isTrigger = p_class == typeof(BoomerangProjectile) || p_class == typeof(HairSprayProjectile);
        return l_projectile;
    }
    #endregion

    #region Shared UI
    static void BuildSharedUI(Transform p_root)
    {
        GameObject l_go = Make("sharedUIPanel", p_root);
        SharedUIManager l_shared = l_go.AddComponent<SharedUIManager>();
        Transform l_t = l_go.transform;
        // Built with Make rather than Panel, so this panel stays active and shows as soon as the
        // root activates, unlike the screens.
        l_shared.sharedUIPanel = l_go.AddComponent<UIPanel>();

        l_shared.gameBackgroundSky = Make<UITexture>("gameBackgroundSky", l_t);
        l_shared.backgroundTween = Tween("backgroundTween", l_t);
        // Both game backgrounds sit under the tween, so moving it moves them together; the sky and
        // loading backgrounds are siblings and stay put.
        l_shared.gameBackground = Make<UITexture>("gameBackground", l_shared.backgroundTween.transform);
        l_shared.gameBackground2 = Make<UITexture>("gameBackground2", l_shared.backgroundTween.transform);
        l_shared.gameBackgroundLoading = Make<UITexture>("gameBackgroundLoading", l_t);

        l_shared.mainCloudObject = Make<UISpriteScroller>("mainCloudObject", l_t);
        l_shared.cloudObjects = new List<UITextureSwitcher>();
        for (int i = 0; i < 2; i++)
        {
            // Two cloud texture switchers under the scroller, named cloudObject0 and cloudObject1.
            l_shared.cloudObjects.Add(Make<UITextureSwitcher>("cloudObject" + i, l_shared.mainCloudObject.transform));
        }

        // The medal count sits at the top (its anchors put it left or right); medals fly to it.
        l_shared.medalCountObjects = At(Make("medalCountObjects", l_t), 0f, 360f).AddComponent<UIWidget>();
        Transform l_medals = l_shared.medalCountObjects.transform;
        l_shared.medalCountLabel = Label("medalCountLabel", l_medals);
        l_shared.medalCountSprite = Make<UISprite>("medalCountSprite", l_medals);
        l_shared.medalCountAnchor = Make<UIWidget>("medalCountAnchor", l_medals);
        // The end position sits under the anchor widget, so it follows wherever the anchor places
        // the count.
        l_shared.medalsEndPosition = Make("medalsEndPosition", l_shared.medalCountAnchor.transform).transform;

        l_shared.gameSavedTween = Tween("gameSavedTween", l_t);
        l_shared.bouyContianer = Make<BuoyContainer>("bouyContianer", l_t);
        l_shared.bouyContianer.gameObject.SetActive(false);

        l_shared.gameBlocker = Inactive(Make("gameBlocker", l_t));
        // The blocker starts inactive; its collider spans 1024 by 768 units, the root's full
        // height at a 4:3 width.
        l_shared.gameBlocker.AddComponent<BoxCollider>().size = new Vector3(1024f, 768f, 1f);
    }
    #endregion

    #region Game screen
    static void BuildGamePanel(GameManager p_gm, WeaponManager p_wm, GameScreenController p_screen)
    {
        Transform l_t = p_screen.transform;

        // Spawn bounds and containers share the screen's pixel space with the enemies.
        p_gm.enemySpawnStartTop = At(Make("enemySpawnStartTop", l_t), 600f, 300f).transform;
        // The spawn points all sit at x 600, past the right edge of a 1024-wide view at 512,
        // stepping down from y 300 at the top to -330 at the bottom, with the air, land and water
        // starts between.
        p_gm.enemySpawnAirStart = At(Make("enemySpawnAirStart", l_t), 600f, 120f).transform;
        p_gm.enemySpawnLandStart = At(Make("enemySpawnLandStart", l_t), 600f, -120f).transform;
        p_gm.enemySpawnWaterStart = At(Make("enemySpawnWaterStart", l_t), 600f, -250f).transform;
        p_gm.enemySpawnStartBottom = At(Make("enemySpawnStartBottom", l_t), 600f, -330f).transform;
        p_gm.enemyContainer = Make("enemyContainer", l_t).transform;
        p_gm.projectileContainer = Make("projectileContainer", l_t).transform;
        p_gm.pickupsContainer = Make("pickupsContainer", l_t).transform;
        // The ground the drops land on (Drop removes their body on touching "Floor").
        At(Make("Floor", l_t), 0f, -360f).AddComponent<BoxCollider>().size = new Vector3(2048f, 40f, 100f);

        p_gm.crosshair = Make<UISprite>("crosshair", l_t).gameObject;
        // The controller goes on the crosshair sprite's own object.
        p_gm.crosshair.AddComponent<CrosshairController>();

        // Where the power-up animations play; each starts hidden.
        Transform l_powerups = Make("powerupsParent", l_t).transform;
        // One holder per camp; each gets raise-flag, freeze and kill-all children made inactive by
        // Powerups.
        p_gm.powerupsParent.lakeBottom = Powerups(Make("lakeBottom", l_powerups).transform);
        p_gm.powerupsParent.sunnySmiles = Powerups(Make("sunnySmiles", l_powerups).transform);

        // In-game UI: pause button, power-up slot and weapon slots.
        p_gm.gameUIContainer = Make<UIWidget>("gameUIContainer", l_t).transform;
        p_wm.pauseButtonParent = Make<UIWidget>("pauseButtonParent", p_gm.gameUIContainer);
        // The pause button sits 340 pixels above centre; WeaponManager keeps its sprite.
        p_screen.pauseButton = At(Button("pauseButton", p_wm.pauseButtonParent.transform), 0f, 340f);
        p_wm.pauseButton = p_screen.pauseButton.GetComponent<UISprite>();
        // The slots sit along the bottom; ammo and power-ups fly to them.
        p_wm.inGamePowerupSlot = At(Make("inGamePowerupSlot", p_gm.gameUIContainer), 0f, -330f).AddComponent<InGamePowerupSlot>();
        Transform l_slot = p_wm.inGamePowerupSlot.transform;
        l_slot.gameObject.AddComponent<UIWidget>();
        l_slot.gameObject.AddComponent<BoxCollider>();
        p_wm.inGamePowerupSlot.button = l_slot.gameObject.AddComponent<UIButton>();
        p_wm.inGamePowerupSlot.backgroundSprite = Make<UISprite>("backgroundSprite", l_slot);
        p_wm.inGamePowerupSlot.powerupSprite = Make<UISprite>("powerupSprite", l_slot);
        p_wm.inGameWeaponSlots = new InGameWeaponSlot[5];
        for (int i = 0; i < 5; i++)
        {
            // Five slots 100 units apart around x 0: i from 0 to 4 gives x of -200, -100, 0, 100
            // and 200, all at y -330.
            InGameWeaponSlot l_weaponSlot = At(Button("inGameWeaponSlot" + i, p_gm.gameUIContainer), 100f * i - 200f, -330f).AddComponent<InGameWeaponSlot>();
            l_weaponSlot.button = l_weaponSlot.GetComponent<UIButton>();
            l_weaponSlot.icon = Make<UISprite>("icon", l_weaponSlot.transform);
            l_weaponSlot.ammoLabel = Label("ammoLabel", l_weaponSlot.transform);
            // The NO AMMO alert starts inactive.
            l_weaponSlot.noAmmoAlert = Inactive(Label("noAmmoAlert", l_weaponSlot.transform, "NO AMMO").gameObject);
            p_wm.inGameWeaponSlots[i] = l_weaponSlot;
        }

        // Each camp's side: its player, partner, door, cabin, flag and charge bar. Lakebottom is on
        // the left, Sunny Smiles on the right facing left; only the defending camp's side is active.
        p_screen.lakebottomObjects = Make("lakebottomObjects", l_t);
        p_screen.sunnySmilesObjects = Make("sunnySmilesObjects", l_t);
        // Every per-camp array holds two entries, 0 for Lakebottom and 1 for Sunny Smiles,
        // matching the side the loop picks.
        p_gm.chargebarContainers = new GameObject[2];
        p_gm.players = new TestPlayer[2];
        p_gm.playerSprites = new UISprite[2];
        p_gm.playerSpriteAnimations = new UISpriteAnimation[2];
        p_gm.partnerSprites = new UISprite[2];
        p_gm.partnerSpriteAnimations = new UISpriteAnimation[2];
        p_gm.playerWeaponTransforms = new Transform[2];
        p_gm.playerSpriteAnchors = new Transform[2];
        p_gm.campDoorSprites = new UISprite[2];
        p_gm.campCabinSprites = new UISprite[2];
        p_gm.CampFlagPoleSprites = new UITexture[2];
        p_gm.campDoors = new Transform[2];
        p_gm.partnerTransforms = new Transform[2];
        p_gm.playerShotStartings = new Transform[2];
        p_gm.partnerShotStartings = new Transform[2];
        p_gm.flagAnchors = new Transform[2];
        p_gm.flagAnimation = new UISpriteAnimation[2];
        for (int c = 0; c < 2; c++)
        {
            Transform l_side = (c == 0 ? p_screen.lakebottomObjects : p_screen.sunnySmilesObjects).transform;
            // l_sign is -1 on the left and +1 on the right, and the x scale is -l_sign: Lakebottom
            // gets +1 and Sunny Smiles -1, mirroring that side. The player then sits at x -420 or
            // 420, the partner at -330 or 330.
            float l_sign = c == 0 ? -1f : 1f;
            Vector3 l_facing = new Vector3(-l_sign, 1f, 1f);

            p_gm.chargebarContainers[c] = Make("chargebarContainer", l_side);
            TestPlayer l_player = At(Make("player", l_side), 420f * l_sign, -150f).AddComponent<TestPlayer>();
            l_player.transform.localScale = l_facing;
            l_player.powerMeter = Make<UISlider>("powerMeter", p_gm.chargebarContainers[c].transform);
            l_player.powerMeterBackground = Make<UISprite>("powerMeterBackground", p_gm.chargebarContainers[c].transform);
            p_gm.players[c] = l_player;
            p_gm.playerWeaponTransforms[c] = Make("playerWeaponTransform", l_player.transform).transform;
            p_gm.playerSpriteAnchors[c] = Make("playerSpriteAnchor", p_gm.playerWeaponTransforms[c]).transform;
            p_gm.playerSpriteAnimations[c] = Make<UISpriteAnimation>("playerSprite", p_gm.playerSpriteAnchors[c]);
            p_gm.playerSprites[c] = p_gm.playerSpriteAnimations[c].GetComponent<UISprite>();
            p_gm.playerShotStartings[c] = Make("playerShotStarting", p_gm.playerWeaponTransforms[c]).transform;

            // Partners start inactive: TestPartner.Awake needs the partner weapon set up first.
            TestPartner l_partner = Inactive(At(Make("partnerTransform", l_side), 330f * l_sign, -190f)).AddComponent<TestPartner>();
            l_partner.transform.localScale = l_facing;
            // The same minimum power of 0.25 and 1.5-second shot delay are set for both camps'
            // partners.
            l_partner.minPower = 0.25f;
            l_partner.shotDelay = 1.5f;
            l_partner.powerMeter = Make<UISlider>("powerMeter", l_partner.transform);
            l_partner.powerMeterBackground = Make<UISprite>("powerMeterBackground", l_partner.transform);
            p_gm.partnerTransforms[c] = l_partner.transform;
            Transform l_partnerAnchor = Make("partnerSpriteAnchor", l_partner.transform).transform;
            p_gm.partnerSpriteAnimations[c] = Make<UISpriteAnimation>("partnerSprite", l_partnerAnchor);
            p_gm.partnerSprites[c] = p_gm.partnerSpriteAnimations[c].GetComponent<UISprite>();
            p_gm.partnerShotStartings[c] = Make("partnerShotStarting", l_partnerAnchor).transform;
            if (c == (int)Enums.Camp.SUNNY_SMILES)
            {
                // The boomerang and the hairspray return to this collider (two levels under the partner).
                GameObject l_catch = Make("partnerCollider", l_partnerAnchor);
                l_catch.tag = "Partner";
                l_catch.layer = LayerMask.NameToLayer("Partner");
                BoxCollider l_box = l_catch.AddComponent<BoxCollider>();
                l_box.size = new Vector3(80f, 120f, 100f);
                l_box.isTrigger = true;
                p_gm.partnerCollider = l_box;
            }

            p_gm.campDoorSprites[c] = Make<UISprite>("campDoor", l_side);
            p_gm.campDoors[c] = p_gm.campDoorSprites[c].transform;
            p_gm.campCabinSprites[c] = Make<UISprite>("campCabin", l_side);
            p_gm.CampFlagPoleSprites[c] = Make<UITexture>("campFlagPole", l_side);

            // The flag heights (flagTops/flagBottoms) are world units: the flag sits under a holder
            // scaled back to one world unit.
            Transform l_flagHolder = Make("flagHolder", l_side).transform;
            // Scale 384 undoes the root's 2/768 (384 × 2/768 = 1), so a flag at local y 0.5 sits
            // half a world unit, 192 pixels, above the holder.
            l_flagHolder.localScale = Vector3.one * 384f;
            // The anchor starts at the camp's flagTops height, 1.1 units to the side: x -1.1 for
            // Lakebottom, 1.1 for Sunny Smiles.
            p_gm.flagAnchors[c] = At(Make("flagAnchor", l_flagHolder), 1.1f * l_sign, p_gm.flagTops[c]).transform;
            p_gm.flagAnimation[c] = Make<UISpriteAnimation>("flagAnimation", p_gm.flagAnchors[c]);
        }
        p_screen.sunnySmilesObjects.SetActive(false);
    }

    static GameManager.PowerupStruct Powerups(Transform p_parent)
    {
        GameManager.PowerupStruct l_powerups = new GameManager.PowerupStruct();
        // Each effect holder starts inactive, so nothing shows until the game turns one on.
        l_powerups.raisingFlag = Inactive(Make("raisingFlag", p_parent));
        l_powerups.freezing = Inactive(Make("freezing", p_parent));
        l_powerups.killAll = Inactive(Make("killAll", p_parent));
        return l_powerups;
    }

    static GameManager.PowerupStruct PowerupSprites(Transform p_parent)
    {
        // Templates the power-up slot plays in the parents above: raise flag, freeze, kill all.
        GameManager.PowerupStruct l_powerups = new GameManager.PowerupStruct();
        l_powerups.raisingFlag = PowerupSprite("raisingFlag", p_parent);
        l_powerups.freezing = PowerupSprite("freezing", p_parent);
        l_powerups.killAll = PowerupSprite("killAll", p_parent);
        return l_powerups;
    }

    static GameObject PowerupSprite(string p_name, Transform p_parent)
    {
        UISpriteAnimation l_animation = Make<UISpriteAnimation>(p_name, p_parent);
        PowerupSprite l_powerup = l_animation.gameObject.AddComponent<PowerupSprite>();
        // The PowerupSprite's animation and sprite are private fields, so they are set by name
        // through Serialized.
        Serialized(l_powerup, "spriteAnimation", l_animation);
        Serialized(l_powerup, "sprite", l_animation.GetComponent<UISprite>());
        return l_animation.gameObject;
    }

    static GameObject Drop<T>(string p_name) where T : Drop
    {
        // A pickup: its class, a falling body and a trigger the finger can hit.
        GameObject l_go = Prefab(p_name).gameObject;
        l_go.tag = "Pickup";
        // The drop's sprite is a child; the 60-unit trigger is what touches register on.
        l_go.AddComponent<T>().dropSprite = Make<UISprite>("dropSprite", l_go.transform);
        l_go.AddComponent<Rigidbody>();
        BoxCollider l_box = l_go.AddComponent<BoxCollider>();
        l_box.size = new Vector3(60f, 60f, 100f);
        l_box.isTrigger = true;
        return l_go;
    }

    static void BuildGamePrefabs(GameManager p_gm)
    {
        p_gm.medalPrefab = Drop<Medal>("medal");
        p_gm.ammoPrefab = Drop<Ammo>("ammo");
        p_gm.powerupPrefab = Drop<Powerup>("powerup");

        // All three level-over templates have one shape: a widget carrying
        // LevelCompleteNotification.
        p_gm.lakebottomLevelCompletePrefab = LevelOverAnimation("lakebottomLevelCompletePrefab");
        p_gm.sunnySmilesLevelCompletePrefab = LevelOverAnimation("sunnySmilesLevelCompletePrefab");
        p_gm.levelFailedPrefab = LevelOverAnimation("levelFailedPrefab");

        // Four template sets, one per skin and camp, all under the holder.
        p_gm.defaultPowerups.lakeBottom = PowerupSprites(Prefab("defaultPowerupsLakeBottom"));
        p_gm.defaultPowerups.sunnySmiles = PowerupSprites(Prefab("defaultPowerupsSunnySmiles"));
        p_gm.dayOfTheDreadPowerups.lakeBottom = PowerupSprites(Prefab("dayOfTheDreadPowerupsLakeBottom"));
        p_gm.dayOfTheDreadPowerups.sunnySmiles = PowerupSprites(Prefab("dayOfTheDreadPowerupsSunnySmiles"));
    }

    static GameObject LevelOverAnimation(string p_name)
    {
        Transform l_t = Prefab(p_name);
        l_t.gameObject.AddComponent<UIWidget>();
        l_t.gameObject.AddComponent<LevelCompleteNotification>();
        return l_t.gameObject;
    }
    #endregion

    #region Menus
    static void BuildHelpPanel(GameManager p_gm, HelpScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        p_screen.backButton = Button("backButton", l_t);
        // ScrollView returns the view and hands back its panel, grid and centring component; the
        // help screen and GameManager keep the same objects under different fields.
        p_screen.scrollView = ScrollView("helpDraggablePanel", "helpPagesGrid", l_t, out p_gm.helpDraggablePanelPanel, out p_screen.pageGrid, out p_screen.centerOnChild);
        p_gm.helpDraggablePanel = p_screen.scrollView;
        p_gm.helpPagesGridGrid = p_screen.pageGrid;
        // Four pages, page0 to page3, under the grid, with four dots below to match.
        p_screen._pages = Array.ConvertAll(Many("page", p_screen.pageGrid.transform, 4), o => o.transform);
        p_gm.helpPageDotsGridGrid = Make<UIGrid>("helpPageDotsGrid", l_t);
        p_gm.helpPageDotsGrid = p_gm.helpPageDotsGridGrid.gameObject;
        p_screen._pageDots = PageDots(p_gm.helpPageDotsGrid.transform, 4);
        p_screen.helpPageLabelThatSaysTap = Label("helpPageLabelThatSaysTap", l_t, "TAP A DOT TO TURN THE PAGE");
    }

    // A paged, centred scroll view: the grid's parent is the scrolling panel, whose x gives the page.
    static UIScrollView ScrollView(string p_name, string p_gridName, Transform p_parent, out UIPanel p_panel, out UIGrid p_grid, out UICenterOnChild p_center)
    {
        UIScrollView l_view = Make<UIScrollView>(p_name, p_parent);
        p_panel = l_view.gameObject.AddComponent<UIPanel>();
        p_grid = Make<UIGrid>(p_gridName, l_view.transform);
        // One screen width per cell, so page n lies at local x 1024n and the scrolling panel sits
        // at x -1024n to centre it: -2048 for page 2.
        p_grid.cellWidth = 1024f;
        p_center = p_grid.gameObject.AddComponent<UICenterOnChild>();
        return l_view;
    }

    // Page dots end in their page's digit (the screens read it back from the name).
    static UISprite[] PageDots(Transform p_parent, int p_count)
    {
        UISprite[] l_dots = new UISprite[p_count];
        for (int i = 0; i < p_count; i++)
        {
            l_dots[i] = PageDot("pageDot" + i, p_parent);
        }
        return l_dots;
    }

    static UISprite PageDot(string p_name, Transform p_parent)
    {
        UISprite l_dot = Make<UISprite>(p_name, p_parent);
        // The collider is what makes the dot take taps.
        l_dot.gameObject.AddComponent<BoxCollider>();
        return l_dot;
    }

    static void BuildLevelOverPanel(LevelOverScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        // The three groups start hidden: their controllers run on showing.
        LevelCompleteScreenController l_complete = Inactive(Make("levelCompleteObjects", l_t)).AddComponent<LevelCompleteScreenController>();
        p_screen.levelCompleteObjects = l_complete.gameObject;
        Transform l_c = l_complete.transform;
        l_complete.continueButton = Button("continueButton", l_c);
        l_complete.homeButton = Button("homeButton", l_c);
        l_complete.lakebottomObjects = Make("lakebottomObjects", l_c);
        l_complete.sunnySmilesObjects = Make("sunnySmilesObjects", l_c);
        l_complete.levelLabel = Label("levelLabel", l_c);
        // Each group gets two blink-eye objects and one object per skin, named blinkEyes0,
        // blinkEyes1, defaultObjSkins0 and dotdObjSkins0.
        l_complete.blinkEyes = Many("blinkEyes", l_c, 2);
        l_complete.defaultObjSkins = Many("defaultObjSkins", l_c, 1);
        l_complete.dotdObjSkins = Many("dotdObjSkins", l_c, 1);
        // The decoration starts inactive inside a group that is itself inactive.
        l_complete.decoration = Inactive(Make("decoration", l_c)).AddComponent<UITextureSwitcher>();

        LevelFailedScreenController l_failed = Inactive(Make("levelFailedObjects", l_t)).AddComponent<LevelFailedScreenController>();
        p_screen.levelFailedObjects = l_failed.gameObject;
        Transform l_f = l_failed.transform;
        l_failed.homeButton = Button("homeButton", l_f);
        l_failed.tryAgainButton = Button("tryAgainButton", l_f);
        l_failed.lakebottomObjects = Make("lakebottomObjects", l_f);
        l_failed.sunnySmilesObjects = Make("sunnySmilesObjects", l_f);
        l_failed.levelLabel = Label("levelLabel", l_f);
        l_failed.blinkEyes = Many("blinkEyes", l_f, 2);
        l_failed.defaultObjSkins = Many("defaultObjSkins", l_f, 1);
        l_failed.dotdObjSkins = Many("dotdObjSkins", l_f, 1);
        l_failed.headerSprite = Make<UISprite>("headerSprite", l_f);
        l_failed.decoration = Inactive(Make("decoration", l_f)).AddComponent<UITextureSwitcher>();

        GameOverScreenController l_over = Inactive(Make("gameCompleteObjects", l_t)).AddComponent<GameOverScreenController>();
        p_screen.gameCompleteObjects = l_over.gameObject;
        Transform l_o = l_over.transform;
        l_over.mainButton = Button("mainButton", l_o);
        l_over.lakebottomObjects = Make("lakebottomObjects", l_o);
        l_over.sunnySmilesObjects = Make("sunnySmilesObjects", l_o);
        l_over.defaultObjSkins = Many("defaultObjSkins", l_o, 1);
        l_over.dotdObjSkins = Many("dotdObjSkins", l_o, 1);
    }

    static void BuildLoadingPanel(LoadingScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        p_screen.loadingLabel = Label("loadingLabel", l_t, "LOADING...");
        p_screen.gameLoadingObjects = Make("gameLoadingObjects", l_t);
        p_screen.levelLoadingObjects = Make("levelLoadingObjects", l_t);
        // The level and tip labels sit under levelLoadingObjects, so hiding that group hides both,
        // while the loading label stays on the screen itself.
        p_screen.levelLabel = Label("levelLabel", p_screen.levelLoadingObjects.transform);
        p_screen.tipLabel = Label("tipLabel", p_screen.levelLoadingObjects.transform);
        p_screen.continueButton = Button("continueButton", l_t);
        p_screen.homeButton = Button("homeButton", l_t);
    }

    static void BuildMainPanel(MainScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        p_screen.mainScreenObjects = Make("mainScreenObjects", l_t);
        Transform l_main = p_screen.mainScreenObjects.transform;
        p_screen.mainButtonsContainer = Make("mainButtonsContainer", l_main);
        Transform l_buttons = p_screen.mainButtonsContainer.transform;
        p_screen.lakebottomButton = Button("lakebottomButton", l_buttons);
        p_screen.newGameButton = Button("newGameButton", l_buttons);
        p_screen.sunnySmilesButton = Button("sunnySmilesButton", l_buttons);
        p_screen.storeButton = Button("storeButton", l_buttons);
        // The two new-episode buttons are named with a trailing 0 and 1.
        p_screen.newEpisodeButtons = new[] { Button("newEpisodeButton0", l_main), Button("newEpisodeButton1", l_main) };
        p_screen.restoreButton = Button("restoreButton", l_main);
        p_screen.getGameMenu = Make("getGameMenu", l_main);
        p_screen.getNowButton = Button("getNowButton", p_screen.getGameMenu.transform);
        p_screen.audioButton = Button("audioButton", l_main);
        // The audio button's sprite is a SpriteSkinChanged child, which Look reports on its own
        // "sprite" line.
        p_screen.audioButtonSprite = Make<SpriteSkinChanged>("audioButtonSprite", p_screen.audioButton.transform);
        p_screen.helpButton = Button("helpButton", l_main);

        p_screen.campSelectScreenObjects = Make("campSelectScreenObjects", l_t);
        Transform l_camps = p_screen.campSelectScreenObjects.transform;
        p_screen.backButton = Button("backButton", l_camps);
        p_screen.campSelectLakebottomButton = Button("campSelectLakebottomButton", l_camps);
        p_screen.campSelectSunnySmilesButton = Button("campSelectSunnySmilesButton", l_camps);

        p_screen.overwriteScreenObjects = Make("overwriteScreenObjects", l_t);
        p_screen.noButton = Button("noButton", p_screen.overwriteScreenObjects.transform);
        p_screen.yesButton = Button("yesButton", p_screen.overwriteScreenObjects.transform);

        p_screen.plateMenu = Make("plateMenu", l_t);
        p_screen.logoGame = Make("logoGame", l_t);
        // Many gives logosDread0, logosDread1, blinkEyes0 and blinkEyes1; blinkSpriteEyes holds a
        // single animation.
        p_screen.logosDread = Many("logosDread", l_t, 2);
        p_screen.blinkEyes = Many("blinkEyes", l_t, 2);
        p_screen.blinkSpriteEyes = new[] { Make<UISpriteAnimation>("blinkSpriteEyes0", l_t) };
        p_screen.defaultCharacters = Characters("defaultCharacters", l_t);
        p_screen.dotdCharacters = Characters("dotdCharacters", l_t);
    }

    static TweenPosition[] Characters(string p_name, Transform p_parent)
    {
        TweenPosition[] l_characters = new TweenPosition[2];
        for (int i = 0; i < l_characters.Length; i++)
        {
            // Each tween is disabled and its object made inactive, so neither moves nor shows at
            // start.
            l_characters[i] = Tween(p_name + i, p_parent);
            l_characters[i].gameObject.SetActive(false);
        }
        return l_characters;
    }

    static void BuildNewEnemyPanel(NewEnemyScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        p_screen.nameLabel = Label("nameLabel", l_t);
        p_screen.descriptionLabel = Label("descriptionLabel", l_t);
        p_screen.spriteContainer = Make("spriteContainer", l_t).transform;
        p_screen.labelThatSaysTap = Label("labelThatSaysTap", l_t, "TAP TO CONTINUE");
    }

    static void BuildPausePanel(PauseScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        p_screen.pauseScreenObjects = Make<UIWidget>("pauseScreenObjects", l_t).gameObject;
        Transform l_pause = p_screen.pauseScreenObjects.transform;
        p_screen.levelLabel = Label("levelLabel", l_pause);
        p_screen.tipLabel = Label("tipLabel", l_pause);
        p_screen.resumeButton = Button("resumeButton", l_pause);
        p_screen.helpButton = Button("helpButton", l_pause);
        p_screen.homeButton = Button("homeButton", l_pause);
        // The confirmation group with its yes and no buttons is a sibling of pauseScreenObjects,
        // not inside it.
        p_screen.areYouSureScreenObjects = Make("areYouSureScreenObjects", l_t);
        p_screen.noButton = Button("noButton", p_screen.areYouSureScreenObjects.transform);
        p_screen.yesButton = Button("yesButton", p_screen.areYouSureScreenObjects.transform);
    }

    static void BuildStorePanel(GameManager p_gm, WeaponManager p_wm, StoreScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        p_screen.doneButton = Button("doneButton", l_t);
        p_screen.storeButton = Button("storeButton", l_t);
        p_screen.scrollView = ScrollView("storeWeaponsPanel", "storeWeaponsGrid", l_t, out p_gm.storeWeaponsPanelPanel, out p_screen.pageGrid, out p_screen.centerOnChild);
        p_gm.storeWeaponsPanel = p_screen.scrollView;
        p_gm.storeWeaponsGridGrid = p_screen.pageGrid;
        p_gm.storeWeaponsGrid = p_screen.pageGrid.gameObject;

        // Six slots (the partner last), three to a page.
        p_screen._pages = Array.ConvertAll(Many("page", p_screen.pageGrid.transform, 2), o => o.transform);
        p_wm.storeWeaponSlots = new StoreWeaponSlot[6];
        for (int i = 0; i < 6; i++)
        {
            // i / 3 puts slots 0 to 2 on page0 and slots 3 to 5 on page1; slot 5 is the partner's.
            p_wm.storeWeaponSlots[i] = StoreWeaponSlot("storeWeaponSlot" + i, p_screen._pages[i / 3]);
        }

        p_gm.storePageDotsContainer = Make("storePageDotsContainer", l_t);
        p_gm.storePageDotsGridGrid = Make<UIGrid>("storePageDotsGrid", p_gm.storePageDotsContainer.transform);
        p_gm.storePageDotsGrid = p_gm.storePageDotsGridGrid.gameObject;
        // Two dots, one per store page.
        p_screen._pageDots = PageDots(p_gm.storePageDotsGrid.transform, 2);
    }

    static StoreWeaponSlot StoreWeaponSlot(string p_name, Transform p_parent)
    {
        StoreWeaponSlot l_slot = Button(p_name, p_parent).AddComponent<StoreWeaponSlot>();
        Transform l_t = l_slot.transform;
        // The UIButton is the one Button already added, so the slot's button field and the
        // collider share an object.
        l_slot.button = l_slot.GetComponent<UIButton>();
        l_slot.icon = Make<UISprite>("icon", l_t);
        l_slot.nameLabel = Label("nameLabel", l_t);
        l_slot.levelLabel = Label("levelLabel", l_t);
        l_slot.descriptionLabel = Label("descriptionLabel", l_t);
        l_slot.priceLabel = Label("priceLabel", l_t);
        return l_slot;
    }

    static void BuildCoinStorePanel(CoinStoreScreenController p_screen)
    {
        Transform l_t = p_screen.transform;
        p_screen.backButton = Button("backButton", l_t);
        // Five coin slots, coinSlot0 to coinSlot4, placed directly on the screen with no scroll
        // view.
        p_screen.coinSlots = new StoreCoinSlot[5];
        for (int i = 0; i < 5; i++)
        {
            StoreCoinSlot l_slot = Button("coinSlot" + i, l_t).AddComponent<StoreCoinSlot>();
            l_slot.button = l_slot.GetComponent<UIButton>();
            l_slot.amountLabel = Label("amountLabel", l_slot.transform);
            l_slot.priceLabel = Label("priceLabel", l_slot.transform);
            p_screen.coinSlots[i] = l_slot;
        }
    }
    #endregion
}
