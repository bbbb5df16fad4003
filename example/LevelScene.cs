/*
 * Builds a level scene in code. It makes placeholder ground and cover, spawn and patrol points,
 * and prefabs kept under Host.Prefabs (two bullets, the enemy and two crates). It then adds the
 * music, the pool, the controller with its widgets, and the player with one weapon object for each
 * entry of Guns. The helpers Box, Point, Button and Slider create and place objects through
 * Host.Obj. Clips and Set fill public fields by reflection, matching on field names. Guns,
 * Capacity and ReloadEvents are parallel arrays read with the same index. Singletons and the pool
 * are created only when their Instance is null.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The level scene, shared by DustWall, IceWall, DustCastle and HunterWall: only the objects the
/// level scripts look up (tags, names, fields, GetComponent) or read, wired as the scene wires them.
/// Art is a blank placeholder. Objects whose Awake or OnEnable reads the wiring are built inactive
/// and woken last, in the order the scripts need.
/// </summary>
public static class LevelScene
{
    /// <summary>
    /// False in tests: XM_GameControl's component is added disabled, so its Awake wires the level
    /// while OnEnable and Start (where the package-name check stands) never run.
    /// </summary>
    public static bool GameControlEnabled = true;

    /// <summary>
    /// The position in this array sets each weapon's ID (index + 1), its object-name prefix, and
    /// which Capacity and ReloadEvents entry it uses. All three arrays must keep 11 entries in the
    /// same order.
    /// </summary>
    static readonly string[] Guns = { "Deagle", "AK47", "M4A1", "MAC10", "P90", "AUG", "MP5", "M3", "SG552", "AWP", "Grenade" };
    /// <summary>
    /// Capacity[i] becomes the unit bank capacity of Guns[i]. For example, AK47 at index 1 gets 30,
    /// and M3 at index 7 gets 7.
    /// </summary>
    static readonly int[] Capacity = { 12, 30, 30, 30, 50, 30, 30, 7, 50, 10, 1 };

    /// <summary> The events of each gun's reload clip in their order: its XM_WeaponSound sounds; the AWP's also leaves the zoom and comes back. </summary>
    static readonly string[][] ReloadEvents =
    {
        new[] { "Play_Deagle_clipout", "Play_Deagel_clipin" },
        new[] { "Play_AK47_clipout", "Play_AK47_clipin", "Play_AK47_boltpull" },
        new[] { "Play_M4A1_clipout", "Play_M4A1_clipin", "Play_M4A1_boltpull" },
        new[] { "Play_MAC10_clipout", "Play_MAC10_clipin", "Play_MAC10_boltpull" },
        new[] { "Play_P90_cliprelease", "Play_P90_clipout", "Play_P90_clipin", "Play_P90_boltpull" },
        new[] { "Play_AUG_clipout", "Play_AUG_clipin", "Play_AUG_clipforearm", "Play_AUG_boltpull", "Play_AUG_boltslap" },
        new[] { "Play_MP5_clipout", "Play_MP5_clipin", "Play_MP5_slideback" },
        new[] { "Play_M3_insertshell", "Play_M3_pump" },
        new[] { "Play_SG552_clipout", "Play_SG552_clipin", "Play_SG552_boltpull" },
        new[] { "CanNotZoom", "Play_AWP_clipout", "Play_AWP_clipin", "AfterReloadEnterZoomView" },
        new string[0],
    };

    /// <summary>
    /// The map string only names the ground object. Nothing else in Build branches on it.
    /// </summary>
    public static void Build(string map)
    {
        // Singletons kept across scenes: made here only when no earlier scene made them.
        if (XM_SoundManager.Instance == null) Host.Obj("XM_SoundManager", null, "XM_SoundManager").AddComponent<XM_SoundManager>();
        if (GG.Instance == null) Host.Obj("GG", null, "GG").AddComponent<GG>();

        // Placeholder art: the ground (with its shader switch), a low wall and the cover nodes behind it.
        GameObject ground = Box(map, null, new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200));
        // The ground gets two material slots, both on Mobile/Diffuse, before XM_ModifyShader is
        // added to the same object.
        ground.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Mobile/Diffuse")), new Material(Shader.Find("Mobile/Diffuse")) };
        ground.AddComponent<XM_ModifyShader>();
        Box("CoverWall", null, new Vector3(0, 0.5f, 15), new Vector3(4, 1, 0.5f));
        Transform covers = Host.Obj("CoverNodes").transform;
        // The two nodes land at (0, 0.3, 15.6) and (8, 0.3, 15.6), just past the wall's back face
        // at z 15.25. A layerMask of 1 holds only the Default layer bit.
        for (int i = 0; i < 2; i++) Point("CoverNode" + (i + 1), covers, new Vector3(8 * i, 0.3f, 15.6f)).AddComponent<CoverNodeScript>().layerMask = 1;

        // Bullet impacts: the effect prefab and the surface manager that lists it for the bullets' impact event.
        vp_ImpactEvent impact = ScriptableObject.CreateInstance<vp_ImpactEvent>();
        // The template sits under the inactive Prefabs holder, so its XM_SurfaceFXDestroy never
        // runs on the template itself.
        GameObject fx = Host.Obj("BulletImpact", Host.Prefabs);
        fx.AddComponent<XM_SurfaceFXDestroy>();
        vp_SurfaceManager surfaces = Host.Obj("SurfaceManager").AddComponent<vp_SurfaceManager>();
        // This same vp_ImpactEvent instance is passed to both Bullet calls below, which ties their
        // hits to this effect entry.
        surfaces.Effects.Add(new vp_SurfaceManager.ImpactEffect { ImpactEvent = impact, Prefab = fx });

        // Where the player is born, the enemies spawn (along their patrol path) and the crates stand.
        Transform born = Host.Obj("PlayerBornPos", null, "PlayerBornPosRoot").transform;
        // BornPos0 sits at the root's origin and BornPos1 at (4, 0, 0). The root carries the
        // PlayerBornPosRoot tag.
        for (int i = 0; i < 2; i++) Point("BornPos" + i, born, new Vector3(4 * i, 0, 0));
        GameObject path = Host.Obj("EnemyPath");
        XM_DrawNodeLine nodes = path.AddComponent<XM_DrawNodeLine>();
        nodes.lay = 1;
        nodes.patrolNodes = new Transform[3];
        // The patrol nodes are at x = -10, 0 and 10 on the line z 25, raised 0.1 above the ground.
        for (int i = 0; i < 3; i++) nodes.patrolNodes[i] = Point("PatrolNode" + i, path.transform, new Vector3(10 * i - 10, 0.1f, 25)).transform;
        // x = 4i - 22 spreads the 12 points from -22 to 22 in steps of 4 at z 30. The 180° turn
        // about y faces them toward -z, toward the wall and the born points.
        for (int i = 0; i < 12; i++) Point("EnemyRespawnPoint" + i, path.transform, new Vector3(4 * i - 22, 0, 30), "EnemyRespawnPoint").transform.rotation = Quaternion.Euler(0, 180, 0);
        // The crates stand at x = -5, 0 and 5 on z 10, without a parent, so their positions are in
        // world space.
        for (int i = 0; i < 3; i++) Point("CrateRespawnPoint" + i, null, new Vector3(5 * i - 5, 0, 10), "CrateRespawnPoint");

        // Prefabs: bullets, the enemy and the crates.
        GameObject playerBullet = Bullet("PlayerBullet", 50, impact);
        // The player's bullet carries damage 50 and the enemy's carries 10.
        GameObject enemy = Enemy(Bullet("EnemyBullet", 10, impact));
        // Only Crate_Bullet gets a BulletSprite child; Crate_Null leaves that field unset.
        GameObject crate = Crate("Crate_Bullet", true), emptyCrate = Crate("Crate_Null", false);

        // Level music.
        GameObject music = Host.Obj("LevelBGSound");
        XM_LevelBGSound bg = music.AddComponent<XM_LevelBGSound>();
        bg.BGMusicAudioSource = music.AddComponent<AudioSource>();
        // Three blank 3-second clips fill the level's music list.
        bg.LevelBGSounds = new[] { Host.Clip("LevelBG1", 3), Host.Clip("LevelBG2", 3), Host.Clip("LevelBG3", 3) };

        // The pool, with the enemies preloaded; kept across scenes by the first one.
        if (XM_PoolManager.Instance == null)
        {
            XM_PoolManager pool = Host.Obj("XM_PoolManager").AddComponent<XM_PoolManager>();
            // Twelve enemies are preloaded, one per respawn point. When a pool survives from an
            // earlier scene, this block is skipped and this level's enemy prefab is not added to
            // it.
            pool.PreloadPrefabs.Add(new XM_PoolManager.XM_PreloadPrefab { Prefab = enemy, Amount = 12 });
        }

        // The controller, woken last (its Awake looks up everything else).
        GameObject control = Host.Obj("XM_GameControl", null, null, false);
        XM_GameControl gc = control.AddComponent<XM_GameControl>();
        gc.enabled = GameControlEnabled;
        Clips(gc);
        gc.enemyPrefab = enemy;
        gc.Crate_Bullet = crate;
        gc.Crate_Null = emptyCrate;

        // The widgets: UI far below the world, so its colliders block no shot.
        Transform ui = Host.Obj("UI Root").transform;
        ui.position = new Vector3(0, -1000, 0);
        Transform main = (gc.MainPanel = Host.Obj("MainPanel", ui)).transform;
        gc.PausePanel = Host.Obj("PausePanel", ui);
        gc.PassLevelPanel = Host.Obj("PassLevelPanel", ui, null, false);
        gc.GameOverPanel = Host.Obj("GameOverPanel", ui, null, false);
        Transform settings = Host.Obj("SettingPanel", ui).transform;
        // Every public UILabel field of XM_GameControl gets its own label object, named after the
        // field, from this loop. The MoneyCountLabel use just below depends on that.
        foreach (FieldInfo f in typeof(XM_GameControl).GetFields())
        {
            if (f.FieldType != typeof(UILabel)) continue;
            // The parent is chosen by substring. Names containing "PassLevel" go to
            // PassLevelPanel, then names containing "GameOver" go to GameOverPanel, and all others
            // go to MainPanel.
            GameObject panel = f.Name.Contains("PassLevel") ? gc.PassLevelPanel : f.Name.Contains("GameOver") ? gc.GameOverPanel : gc.MainPanel;
            // Only ReadyGoLabel starts inactive.
            f.SetValue(gc, Host.Obj(f.Name, panel.transform, null, f.Name != "ReadyGoLabel").AddComponent<UILabel>());
        }
        // The 0.3 s "Button" clip has no events and is added under the name "Button".
        gc.MoneyCountLabel.gameObject.AddComponent<Animation>().AddClip(Host.Anim("Button", 0.3f), "Button");
        gc.MoneyCountLabel.gameObject.AddComponent<PlayGetCoinAni>();
        gc.ControllerOther = Host.Obj("ControllerOther", main);
        // The attack button's object also gets the BoxCollider kept as ShootCollider. The AWP's
        // XM_SniperGun later receives this object as AttackButton.
        gc.ShootCollider = Button("AttackBtn", gc.ControllerOther.transform, control).gameObject.AddComponent<BoxCollider>();
        gc.CrouchBtn = Button("CrouchBtn", gc.ControllerOther.transform, control);
        gc.CrouchBtn.gameObject.AddComponent<UISprite>();
        // All four state sprites are the same, so the crouch button shows "Crouch" in every state.
        gc.CrouchBtn.normalSprite = gc.CrouchBtn.hoverSprite = gc.CrouchBtn.pressedSprite = gc.CrouchBtn.disabledSprite = "Crouch";
        gc.JumpBtn = Button("JumpBtn", gc.ControllerOther.transform, control).gameObject;
        gc.SetBtn = Button("SetBtn", gc.ControllerOther.transform, control).gameObject;
        Button("PauseBtn", gc.ControllerOther.transform, control);
        Button("GuideBtn", gc.ControllerOther.transform, control);
        // The zoom and sniper-attack buttons start inactive. Both are handed to the AWP's
        // XM_SniperGun further down.
        GameObject zoomBtn = Button("ZoomBtn", main, control, false).gameObject;
        gc.ZoomBtnCollider = zoomBtn.AddComponent<BoxCollider>();
        gc.SniperGunAttackButton = Button("SniperAttackBtn", main, control, false).gameObject;
        gc.ZoomPanel = Host.Obj("ZoomPanel", main, null, false);
        gc.ZoomSlider = Slider("ZoomSlider", gc.ZoomPanel.transform, control, "OnChangeZoomView");
        gc.LookSensitivity = Slider("LookSensitivity", settings, control, "OnChangeLookSensitivity");
        gc.SmoothSensitivity = Slider("SmoothSensitivity", settings, control, "OnChangeSmoothSensitivity");
        Button("CloseSettingBtn", settings, control);
        foreach (string b in new[] { "ResumeBtn", "HomeBtn", "ReviewBtn", "ShareBtn" }) Button(b, gc.PausePanel.transform, control);
        Button("NextBtn", gc.PassLevelPanel.transform, control);
        Button("ReplayBtn", gc.GameOverPanel.transform, control);
        gc.LowHealthBG = Host.Obj("LowHealthBG", main, null, false);
        gc.LowHealthBG.AddComponent<UISprite>();
        gc.GuidePanel = Host.Obj("GuidePanel", main, null, false);
        TweenPosition guideTween = gc.GuidePanel.AddComponent<TweenPosition>();
        guideTween.enabled = false;
        // The guide tween is added disabled, with its start 800 units below the panel's position.
        guideTween.from = new Vector3(0, -800, 0);
        gc.GuidePanel.AddComponent<XM_PosTweenUI>();
        gc.PauseTipsLabel = Host.Obj("PauseTipsLabel", gc.GuidePanel.transform, null, false);
        Button("GuideCloseBtn", gc.GuidePanel.transform, control);
        gc.MoveControler = Host.Obj("MovePad", main).AddComponent<vp_NGUITouchController>();
        gc.MoveCollider = gc.MoveControler.gameObject.AddComponent<BoxCollider>();
        gc.LookSensitivityControl = Host.Obj("LookPad", main).AddComponent<vp_UITouchLook>();
        // One tips label is shared by the level's tip animation and XM_PlayerInventory.tipsLabel.
        GameObject tips = Host.Obj("TipsLabel", main, null, false);
        tips.AddComponent<UILabel>();
        Host.TipsAnimation(tips);
        Host.Obj("LoadingLabel", main, null, false).AddComponent<LoadingText>();
        GameObject blood = Host.Obj("BloodSplat", main);
        // The blood splat starts at alpha 0.45 and has XM_ResetUIState beside it.
        blood.AddComponent<UISprite>().alpha = 0.45f;
        blood.AddComponent<XM_ResetUIState>();

        // The player: controller, health, inventory and the weapons under its camera.
        // On a layer of its own, so the enemies' sight lines (Default and Enemy) end at it, not on it.
        GameObject player = Host.Obj("Player", null, "Player", false);
        player.layer = 30;
        CharacterController body = gc.PlayerCharacterController = player.AddComponent<CharacterController>();
        // With center 0.9 and height 1.8, the capsule's bottom is at 0.9 - 1.8 / 2 = 0. The player
        // therefore stands on its own position.
        body.center = new Vector3(0, 0.9f, 0);
        body.height = 1.8f;
        body.radius = 0.4f;
        player.AddComponent<vp_FPPlayerEventHandler>();
        player.AddComponent<vp_FPPlayerDamageHandler>();
        player.AddComponent<vp_WeaponHandler>();
        player.AddComponent<vp_PlayerInventory>();
        gc.PlayerTouchSmooth = player.AddComponent<vp_FPInputMobile>();
        player.AddComponent<PlayerBornPos>();
        XM_PlayerInventory inventory = player.AddComponent<XM_PlayerInventory>();
        inventory.tipsLabel = tips.GetComponent<UILabel>();
        Clips(inventory);
        // The camera sits at eye height 1.6 and is tagged MainCamera. WeaponCamera is its child.
        GameObject eye = Host.Obj("FPSCamera", player.transform, "MainCamera");
        eye.transform.localPosition = new Vector3(0, 1.6f, 0);
        eye.AddComponent<Camera>();
        Host.Obj("WeaponCamera", eye.transform, "WeaponCamera").AddComponent<Camera>();
        Transform models = Host.Obj("WeaponModels", main).transform;
        // Each gun gets one empty model object on MainPanel. Every weapon's XM_WeaponDisplay later
        // gets these by name.
        foreach (string gun in Guns) Host.Obj(gun, models);
        for (int i = 0; i < Guns.Length; i++)
        {
            string gun = Guns[i];
            vp_UnitType unit = ScriptableObject.CreateInstance<vp_UnitType>();
            unit.name = gun + "_Bullet";
            vp_UnitBankType bank = ScriptableObject.CreateInstance<vp_UnitBankType>();
            bank.name = gun;
            bank.Unit = unit;
            bank.Capacity = Capacity[i];
            // Set skips names with no matching field, so a gun without the fields gun or
            // gun_Bullet on XM_PlayerInventory is simply not stored.
            Set(inventory, gun, bank);
            Set(inventory, gun + "_Bullet", unit);
            // Objects are named from index + 1, such as "1Deagle" or "10AWP". Only the Deagle (i
            // == 0) starts active.
            GameObject w = Host.Obj((i + 1) + gun, eye.transform, null, i == 0);
            w.transform.localPosition = new Vector3(0, 0, 0.6f);
            vp_ItemIdentifier id = w.AddComponent<vp_ItemIdentifier>();
            id.Type = bank;
            id.ID = i + 1;
            vp_FPWeapon weapon = w.AddComponent<vp_FPWeapon>();
            // Only M4A1 and AWP get a deploy event. A single event goes at time 0.
            weapon.AnimationWield = Host.Anim(gun + "_draw", 0.5f, gun == "M4A1" || gun == "AWP" ? new[] { "Play_" + gun + "_deploy" } : new string[0]);
            Set(inventory, gun + "_Weapon", weapon);
            vp_FPWeaponShooter shooter = w.AddComponent<vp_FPWeaponShooter>();
            shooter.ProjectilePrefab = playerBullet;
            // The AWP's two shoot events land at 0 and 0.2, the clip's start and end.
            shooter.AnimationFire = Host.Anim(gun + "_shoot", 0.2f, gun == "AWP" ? new[] { "OnShootQuitZoomView", "AfterShootEnterZoomView" } : new string[0]);
            shooter.SoundFire = Host.Clip(gun + "_fire", 0.5f);
            // The length is 2 + i / 10: the Deagle gets 2.0 s and the AWP (i = 9) gets 2.9 s. The
            // AWP's four events fall at 0, 0.967, 1.933 and 2.9. The Grenade's empty list adds
            // none.
            w.AddComponent<vp_FPWeaponReloader>().AnimationReload = Host.Anim(gun + "_reload", 2 + i / 10f, ReloadEvents[i]);
            w.AddComponent<AudioSource>();
            Animation animation = w.AddComponent<Animation>();
            w.AddComponent<XM_SetReloadTime>();
            Clips(w.AddComponent<XM_WeaponSound>());
            XM_WeaponDisplay display = w.AddComponent<XM_WeaponDisplay>();
            // Iterating the Transform visits each child of WeaponModels. Names with no field on
            // XM_WeaponDisplay are skipped.
            foreach (Transform model in models) Set(display, model.name, model.gameObject);
            if (gun == "M4A1")
            {
                XM_M4A1Set m4a1 = w.AddComponent<XM_M4A1Set>();
                // Clips must run first. It gives the AnimationClip fields the clip objects that
                // Host.Events then adds events to.
                Clips(m4a1);
                Host.Events(m4a1.reload, ReloadEvents[i]);
                Host.Events(m4a1.reload_unsil, ReloadEvents[i]);
                Host.Events(m4a1.draw, "Play_M4A1_deploy");
                Host.Events(m4a1.draw_unsil, "Play_M4A1_deploy");
                animation.AddClip(Host.Anim("add_silencer", 1, "Play_M4A1_silencer_on"), "add_silencer");
                animation.AddClip(Host.Anim("detach_silencer", 1, "Play_M4A1_silencer_off"), "detach_silencer");
                // The silencer button starts inactive, and its receiver is the weapon object
                // itself rather than the controller.
                m4a1.M4A1SliBtn = Button("M4A1SliBtn", main, w, false).gameObject;
                m4a1.my_VP_FPWeapon = weapon;
                m4a1.my_VP_FPWeaponShoot = shooter;
                m4a1.my_VP_FPWeaponReloader = w.GetComponent<vp_FPWeaponReloader>();
            }
            if (gun == "AWP")
            {
                XM_SniperGun sniper = w.AddComponent<XM_SniperGun>();
                sniper.ZoomButton = zoomBtn;
                sniper.SniperGunAttackButton = gc.SniperGunAttackButton;
                sniper.AttackButton = gc.ShootCollider.gameObject;
                sniper.myXM_GameControl = gc;
                w.AddComponent<XM_SniperGunSet>();
            }
            // The weapon's Animation holds every clip its scripts play.
            foreach (MonoBehaviour script in w.GetComponents<MonoBehaviour>())
            {
                foreach (FieldInfo f in script.GetType().GetFields())
                {
                    // GetFields without flags sees only public instance fields. Each clip is added
                    // under its own name, next to the two silencer clips added above.
                    if (f.GetValue(script) is AnimationClip clip) animation.AddClip(clip, clip.name);
                }
            }
        }

        // The player is activated before the controller, so the player's components have run Awake
        // by the time XM_GameControl's Awake runs.
        player.SetActive(true);
        control.SetActive(true);
    }

    /// <summary> The enemy prefab: AI with its agent and animator, health, shooter, head, health bar and three looks. </summary>
    static GameObject Enemy(GameObject bullet)
    {
        GameObject enemy = Box("Enemy", Host.Prefabs, Vector3.zero, new Vector3(0.6f, 1.5f, 0.6f));
        // Layer 15 is shared with the head below. The 1.5-tall collider is centered at 0.75, so
        // its bottom rests at the origin.
        enemy.layer = 15;
        enemy.GetComponent<BoxCollider>().center = new Vector3(0, 0.75f, 0);
        XM_DamageHandler health = enemy.AddComponent<XM_DamageHandler>();
        Clips(health);
        health.MinDestroyDelay = 2;
        health.MaxDestroyDelay = 5;
        Animator animator = enemy.AddComponent<Animator>();
        // Each shoot clip is 0.1 s with a single Fire event at time 0.
        animator.SetClip("isStandShoot", Host.Anim("StandShoot", 0.1f, "Fire"));
        animator.SetClip("isCrouchShoot", Host.Anim("CrouchShoot", 0.1f, "Fire"));
        AI ai = enemy.AddComponent<AI>();
        XM_AIShooter shooter = enemy.AddComponent<XM_AIShooter>();
        shooter.ProjectilePrefab = bullet;
        ai.m_EyeTransform = Point("Eye", enemy.transform, new Vector3(0, 1.6f, 0)).transform;
        GameObject muzzle = Point("Muzzle", enemy.transform, new Vector3(0.2f, 1.4f, 0.6f));
        muzzle.AddComponent<MeshRenderer>();
        shooter.MuzzleFlash = muzzle.AddComponent<XM_MuzzleFlash>();
        // One muzzle transform serves as both ai.myFireTransform and the shooter's spawn point.
        ai.myFireTransform = shooter.ProjectileSpawnPoint = muzzle.transform;
        ai.EnemyMiniMap = Host.Obj("MiniMap", enemy.transform);
        // The head box spans 1.5 to 1.9 above the origin. It sits on top of the body collider,
        // which ends at 1.5.
        GameObject head = Box("Head", enemy.transform, new Vector3(0, 1.7f, 0), new Vector3(0.4f, 0.4f, 0.4f));
        head.tag = "Head";
        head.layer = 15;
        // The head holds XM_DamageTransfer with TargetObject set to the enemy root.
        head.AddComponent<XM_DamageTransfer>().TargetObject = enemy;
        // The HealthBar object carries the EnemyHealth tag. Its slider child starts inactive.
        Host.Obj("EnemyHealth", Host.Obj("HealthBar", enemy.transform, "EnemyHealth").transform, null, false).AddComponent<UISlider>();
        XM_RadomEnemy looks = enemy.AddComponent<XM_RadomEnemy>();
        looks.guerilla = Look("guerilla", enemy);
        looks.arctic = Look("arctic", enemy);
        looks.terror = Look("terror", enemy);
        return enemy;
    }

    static GameObject Look(string name, GameObject enemy)
    {
        GameObject look = Host.Obj(name, enemy.transform);
        look.AddComponent<SkinnedMeshRenderer>().material = new Material(Shader.Find("Mobile/Diffuse"));
        // Each look gets two 1x1 textures as its texture choices.
        look.AddComponent<XM_RadomMaterials>().radomTextures = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
        return look;
    }

    static GameObject Bullet(string name, float damage, vp_ImpactEvent impact)
    {
        XM_Bullet bullet = Host.Obj(name, Host.Prefabs).AddComponent<XM_Bullet>();
        bullet.damage = damage;
        bullet.ImpactEvent = impact;
        return bullet.gameObject;
    }

    /// <summary> A bullet crate: it takes damage and comes back where it stood; one with the bullet sprite gives ammo. </summary>
    static GameObject Crate(string name, bool bullets)
    {
        // The 1x1x1 box is lifted 0.5 so its bottom rests at the crate's origin.
        GameObject crate = Box(name, Host.Prefabs, new Vector3(0, 0.5f, 0), Vector3.one);
        crate.tag = "Crate";
        XM_DamageHandler health = crate.AddComponent<XM_DamageHandler>();
        Clips(health);
        health.MaxHealth = 50;
        // Crates have 50 health. Min and max respawn are both 10, so every respawn waits exactly
        // 10 s.
        health.myDestroyMode = XM_DamageHandler.DestroyMode.NowDestroy;
        XM_Respawner respawner = crate.AddComponent<XM_Respawner>();
        respawner.MinRespawnTime = respawner.MaxRespawnTime = 10;
        XM_CrateGetBullet getBullet = crate.AddComponent<XM_CrateGetBullet>();
        getBullet.myXM_DamageHandler = health;
        if (bullets) getBullet.BulletSprite = Host.Obj("BulletSprite", crate.transform, null, false);
        return crate;
    }

    static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size)
    {
        // The position is local to the parent, or world when the parent is null.
        GameObject go = Point(name, parent, position);
        go.AddComponent<BoxCollider>().size = size;
        return go;
    }

    static GameObject Point(string name, Transform parent, Vector3 position, string tag = null)
    {
        GameObject go = Host.Obj(name, parent, tag);
        go.transform.localPosition = position;
        return go;
    }

    static UIButton Button(string name, Transform parent, GameObject receiver, bool active = true)
    {
        UIButton button = Host.Obj(name, parent, null, active).AddComponent<UIButton>();
        // The receiver is usually the controller object; the M4A1 silencer button passes its
        // weapon instead.
        button.eventReceiver = receiver;
        return button;
    }

    static UISlider Slider(string name, Transform parent, GameObject receiver, string function)
    {
        UISlider slider = Host.Obj(name, parent).AddComponent<UISlider>();
        slider.eventReceiver = receiver;
        slider.functionName = function;
        return slider;
    }

    /// <summary> Every sound slot of a script gets a blank clip named after it (AnimationClip slots too), as the inspector would. </summary>
    static void Clips(Component c)
    {
        // Only public instance fields are filled, each with a blank clip named after the field.
        // Fields of any other type are left alone.
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            // An AudioClip[] field gets a one-element array. An AnimationClip field gets a 1 s
            // clip with no events.
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Host.Clip(f.Name));
            else if (f.FieldType == typeof(AudioClip[])) f.SetValue(c, new[] { Host.Clip(f.Name) });
            else if (f.FieldType == typeof(AnimationClip)) f.SetValue(c, Host.Anim(f.Name, 1));
        }
    }

    static void Set(object target, string field, object value)
    {
        // The null-conditional makes a missing field a silent no-op instead of an exception.
        target.GetType().GetField(field)?.SetValue(target, value);
    }
}
