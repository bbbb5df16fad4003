/*
 * Drives each level scene of the shooter through its game-control component and checks what comes
 * out in labels, saved preferences, sounds, pooled objects, weapons and enemies. Every test first
 * runs the constructor, which keeps the control component from enabling, so the package-name check
 * in Start never runs unless a test enables it. From there a test loads a map through Level,
 * optionally spawns the level through Play (private LoadLevel by reflection), then acts by sending
 * button messages, by damage messages or by firing bullets, and lets time run with Host.Wait. The
 * helpers below read the player and enemies fresh from the scene on every call, so they always see
 * the current scene. Theory rows pin the tier tables and edge cases the job tests depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The level jobs (L1-L19) and the rules they rest on. Every level starts behind the package-name
/// check: XM_GameControl's component is built disabled (Awake wires it, OnEnable/Start don't run)
/// and the test calls on from there, by reflection where the next step is private (LoadLevel).
/// </summary>
public class LevelTests : GameTest, IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one and every scene
    /// loaded afterwards gets a disabled control component.
    /// </summary>
    public LevelTests()
    {
        LevelScene.GameControlEnabled = false;
    }

    /// <summary>
    /// Restores the flag so later users of LevelScene see the default again; the plain Dispose()
    /// call below cannot reach this explicit interface method, so it resolves to an inherited
    /// Dispose rather than recursing.
    /// </summary>
    void IDisposable.Dispose()
    {
        LevelScene.GameControlEnabled = true;
        Dispose();
    }

    /// <summary> The map's scene, built and woken, with the level number Start would take. </summary>
    static XM_GameControl Level(string map = "DustWall", int level = 1)
    {
        // Enum.Parse throws for a map name that is not a MyMap member, so a misspelt row fails
        // here before any scene loads.
        XM_Data.CurrentSelectedMap = Enum.Parse<XM_Data.MyMap>(map);
        Load(map);
        // The level count is written after the load because the freshly built component owns the
        // field; setting it earlier would land on the previous scene's instance.
        XM_GameControl.Instance.CurrentLevelCount = level;
        return XM_GameControl.Instance;
    }

    /// <summary> The level loaded as Start loads it past the check: enemies, counts and timer. </summary>
    static XM_GameControl Play(string map = "DustWall", int level = 1)
    {
        XM_GameControl gc = Level(map, level);
        // Without this call the scene has no spawned enemies, counts or running timer, which is
        // why tests that only need the UI use Level instead.
        Call(gc, "LoadLevel");
        return gc;
    }

    /// <summary>
    /// GameObject.Find and the default GetComponentsInChildren see only active objects, so dead
    /// enemies already sent back to the pool drop out of later calls; a scene without an active
    /// EnemyPath throws a NullReferenceException.
    /// </summary>
    static List<AI> Enemies() => GameObject.Find("EnemyPath").GetComponentsInChildren<AI>().ToList();
    static GameObject Player => GameObject.FindWithTag("Player");
    static vp_FPPlayerEventHandler Events => Player.GetComponent<vp_FPPlayerEventHandler>();
    static bool Active(string name) => GameObject.Find(name) != null;

    /// <summary> Whether the sound manager made a sound of that clip (clips are named after their slot). </summary>
    static bool Played(string clip) => XM_SoundManager.Instance.GetComponentsInChildren<AudioSource>().Any(s => s.clip.name == clip);

    /// <summary>
    /// Reaches private fields such as LeftSecondTime; a misspelt name makes GetField return null
    /// and the SetValue call throws.
    /// </summary>
    static void SetField(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    /// <summary> Draws a weapon as the weapon switch does: the others put away first. </summary>
    static void Wield(string weapon)
    {
        // Only weapons that are active are found and hidden, which is enough because at most the
        // current weapon is shown; the named one is then shown on its own.
        foreach (vp_Weapon w in Player.GetComponentsInChildren<vp_Weapon>()) w.gameObject.SetActive(false);
        Host.Find(weapon).SetActive(true);
    }

    /// <summary> Rounds loaded in the gun and its spare rounds. </summary>
    static (int, int) Ammo(string gun, int id)
    {
        XM_PlayerInventory xm = Player.GetComponent<XM_PlayerInventory>();
        vp_PlayerInventory inventory = Player.GetComponent<vp_PlayerInventory>();
        // The unit type is read from a public field named after the gun plus "_Bullet", e.g. "AWP"
        // reads AWP_Bullet; the weapon object is looked up by id and gun name, e.g. 10 and "AWP"
        // give "10AWP".
        vp_UnitType unit = (vp_UnitType)typeof(XM_PlayerInventory).GetField(gun + "_Bullet").GetValue(xm);
        // The pair is (rounds in the weapon, spare rounds in the inventory), the order every Ammo
        // assertion below relies on.
        return (inventory.GetAmmoInWeapon(Host.Find(id + gun).GetComponent<vp_Weapon>()), inventory.GetItemCount(unit));
    }

    static GameObject Shoot(Vector3 from, Vector3 at, XM_Bullet.HitScanType type = XM_Bullet.HitScanType.Raycast)
    {
        // The bullet faces from its spawn point towards the target, so a raycast type travels
        // along the line from from to at.
        GameObject bullet = XM_Utility.Instantiate(Host.Find("PlayerBullet"), from, Quaternion.LookRotation(at - from), null);
        bullet.GetComponent<XM_Bullet>().myHitScanType = type;
        // The type is set before FireNow so the shot uses the requested hit-scan type rather than
        // the prefab's default.
        bullet.SendMessage("FireNow");
        return bullet;
    }

    // ---- one test a job ----

    [Fact]
    public void L1_LevelStartShowsTheGuideThenReadyGo_LoadLevelSpawnsAndStartsTheTimer_TheCheckSendsHome()
    {
        // IceWall starts with the guide unseen, so the first Start shows the guide panel and
        // stores the preference that it was shown.
        XM_GameControl gc = Level("IceWall");
        Call(gc, "Start");
        Assert.True(gc.GuidePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("has_ShowGuidePanel_b"));
        // The check against the package name fails in this host and logs its error; with the
        // component disabled the failure does not act yet.
        Assert.Contains("ERROR: bundleIdentifier is error : ", Debug.Logged);
        // Ready-go appears between 3.9 s and 4.1 s after Start, which the two waits bracket.
        Host.Wait(3.9f);
        Assert.False(gc.ReadyGoLabel.gameObject.activeSelf);
        Host.Wait(0.2f);
        Assert.True(gc.ReadyGoLabel.gameObject.activeSelf);
        // Reloading with the preference now 1 skips the guide and shows ready-go at once.
        gc = Level("IceWall");
        Call(gc, "Start");
        Assert.True(gc.ReadyGoLabel.gameObject.activeSelf && !gc.GuidePanel.activeSelf);

        Call(gc, "LoadLevel");
        List<AI> enemies = Enemies();
        // Level 1 of IceWall spawns 3 enemies, each at a different respawn point, and the timer
        // starts at three minutes shown as "3:00".
        Assert.Equal(3, enemies.Count);
        Assert.Equal(3, enemies.Select(e => e.transform.position).Distinct().Count());
        Assert.Equal("3", gc.EnemyLeftCountLabel.text);
        Assert.Equal("3:00", gc.TimeCountLabel.text);

        // Enabling the component lets the check act: the application quits and the Home scene is
        // loaded.
        gc.enabled = true;
        Host.Wait(0.1f);
        Assert.True(Application.HasQuit);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void L2_CountdownTicksAndWarnsOfLowHealthAndLowTime()
    {
        XM_GameControl gc = Play();
        // One tick after 1.05 s takes 180 s to 179 s, shown as "2:59".
        Host.Wait(1.05f);
        Assert.Equal("2:59", gc.TimeCountLabel.text);
        // Setting 11 seconds left and one tick later gives 10, shown as "0:10"; at 10 the run-out
        // warning plays but the per-second low-time sound does not start until 9.
        SetField(gc, "LeftSecondTime", 11);
        gc.isLowHealth_b = true;
        Host.Wait(1f);
        Assert.Equal("0:10", gc.TimeCountLabel.text);
        Assert.True(Played("timeIsRunOutSound") && Played("lowHealthSound") && gc.LowHealthBG.activeSelf);
        Assert.False(Played("lowTimeSound"));
        Host.Wait(1f);
        Assert.Equal("0:09", gc.TimeCountLabel.text);
        Assert.True(Played("lowTimeSound"));
        // 66 seconds, one tick later 65, formats as "1:05", so minutes and seconds are split from
        // the same counter.
        SetField(gc, "LeftSecondTime", 66);
        Host.Wait(1.1f);
        Assert.Equal("1:05", gc.TimeCountLabel.text);
    }

    [Fact]
    public void L3_EnemyWakesPatrolsSpotsShootsFlinchesAndDies()
    {
        XM_GameControl gc = Play("DustCastle");
        // The first enemy walks its patrol route; after 1 s it is patrolling and 0.5 s later it is
        // nearer its second patrol node.
        AI ai = Enemies()[0];
        Vector3 node = ai.patrolNodes[1].position;
        Host.Wait(1f);
        Assert.Equal(AI.CurrentActionState.Patrol, ai.myCurrentActionState);
        float far = Vector3.Distance(ai.transform.position, node);
        Host.Wait(0.5f);
        Assert.True(Vector3.Distance(ai.transform.position, node) < far);

        // Six units straight in front of the enemy puts the player inside its view, so it must
        // spot him and switch to shooting.
        Player.transform.position = ai.transform.position + ai.transform.forward * 6;
        Host.Wait(1f);
        Assert.True(ai.hasFindPlayer_b && ai.eyePointSeePlayer_b);
        Assert.Equal(AI.CurrentActionState.Shoot, ai.myCurrentActionState);
        Host.Wait(4.5f);
        Assert.True(Private<int>(ai, "UsedBulletNum") > 0);

        // A 20-point hit flinches the enemy and shows its health bar, whose slider holds health
        // out of 100, e.g. 80 health gives 0.8.
        ai.SendMessage("Damage", 20f);
        Animator animator = ai.GetComponent<Animator>();
        Assert.Contains("StandDamaged", animator.Triggers);
        GameObject bar = Private<GameObject>(ai, "EnemyHealth");
        Assert.True(bar.activeSelf);
        Assert.Equal(ai.GetComponent<XM_DamageHandler>().CurrentHealth / 100f, bar.GetComponent<UISlider>().value);
        // A lethal hit moves the enemy to its die state, turns off its NavMeshAgent and lowers the
        // remaining count from 3 to 2.
        ai.SendMessage("Damage", 1000f);
        Assert.True(ai.isDie_b && animator.GetBool("StandDie"));
        Assert.Equal(AI.CurrentActionState.Die, ai.myCurrentActionState);
        Assert.False(ai.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Assert.Equal("2", gc.EnemyLeftCountLabel.text);
    }

    [Fact]
    public void L4_TheEnemysShootStateFiresItsBulletFromTheMuzzleWithinTheSpreadAndFlashes_ABlockedMuzzleCannot()
    {
        Play("DustCastle");
        AI ai = Enemies()[0];
        // With the other enemies hidden, any bullet found below can only come from this one.
        foreach (AI other in Enemies().Skip(1)) other.gameObject.SetActive(false);
        XM_AIShooter shooter = ai.GetComponent<XM_AIShooter>();
        MeshRenderer flash = shooter.ProjectileSpawnPoint.GetComponent<MeshRenderer>();
        vp_FPPlayerDamageHandler health = Player.GetComponent<vp_FPPlayerDamageHandler>();
        Player.transform.position = ai.transform.position + ai.transform.forward * 3;
        XM_Bullet bullet = null;
        // Polls one frame of 1/30 s at a time for up to 900 frames, about 30 s, until the enemy's
        // first bullet exists.
        for (int frame = 0; frame < 900 && bullet == null; frame++)
        {
            Host.Wait(1 / 30f);
            bullet = Object.FindObjectsOfType<XM_Bullet>().FirstOrDefault();
        }
        Assert.Equal(AI.CurrentActionState.Shoot, ai.myCurrentActionState);
        // By the frame's end the bullet stands where it hit: off the muzzle's forward by no more than the spread.
        Assert.InRange(Vector3.Angle(shooter.ProjectileSpawnPoint.forward, bullet.transform.position - shooter.ProjectileSpawnPoint.position), 0f, shooter.ProjectileSpread + 0.01f);
        // The muzzle flash renderer is on for the shot and off again within 0.2 s, and the player
        // has taken damage.
        Assert.True(flash.enabled);
        Host.Wait(0.2f);
        Assert.False(flash.enabled);
        Assert.True(health.CurrentHealth < 100);

        // A 0.2-unit box halfway between the enemy and its muzzle lies in the line of fire; over 8
        // s the enemy stays in its shoot state but no bullet exists and the player loses no
        // health.
        GameObject block = new GameObject("Block");
        block.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
        block.transform.position = (ai.transform.position + shooter.ProjectileSpawnPoint.position) / 2;
        float left = health.CurrentHealth;
        Host.Wait(8f);
        Assert.Equal(AI.CurrentActionState.Shoot, ai.myCurrentActionState);
        Assert.Equal(left, health.CurrentHealth);
        Assert.Empty(Object.FindObjectsOfType<XM_Bullet>());
    }

    [Fact]
    public void L5_BulletsOfEveryHitScanTypeHitSpawnTheImpactEffectAndDamage()
    {
        Play("DustCastle");
        List<AI> enemies = Enemies();
        XM_Bullet.HitScanType[] types = Enum.GetValues<XM_Bullet.HitScanType>();
        // Each hit-scan type is fired at a different enemy from 5 units in front of its body, so
        // the enemy list must hold at least as many enemies as there are types.
        for (int i = 0; i < types.Length; i++)
        {
            XM_DamageHandler target = enemies[i].GetComponent<XM_DamageHandler>();
            Vector3 body = target.transform.position + Vector3.up;
            GameObject bullet = Shoot(body + target.transform.forward * 5, body, types[i]);
            Host.Wait(0.1f);
            Assert.True(target.CurrentHealth < 100, types[i].ToString());
            // A bullet that hit is no longer active in the hierarchy within 0.1 s.
            Assert.False(bullet.activeInHierarchy);
        }
        XM_DamageHandler first = enemies[0].GetComponent<XM_DamageHandler>();
        float before = first.CurrentHealth;
        // Damage sent to the Head child also lowers the body's health.
        enemies[0].transform.Find("Head").SendMessage("Damage", 20f);
        Assert.True(first.CurrentHealth < before);
        // The impact effects counted here total three, and 3.1 s later none remain.
        Assert.Equal(3, Object.FindObjectsOfType<XM_SurfaceFXDestroy>().Length);
        Host.Wait(3.1f);
        Assert.Empty(Object.FindObjectsOfType<XM_SurfaceFXDestroy>());
    }

    [Fact]
    public void L6_DamageFlinchesThenKills_TheBodyGoesBackToThePool_GameOverClearsTheRest()
    {
        XM_GameControl gc = Play("DustCastle");
        List<AI> enemies = Enemies();
        XM_DamageHandler health = enemies[0].GetComponent<XM_DamageHandler>();
        // A nominal 20-point hit leaves 76 to 85 health, since damage varies from 15 to 24 as the
        // Damage rule below shows.
        health.Damage(20);
        Assert.InRange(health.CurrentHealth, 76, 85);
        Assert.Contains("StandDamaged", enemies[0].GetComponent<Animator>().Triggers);
        Assert.True(Played("damageSounds"));
        health.Damage(1000);
        Assert.Equal(0, health.CurrentHealth);
        Assert.True(enemies[0].isDie_b && Played("deathSounds") && Played("enemyDown"));
        // A dead enemy's colliders, its own and its children's, are all off so further shots pass
        // through.
        Assert.All(enemies[0].GetComponentsInChildren<Collider>(), c => Assert.False(c.enabled));
        // After a little over 5 s the body is inactive and reparented under the pool manager,
        // ready for reuse.
        Host.Wait(5.1f);
        Assert.False(enemies[0].gameObject.activeSelf);
        Assert.Same(XM_PoolManager.Instance.transform, enemies[0].transform.parent);

        // On the player's death the surviving enemies stay for about 2 s: still active at 1.9 s,
        // all gone by 2.1 s.
        Call(gc, "OnPlayerDie");
        Host.Wait(1.9f);
        Assert.True(enemies[1].gameObject.activeSelf);
        Host.Wait(0.2f);
        Assert.All(enemies, e => Assert.False(e.gameObject.activeSelf));
    }

    [Fact]
    public void L7_KillingEveryEnemyPaysCountsSavesAndPassesTheLevel()
    {
        // With the cap equal to the level played, passing it raises the cap by one, here from 2 to
        // 3.
        XM_Data.DustWall_MaxLevelCount = 2;
        XM_GameControl gc = Play("DustWall", 2);
        // 125 seconds left becomes the time bonus, shown as "2:05" and "125 X 1".
        SetField(gc, "LeftSecondTime", 125);
        // DustWall level 2 holds 5 enemies, so killing them all pays 5 x 100 = 500 coins and score
        // at once.
        foreach (AI ai in Enemies()) ai.SendMessage("Damage", 1000f);
        Assert.Equal(500, PlayerPrefs.GetInt("CoinCount"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore_DustWall"));
        Assert.Equal(5, PlayerPrefs.GetInt("TotalNumberOfKillEnemies"));
        Assert.Equal("500", gc.MoneyCountLabel.text);
        Assert.Equal("0", gc.EnemyLeftCountLabel.text);
        Assert.Equal(3, PlayerPrefs.GetInt("DustWall_MaxLevelCount"));
        Assert.Equal("5", gc.EnemyKillCount_PassLevel.text);
        Assert.Equal("5 X 100", gc.KillRewardsCount_PassLevel.text);
        Assert.Equal("0", gc.EnemyHeadshotCount_PassLevel.text);
        Assert.Equal("2:05", gc.TimeLeftCount_PassLevel.text);
        Assert.Equal("125 X 1", gc.TimeLeftRewardsCount_PassLevel.text);
        // Passing the level turns off the move and shoot touch areas.
        Assert.False(gc.MoveCollider.enabled || gc.ShootCollider.enabled);
        // About a second later the pass panel opens and the time bonus is paid: 500 + 125 = 625
        // coins and score.
        Host.Wait(1.05f);
        Assert.True(gc.PassLevelPanel.activeSelf);
        Assert.Equal(625, PlayerPrefs.GetInt("CoinCount"));
        Assert.Equal("625", gc.MoneyCountLabel.text);
        Assert.Equal(625, PlayerPrefs.GetInt("TotalScore_DustWall"));
    }

    [Fact]
    public void L8_AHeadshotCountsSavesAndPaysOnTopOfTheKill()
    {
        XM_GameControl gc = Play();
        AI ai = Enemies()[0];
        Vector3 head = ai.transform.Find("Head").position;
        // A raycast bullet from 4 units in front of the head kills in one shot and counts as a
        // headshot.
        Shoot(head + ai.transform.forward * 4, head);
        Host.Wait(0.05f);
        Assert.True(ai.isDie_b);
        Assert.Equal(1, gc.EnemyHeadShotCount);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalNumberOfHeadshot"));
        // The kill's 100 plus the headshot's 50 (the rate shown as "X 50" on the game-over panel)
        // gives 150 coins and score.
        Assert.Equal(150, PlayerPrefs.GetInt("CoinCount"));
        Assert.Equal(150, XM_Data.TotalScore_DustWall);
        Assert.True(Played("headShotVoice"));
    }

    [Fact]
    public void L9_PlayerDeathBlocksInputStopsTheTimerShowsGameOverAndSavesTheDeath()
    {
        XM_GameControl gc = Play();
        // One kill out of DustWall level 1's five enemies leaves 4, which the game-over panel
        // reports.
        Enemies()[0].SendMessage("Damage", 1000f);
        Call(gc, "OnPlayerDie");
        Assert.False(gc.MoveCollider.enabled || gc.ShootCollider.enabled);
        Assert.Equal("GAME OVER", gc.GameOverLabel.text);
        Assert.Equal("1", gc.EnemyKillCountLabel_GameOver.text);
        Assert.Equal("1 X 100", gc.KillRewardsCountLabel_GameOver.text);
        Assert.Equal("0 X 50", gc.HeadshotRewardsCountLabel_GameOver.text);
        Assert.Equal("0", gc.EnemyHeadshotCountLabel_GameOver.text);
        Assert.Equal("4", gc.EnemyLeftCountLabel_GameOver.text);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalNumberOfDie"));
        // The panel opens about a second after death and the timer has stayed at "3:00", so death
        // stops the countdown.
        Host.Wait(1.05f);
        Assert.True(gc.GameOverPanel.activeSelf);
        Assert.Equal("3:00", gc.TimeCountLabel.text);
    }

    [Fact]
    public void L10_PauseSavesAmmo_SettingsAndGuidePauseAndResume()
    {
        // Only the scene is loaded, without LoadLevel, since the pause, settings and guide buttons
        // work without spawned enemies.
        XM_GameControl gc = Level();
        Host.Send("PauseBtn", "OnShowPausePanel");
        Assert.Equal(0, Time.timeScale);
        // Pausing freezes time and saves the AK47's rounds: 30 loaded plus 330 spare gives 360.
        Assert.Equal(360, PlayerPrefs.GetInt("has_AK47Bullet_Count"));
        Host.Send("ResumeBtn", "OnHidePausePanel");
        Assert.Equal(1, Time.timeScale);

        Host.Send("SetBtn", "OnClickSetBtn");
        Assert.Equal(0, Time.timeScale);
        // A look sensitivity of 0.537 is stored and applied as 0.53, cut to two decimals rather
        // than rounded up.
        Host.Slide("LookSensitivity", 0.537f);
        Host.Slide("SmoothSensitivity", 1f);
        Assert.Equal(0.53f, PlayerPrefs.GetFloat("LookSensitivity"));
        Assert.Equal(0.53f, gc.LookSensitivityControl.Sensitivity);
        Assert.Equal(1f, PlayerPrefs.GetFloat("SmoothSensitivity"));
        Assert.Equal(1f, gc.PlayerTouchSmooth.MouseLookSmoothWeight);
        Host.Send("CloseSettingBtn", "OnClickCloseSettingPanel");
        Assert.Equal(1, Time.timeScale);

        // The guide opened from the pause menu shows the pause tip and keeps time frozen until it
        // is closed.
        Host.Send("GuideBtn", "OnShowGuidePanel");
        Assert.True(gc.GuidePanel.activeSelf && gc.PauseTipsLabel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Send("GuideCloseBtn", "OnHideGuidePanel");
        Assert.False(gc.GuidePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void L11_NextLevelRaisesTheCapOnlyFromTheTop_ReplayReloads_HomeCountsThePlay()
    {
        // Selected level and cap both 3: the next level from the top raises the cap and the
        // selection to 4.
        XM_Data.CurrentSelectLevelCount = XM_Data.DustWall_MaxLevelCount = 3;
        XM_GameControl top = Level();
        top.OnLoadNextLevel();
        Assert.Equal(4, PlayerPrefs.GetInt("DustWall_MaxLevelCount"));
        Assert.Equal(4, XM_Data.CurrentSelectLevelCount);
        // The scene reloads, so the old component is destroyed (Unity compares it equal to null)
        // and a new instance takes over.
        Host.Wait(0.1f);
        XM_GameControl next = XM_GameControl.Instance;
        Assert.True(top == null && next != null);
        // Selecting level 2 below the cap of 4 moves the selection to 3 but leaves the cap
        // unchanged.
        XM_Data.CurrentSelectLevelCount = 2;
        next.OnLoadNextLevel();
        Assert.Equal(3, XM_Data.CurrentSelectLevelCount);
        Assert.Equal(4, XM_Data.DustWall_MaxLevelCount);
        Host.Wait(0.1f);
        Assert.True(next == null);

        XM_GameControl replayed = XM_GameControl.Instance;
        replayed.OnClickReplay();
        Host.Wait(0.1f);
        Assert.True(replayed == null && XM_GameControl.Instance != null);
        Assert.Equal("DustWall", SceneManager.GetActiveScene().name);

        // Spawning the level first gives the home button a play to count; going home saves one
        // play, loads Home and sets time back to normal speed.
        Call(XM_GameControl.Instance, "LoadLevel");
        Host.Send("PauseBtn", "OnShowPausePanel");
        Host.Send("HomeBtn", "OnBackToHome");
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOfPlayTime"));
        Host.Wait(0.1f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void L12_CrouchTogglesHeightDeadzoneAndJump_JumpPlaysItsSound()
    {
        XM_GameControl gc = Level();
        // Crouching swaps the button to its "Stand" sprites, lowers the controller to 0.3, widens
        // the move deadzone to 1.6 and hides the jump button.
        Host.Send("CrouchBtn", "OnClickCrouchBtn");
        Assert.Equal("Stand", gc.CrouchBtn.normalSprite);
        Assert.Equal("Stand", gc.CrouchBtn.pressedSprite);
        Assert.Equal(0.3f, gc.PlayerCharacterController.height);
        Assert.Equal(new Vector2(1.6f, 1.6f), gc.MoveControler.Deadzone);
        Assert.False(gc.JumpBtn.activeSelf);
        Assert.True(Played("crouchSound"));
        // A second press restores the 1.8 height and the 0.2 deadzone.
        Host.Send("CrouchBtn", "OnClickCrouchBtn");
        Assert.Equal("Crouch", gc.CrouchBtn.normalSprite);
        Assert.Equal(1.8f, gc.PlayerCharacterController.height);
        Assert.Equal(new Vector2(0.2f, 0.2f), gc.MoveControler.Deadzone);
        Host.Send("JumpBtn", "OnClickJumpBtn");
        Assert.True(Played("jumpSound"));
    }

    [Fact]
    public void L13_AttackFires_TheSniperSwapsButtonsAndZoomsWithItsSlider()
    {
        XM_GameControl gc = Level();
        // The starting Deagle holds 12 rounds, so one attack leaves 11 and plays its fire clip on
        // the weapon's own AudioSource.
        Host.Send("AttackBtn", "OnClickAttackBtn");
        Assert.Equal(11, Events.CurrentWeaponAmmoCount.Get());
        AudioSource fire = Host.Find("1Deagle").GetComponent<AudioSource>();
        Assert.True(fire.isPlaying && fire.clip.name == "Deagle_fire");

        // Drawing the AWP swaps the attack button for the sniper attack and zoom buttons.
        Wield("10AWP");
        Assert.True(XM_Data.isSniperGunNow_b && Active("ZoomBtn") && Active("SniperAttackBtn") && !Active("AttackBtn"));
        Camera main = Camera.main, weapon = GameObject.FindWithTag("WeaponCamera").GetComponent<Camera>();
        // The camera zoom starts on the press; the scope view follows 0.25 s later, hiding the
        // other controls and the weapon camera.
        Host.Send("ZoomBtn", "OnClickZoomBtn");
        Assert.True(XM_Data.isInCameraZoomView && Events.Zoom.Active);
        Host.Wait(0.25f);
        Assert.True(XM_Data.isInSniperZoomView && gc.ZoomPanel.activeSelf);
        Assert.False(gc.ControllerOther.activeSelf || weapon.enabled);
        // A slider at 0.5 sets a 40 field of view and a 0.525 look sensitivity, against 60 and 0.5
        // when unzoomed.
        Host.Slide("ZoomSlider", 0.5f);
        Assert.Equal(40, main.fieldOfView);
        Assert.Equal(0.525f, gc.LookSensitivityControl.Sensitivity, 4);

        // A zoomed shot spends a round; the AWP's fire clip leaves the scope and, at its end, comes back.
        Host.Send("SniperAttackBtn", "OnClickAttackBtn");
        // The AWP's 10 loaded rounds drop to 9 and exactly one bullet exists.
        Assert.Equal(9, Events.CurrentWeaponAmmoCount.Get());
        Assert.Single(Object.FindObjectsOfType<XM_Bullet>());
        Host.Wait(0.15f);
        // The scope is left within 0.15 s, the camera zoom returns by 0.25 s and the scope by 0.5
        // s, keeping the slider's 40 field of view.
        Assert.False(gc.ZoomBtnCollider.enabled || XM_Data.isInCameraZoomView || XM_Data.isInSniperZoomView);
        Host.Wait(0.1f);
        Assert.True(gc.ZoomBtnCollider.enabled && XM_Data.isInCameraZoomView);
        Host.Wait(0.25f);
        Assert.True(XM_Data.isInSniperZoomView);
        Assert.Equal(40, main.fieldOfView);

        Host.Send("ZoomBtn", "OnClickZoomBtn");
        Assert.False(XM_Data.isInSniperZoomView || XM_Data.isInCameraZoomView || gc.ZoomPanel.activeSelf || Events.Zoom.Active);
        Assert.Equal(60, main.fieldOfView);
        Assert.Equal(0.5f, gc.LookSensitivityControl.Sensitivity);
        Assert.True(weapon.enabled && gc.ControllerOther.activeSelf);
        // The last round fired zoomed with spare rounds left: the reload clip keeps the zoom off, then brings the scope back.
        for (int i = 0; i < 8; i++) Host.Send("SniperAttackBtn", "OnClickAttackBtn");
        Host.Wait(0.25f);
        Host.Send("ZoomBtn", "OnClickZoomBtn");
        Host.Wait(0.25f);
        Host.Send("SniperAttackBtn", "OnClickAttackBtn");
        Host.Wait(0.15f);
        Assert.False(gc.ZoomBtnCollider.enabled || XM_Data.isInSniperZoomView);
        // The reload clip keeps the zoom button off; about 3 s later the zoom is back, and the 5
        // spare rounds are all in the gun, giving (5, 0).
        Host.Wait(2.8f);
        Assert.True(gc.ZoomBtnCollider.enabled && XM_Data.isInCameraZoomView);
        Host.Wait(0.25f);
        Assert.True(XM_Data.isInSniperZoomView);
        Assert.Equal((5, 0), Ammo("AWP", 10));
        // Switching to the Deagle leaves the scope and restores the normal attack button.
        Wield("1Deagle");
        Assert.False(XM_Data.isInSniperZoomView || gc.ZoomPanel.activeSelf);
        Assert.True(!XM_Data.isSniperGunNow_b && Active("AttackBtn") && !Active("ZoomBtn") && !Active("SniperAttackBtn"));
    }

    [Fact]
    public void L14_InventoryLoadsTheSavedAmmo_PickupsAndCratesAddAmmo_PauseSavesIt()
    {
        // Marking the M4A1 owned with 12 saved rounds puts all 12 in the gun and leaves no spare.
        XM_Data.has_M4A1_Count = 1;
        XM_Data.has_M4A1Bullet_Count = 12;
        XM_GameControl gc = Level();
        // Saved totals fill the gun first and the rest are spare, e.g. the AWP's 15 become 10
        // loaded and 5 spare.
        Assert.Equal((12, 720), Ammo("Deagle", 1));
        Assert.Equal((30, 330), Ammo("AK47", 2));
        Assert.Equal((12, 0), Ammo("M4A1", 3));
        Assert.Equal((10, 5), Ammo("AWP", 10));

        XM_PlayerInventory inventory = Player.GetComponent<XM_PlayerInventory>();
        // An AK47 pickup adds 30 spare rounds, 330 to 360, and shows its tip with the TipsShow
        // animation.
        inventory.AddAK47Bullet();
        Assert.Equal((30, 360), Ammo("AK47", 2));
        Assert.True(inventory.tipsLabel.gameObject.activeSelf);
        Assert.Equal("Add AK47 Bullets", inventory.tipsLabel.text);
        Assert.Equal("TipsShow", inventory.tipsLabel.GetComponent<Animation>().LastPlayed);

        // Two weapon list updates take the Deagle's spare from 720 to 1720.
        inventory.OnUpdateWeaponList();
        inventory.OnUpdateWeaponList();
        Assert.Equal((12, 1720), Ammo("Deagle", 1));
        int spare = Ammo("Deagle", 1).Item2 + Ammo("AK47", 2).Item2 + Ammo("M4A1", 3).Item2;
        inventory.tipsLabel.text = "";
        // The crate is created through the private OnCreateCrate with the bullet crate prefab;
        // breaking it adds spare rounds to some gun and writes an "Add ..." tip.
        Call(gc, "OnCreateCrate", gc.Crate_Bullet, 1);
        GameObject.FindWithTag("Crate").SendMessage("Damage", 1000f);
        Assert.True(Ammo("Deagle", 1).Item2 + Ammo("AK47", 2).Item2 + Ammo("M4A1", 3).Item2 > spare);
        Assert.StartsWith("Add ", inventory.tipsLabel.text);

        // A weapon list update gives each owned gun its saved rounds; a grenade pickup gives grenades.
        string[] bought = { "MAC10", "P90", "AUG", "MP5", "M3", "SG552" };
        // The six guns are marked owned with 60 saved rounds each through their static XM_Data
        // fields; their weapon objects are numbered 4 to 9 in this order.
        foreach (string gun in bought)
        {
            typeof(XM_Data).GetField("has_" + gun + "_Count").SetValue(null, 1);
            typeof(XM_Data).GetField("has_" + gun + "Bullet_Count").SetValue(null, 60);
        }
        XM_Data.has_Grenade_Count = 1;
        inventory.AddGrenadeBullet();
        inventory.OnUpdateWeaponList();
        for (int i = 0; i < bought.Length; i++)
        {
            (int loaded, int left) = Ammo(bought[i], i + 4);
            // However the update splits them, each gun's 60 rounds are kept between loaded and
            // spare.
            Assert.Equal(60, loaded + left);
        }
        // The grenade, weapon 11, ends with 1 loaded and 5 spare.
        Assert.Equal((1, 5), Ammo("Grenade", 11));

        // Pausing saves each gun's loaded plus spare rounds as its saved count.
        gc.OnShowPausePanel();
        Assert.Equal(Ammo("AK47", 2).Item1 + Ammo("AK47", 2).Item2, PlayerPrefs.GetInt("has_AK47Bullet_Count"));
        Assert.Equal(Ammo("M4A1", 3).Item1 + Ammo("M4A1", 3).Item2, PlayerPrefs.GetInt("has_M4A1Bullet_Count"));
    }

    [Fact]
    public void L15_TheM4A1SilencerSwapsClipsAndSound_ReloadTimeIsTheReloadClipsLength()
    {
        Level();
        vp_WeaponHandler handler = Player.GetComponent<vp_WeaponHandler>();
        // The reload pause starts at 2 s with the Deagle drawn and becomes 2.2 s once the M4A1 is
        // drawn.
        Assert.Equal(2f, handler.ReloadAttackSleepDuration);
        Wield("3M4A1");
        Assert.Equal(2.2f, handler.ReloadAttackSleepDuration, 4);
        Assert.True(Active("M4A1SliBtn") && XM_Data.currentGunIsM4A1);
        GameObject gun = Host.Find("3M4A1");
        XM_M4A1Set m4a1 = gun.GetComponent<XM_M4A1Set>();
        // The clips are swapped a moment after the draw, hence the short wait before reading them.
        Host.Wait(0.05f);
        Assert.Same(m4a1.reload_unsil, gun.GetComponent<vp_FPWeaponReloader>().AnimationReload);
        Assert.Same(m4a1.m4a1_unsil_shoot, gun.GetComponent<vp_FPWeaponShooter>().SoundFire);

        // The silencer switch flips the flag at once; its sound and the silenced reload, fire,
        // sound and draw clips follow within 0.05 s.
        Host.Send("M4A1SliBtn", "OnClickM4A1SliBtn");
        Assert.True(XM_Data.hasSliencer_b);
        Host.Wait(0.05f);
        Assert.True(Played("m4a1_silencer_on"));
        Assert.Same(m4a1.reload, gun.GetComponent<vp_FPWeaponReloader>().AnimationReload);
        Assert.Same(m4a1.shoot, gun.GetComponent<vp_FPWeaponShooter>().AnimationFire);
        Assert.Same(m4a1.m4a1_shoot, gun.GetComponent<vp_FPWeaponShooter>().SoundFire);
        Assert.Same(m4a1.draw, gun.GetComponent<vp_FPWeapon>().AnimationWield);
        // Switching again plays the off sound and returns the unsilenced reload clip.
        Host.Send("M4A1SliBtn", "OnClickM4A1SliBtn");
        Assert.False(XM_Data.hasSliencer_b);
        Host.Wait(0.05f);
        Assert.True(Played("m4a1_silencer_off"));
        Assert.Same(m4a1.reload_unsil, gun.GetComponent<vp_FPWeaponReloader>().AnimationReload);
        // Drawing another gun hides the silencer button and clears the M4A1 flag.
        Wield("1Deagle");
        Assert.False(Active("M4A1SliBtn") || XM_Data.currentGunIsM4A1);
    }

    [Fact]
    public void L16_SoundsPlayAfterTheirDelayAndGoAfterTheirClip_MuteSilences_WeaponEventsAndLevelMusicPlay()
    {
        Level();
        XM_SoundManager sounds = XM_SoundManager.Instance;
        // The sound is held back for its 1 s delay, plays at volume 0.5, and its source is
        // destroyed once it has finished, by 3.1 s.
        sounds.Play2DSound(Host.Clip("Later", 2), 0.5f, 1);
        AudioSource later = sounds.GetComponentsInChildren<AudioSource>().Single(s => s.clip.name == "Later");
        Assert.False(later.isPlaying);
        Host.Wait(1.05f);
        Assert.True(later.isPlaying);
        Assert.Equal(0.5f, later.volume);
        Host.Wait(2.05f);
        Assert.True(later == null);

        // A 3D sound stands at the given point with a spatial blend of 1, fully positional.
        sounds.Play3DSound(new Vector3(1, 2, 3), Host.Clip("There"));
        AudioSource there = sounds.GetComponentsInChildren<AudioSource>().Single(s => s.clip.name == "There");
        Assert.Equal(new Vector3(1, 2, 3), there.transform.position);
        Assert.Equal(1, there.spatialBlend);
        // With effects muted neither the 2D nor the 3D call makes a source.
        XM_SoundManager.isMuteFXSound_b = true;
        sounds.Play2DSound(Host.Clip("Muted"));
        sounds.Play3DSound(Vector3.zero, Host.Clip("Muted"));
        Assert.False(Played("Muted"));
        XM_SoundManager.isMuteFXSound_b = false;

        // The AK47 emptied reloads; its reload clip makes its sounds in their order.
        Wield("2AK47");
        // Thirty shots empty the AK47's 30 loaded rounds and start a reload whose sounds come in
        // order: clip out at once, clip in about 1.1 s later, bolt pull about 1 s after that.
        for (int i = 0; i < 30; i++) Host.Send("AttackBtn", "OnClickAttackBtn");
        Host.Wait(0.05f);
        Assert.True(Played("ak47_clipout") && !Played("ak47_clipin"));
        Host.Wait(1.1f);
        Assert.True(Played("ak47_clipin") && !Played("ak47_boltpull"));
        Host.Wait(1f);
        Assert.True(Played("ak47_boltpull"));
        // The reload ends with the gun full again at 30.
        Assert.Equal(30, Events.CurrentWeaponAmmoCount.Get());
        // The level's background music plays a clip whose name begins with "LevelBG" at a volume
        // from 0.8 to 1.
        AudioSource music = Host.Find("LevelBGSound").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.StartsWith("LevelBG", music.clip.name);
        Assert.InRange(music.volume, 0.8f, 1f);
    }

    [Fact]
    public void L17_ThePoolPreloadsSpawnsAndTakesBack_TheEnemyManagerPoolsToo()
    {
        XM_GameControl gc = Level();
        Transform pool = XM_PoolManager.Instance.transform;
        // The pool starts with 12 preloaded objects under it, and a spawn takes one out, leaving
        // 11.
        Assert.Equal(12, pool.childCount);
        Transform point = GameObject.Find("EnemyRespawnPoint3").transform;
        // A spawned enemy is placed at the point, parented to the point's parent, and has already
        // found the player.
        GameObject enemy = XM_PoolManager.Spawn(gc.enemyPrefab, point.position, point.rotation, point.parent);
        Assert.True(enemy.activeSelf && enemy.GetComponent<AI>().hasFindPlayer_b);
        Assert.Equal(point.position, enemy.transform.position);
        Assert.Same(point.parent, enemy.transform.parent);
        Assert.Equal(11, pool.childCount);
        // Despawn with a 1 s delay leaves the enemy active at 0.5 s and back in the pool,
        // inactive, by 1.1 s.
        XM_PoolManager.Despawn(enemy, 1);
        Host.Wait(0.5f);
        Assert.True(enemy.activeSelf);
        Host.Wait(0.6f);
        Assert.False(enemy.activeSelf);
        Assert.Same(pool, enemy.transform.parent);

        EnemyManager manager = new GameObject("EnemyManager").AddComponent<EnemyManager>();
        // The manager preloads two inactive crates for its entry; includeInactive is needed to
        // count them.
        manager.m_PoolManager.Add(new EnemyManager.XM_PoolManager { Perfab = gc.Crate_Null, Amount = 2 });
        manager.EnemyCount = 100;
        Host.Wait(0.05f);
        Assert.Contains("idx:11", Debug.Logged);
        Assert.Equal(2, manager.GetComponentsInChildren<XM_CrateGetBullet>(true).Length);
        // Spawning activates one at the given position, and a second spawn hands out a different
        // object.
        GameObject crate = manager.SpawnObj(gc.Crate_Null, Vector3.one, Quaternion.identity);
        Assert.True(crate.activeSelf);
        Assert.Equal(Vector3.one, crate.transform.position);
        Assert.Single(manager.GetComponentsInChildren<XM_CrateGetBullet>());
        Assert.NotSame(crate, manager.SpawnObj(gc.Crate_Null, Vector3.one, Quaternion.identity));
    }

    [Fact]
    public void L18_CoverNodesCheckHidingAndFiring_OccupyAndComeBackAfterADelay()
    {
        Level();
        CoverNodeScript behind = Host.Find("CoverNode1").GetComponent<CoverNodeScript>();
        CoverNodeScript open = Host.Find("CoverNode2").GetComponent<CoverNodeScript>();
        // From this point the first node's cover is usable and safe while the second node's is
        // neither.
        Vector3 target = new Vector3(0, 1.5f, 0);
        Assert.True(behind.AvaliableCoverCheck(target) && behind.CheckForSafe_b(target));
        Assert.False(open.AvaliableCoverCheck(target) || open.CheckForSafe_b(target));
        // A point 14 units out counts as safe for the first node but not as usable cover.
        Vector3 close = new Vector3(0, 0.5f, 14);
        Assert.True(behind.CheckForSafe_b(close) && !behind.AvaliableCoverCheck(close));
        // The fire position stands exactly one unit above the hide position.
        Assert.Equal(behind.GetHideNodePosition() + Vector3.up, behind.GetFireNodePosition());
        behind.SetOccupied(true);
        Assert.True(behind.IsOccupied_b());
        // A deactivated node offers no cover; ActiveNode(1) brings it back after about a second,
        // still off at 0.9 s and usable at 1.1 s.
        behind.DeActiveNode();
        Assert.False(behind.AvaliableCoverCheck(target));
        behind.ActiveNode(1);
        Host.Wait(0.9f);
        Assert.False(behind.isActive_b);
        Host.Wait(0.2f);
        Assert.True(behind.AvaliableCoverCheck(target));
    }

    [Fact]
    public void L19_SmallBehaviours()
    {
        XM_GameControl gc = Play("DustCastle");
        Host.Wait(0.05f);
        // Each enemy shows exactly one of its three looks, and that look's texture comes from its
        // own texture list.
        XM_RadomEnemy looks = Enemies()[0].GetComponent<XM_RadomEnemy>();
        GameObject look = Assert.Single(new[] { looks.guerilla, looks.arctic, looks.terror }, g => g.activeSelf);
        Assert.Contains(look.GetComponent<SkinnedMeshRenderer>().material.mainTexture, look.GetComponent<XM_RadomMaterials>().radomTextures);
        // The player starts at one of the two born positions.
        Assert.Contains(Player.transform.position, new[] { Host.Find("BornPos0").transform.position, Host.Find("BornPos1").transform.position });
        // After switching guns only the drawn gun's model remains under WeaponModels; Skip(1)
        // drops the parent's own Transform.
        Wield("2AK47");
        Wield("1Deagle");
        Assert.Equal(new[] { "Deagle" }, Host.Find("WeaponModels").GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name));

        XM_ModifyShader ground = Object.FindObjectOfType<XM_ModifyShader>();
        // Each call toggles the ground's materials between the unlit lightmap shader and the
        // diffuse one, starting with unlit.
        ground.OnChangeShader();
        Assert.All(ground.GetComponent<MeshRenderer>().sharedMaterials, m => Assert.Equal("Mobile/Unlit (Supports Lightmap)", m.shader.name));
        ground.OnChangeShader();
        Assert.All(ground.GetComponent<MeshRenderer>().sharedMaterials, m => Assert.Equal("Mobile/Diffuse", m.shader.name));

        XM_DrawNodeLine path = Host.Find("EnemyPath").GetComponent<XM_DrawNodeLine>();
        // Drawing the path gizmos sets each patrol node's height to 0.1.
        path.patrolNodes[2].position = new Vector3(5, 3, 25);
        Call(path, "OnDrawGizmos");
        Assert.Equal(0.1f, path.patrolNodes[2].position.y, 4);
        vp_ItemIdentifier id = Host.Find("10AWP").GetComponent<vp_ItemIdentifier>();
        // Drawing the item's gizmos resets its ID to 10, the number at the front of the object
        // name "10AWP".
        id.ID = 0;
        Call(id, "OnDrawGizmos");
        Assert.Equal(10, id.ID);

        gc.MoneyCountLabel.SendMessage("OnPlayGetCoinAni");
        Assert.Equal("Button", gc.MoneyCountLabel.GetComponent<Animation>().LastPlayed);
        Host.Find("LoadingLabel").GetComponent<LoadingText>().OnShowLoading();
        Assert.True(Active("LoadingLabel"));
        // The pickup tip stays visible until close to 2 s and is hidden by 2.05 s.
        Player.GetComponent<XM_PlayerInventory>().AddDeagleBullet();
        Host.Wait(1.9f);
        Assert.True(Active("TipsLabel"));
        Host.Wait(0.15f);
        Assert.False(Active("TipsLabel"));

        // Showing the guide sets its tween to rise from 800 units below the panel's place to that
        // place, keeping x.
        gc.GuidePanel.transform.localPosition = new Vector3(40, 10, 0);
        gc.OnShowGuidePanel();
        Host.Wait(0.05f);
        TweenPosition tween = gc.GuidePanel.GetComponent<TweenPosition>();
        Assert.Equal(new Vector3(40, -790, 0), tween.from);
        Assert.Equal(new Vector3(40, 10, 0), tween.to);
        // Once the panel stands at its place, a new match follows only a move of the panel.
        Host.Wait(1f);
        XM_PosTweenUI layout = gc.GuidePanel.GetComponent<XM_PosTweenUI>();
        layout.ReMatchPos();
        Assert.Equal(new Vector3(40, -790, 0), tween.from);
        gc.GuidePanel.transform.localPosition = new Vector3(60, 10, 0);
        layout.ReMatchPos();
        Assert.Equal(new Vector3(60, 10, 0), tween.to);

        GameObject blood = Host.Find("BloodSplat");
        // Disabling the blood splat puts it back one unit along each axis and sets its alpha to
        // 0.45.
        blood.transform.position += Vector3.one;
        blood.GetComponent<UISprite>().alpha = 1;
        Vector3 at = blood.transform.position - Vector3.one;
        blood.SetActive(false);
        Assert.Equal(at, blood.transform.position);
        Assert.Equal(0.45f, blood.GetComponent<UISprite>().alpha, 4);

        // Of two objects marked to survive loads, the second is destroyed within a frame and the
        // first outlives a scene load.
        GameObject first = new GameObject("Keep"), second = new GameObject("Keep");
        first.AddComponent<XM_DontDestroy>();
        second.AddComponent<XM_DontDestroy>();
        Host.Wait(0.05f);
        Assert.True(second == null);
        Load("IceWall");
        Assert.True(first != null);
    }

    // ---- the rules the level jobs rest on ----

    [Theory]
    [InlineData("DustWall", 15, 5)]
    [InlineData("DustWall", 16, 6)]
    [InlineData("DustWall", 45, 6)]
    [InlineData("DustWall", 46, 7)]
    [InlineData("DustWall", 75, 8)]
    [InlineData("DustWall", 90, 9)]
    [InlineData("DustWall", 105, 10)]
    [InlineData("DustWall", 106, 11)]
    [InlineData("IceWall", 60, 5)]
    [InlineData("IceWall", 61, 6)]
    [InlineData("DustCastle", 15, 3)]
    [InlineData("DustCastle", 106, 9)]
    public void LevelTiers_EnemyCountByMapAndLevel(string map, int level, int count)
    {
        // The rows show the tier edges: DustWall has 5 enemies up to level 15, 6 from 16 to 45, 7
        // from 46, up to 11 from 106; IceWall's first tier reaches level 60, and DustCastle runs
        // two below DustWall at 15 and at 106.
        XM_GameControl gc = Play(map, level);
        Assert.Equal(count.ToString(), gc.EnemyLeftCountLabel.text);
        Assert.Equal(count, Enemies().Count);
        Assert.Equal(count, Enemies().Select(e => e.transform.position).Distinct().Count());
    }

    /// <summary>
    /// Each row is a level with the spread, firing rate, view range, view angle and fire angle its
    /// first enemy must have, e.g. level 16 takes spread 6, rate 3 and range 20 while level 15
    /// keeps 7, 3 and 15.
    /// </summary>
    [Theory]
    [InlineData(5, 9, 4, 15, 90, 17)]
    [InlineData(6, 8, 4, 15, 90, 15)]
    [InlineData(10, 8, 4, 15, 90, 15)]
    [InlineData(15, 7, 3, 15, 90, 13)]
    [InlineData(16, 6, 3, 20, 90, 11)]
    [InlineData(26, 5, 2, 25, 100, 9)]
    [InlineData(35, 5, 2, 25, 100, 9)]
    [InlineData(40, 4, 2, 30, 110, 7)]
    [InlineData(41, 3, 2, 35, 120, 5)]
    public void LevelTiers_AIDifficulty(int level, float spread, float rate, float range, float view, float aim)
    {
        Play("DustWall", level);
        AI ai = Enemies()[0];
        XM_AIShooter shooter = ai.GetComponent<XM_AIShooter>();
        Assert.Equal((spread, rate), (shooter.ProjectileSpread, shooter.ProjectileFiringRate));
        Assert.Equal((range, view, aim), (ai.viewRange, ai.viewAngle, ai.fireAngle));
    }

    /// <summary>
    /// The sniper's attack button by the ammo left: AWP rounds saved (10 load, the rest are spare),
    /// shots fired before, in the zoom view or not; the flags it leaves (both start true), whether the
    /// zoom view is left at once, and whether the button itself fires.
    /// </summary>
    [Theory]
    [InlineData(15, 0, false, false, false, true)]
    [InlineData(1, 1, true, true, true, false)]
    [InlineData(1, 0, true, false, false, true)]
    [InlineData(11, 9, true, false, true, true)]
    [InlineData(15, 0, true, true, false, true)]
    public void SniperAttackButton_AmmoCases(int saved, int shots, bool zoomed, bool afterShoot, bool afterReload, bool fires)
    {
        // Saved rounds load 10 and leave the rest spare, e.g. 11 gives 10 loaded and 1 spare;
        // shots taken first lower the loaded count, so 9 shots leave 1.
        XM_Data.has_AWPBullet_Count = saved;
        XM_GameControl gc = Level();
        Wield("10AWP");
        for (int i = 0; i < shots; i++) Events.Attack.TryStart(true);
        if (zoomed)
        {
            gc.EnterCameraZoomView();
            gc.EnterSniperZoomView();
        }
        // Loaded and total are read before the press so the firing check can compare the total
        // rounds across it.
        int loaded = Events.CurrentWeaponAmmoCount.Get(), rounds = loaded + Events.CurrentWeaponClipCount.Get();
        // Both flags start true so each row shows which one the press clears: unzoomed clears
        // both, the last round with no spare clears both, the last with spare keeps only the
        // reload flag, and any other zoomed shot keeps only the shoot flag.
        gc.AfterShootReturnToZoomView = gc.AfterReloadReturnToZoomView = true;
        Host.Send("SniperAttackBtn", "OnClickAttackBtn");
        Assert.Equal((afterShoot, afterReload), (gc.AfterShootReturnToZoomView, gc.AfterReloadReturnToZoomView));
        // An empty gun leaves the scope at once and does not fire, while a loaded zoomed gun is
        // still in the scope right after the press.
        Assert.Equal(zoomed && loaded > 0, XM_Data.isInSniperZoomView);
        Assert.Equal(fires ? rounds - 1 : rounds, Events.CurrentWeaponAmmoCount.Get() + Events.CurrentWeaponClipCount.Get());
        Host.Wait(0.15f);
        // Whatever the row, the scope view is gone 0.15 s after the press.
        Assert.False(XM_Data.isInSniperZoomView);
    }

    [Fact]
    public void Pool_GrowsWhenEmpty_ReusesWhatComesBack_DestroysStrangersAndDeadEntries_OnePoolAcrossScenes()
    {
        XM_GameControl gc = Level();
        XM_PoolManager pool = XM_PoolManager.Instance;
        Transform path = GameObject.Find("EnemyPath").transform;
        // Each Spawn parents the enemy under EnemyPath, which belongs to the scene and so is
        // destroyed with it.
        GameObject Spawn() => XM_PoolManager.Spawn(gc.enemyPrefab, Vector3.zero, Quaternion.identity, path);
        // Thirteen spawns against 12 preloaded objects force the pool to grow, yet every one is a
        // different object.
        List<GameObject> spawned = Enumerable.Range(0, 13).Select(i => Spawn()).ToList();
        Assert.Equal(13, spawned.Distinct().Count());
        XM_PoolManager.Despawn(spawned[4]);
        // A despawned object is the next one spawned again.
        Assert.Same(spawned[4], Spawn());

        XM_PoolManager.Despawn(spawned[5]);
        XM_PoolManager.Despawn(spawned[6]);
        // With spawned[5] destroyed after its despawn, the pool passes over the dead entry and
        // gives out spawned[6].
        Object.Destroy(spawned[5]);
        Host.Wait(0.05f);
        Assert.Same(spawned[6], Spawn());
        GameObject stranger = new GameObject("Stranger");
        // An object that never came from the pool is destroyed instead of kept.
        XM_PoolManager.Despawn(stranger);
        Host.Wait(0.05f);
        Assert.True(stranger == null);

        // A second pool manager removes itself, so the first one stays the only instance.
        new GameObject("SecondPool").AddComponent<XM_PoolManager>();
        Host.Wait(0.05f);
        Assert.Same(pool, XM_PoolManager.Instance);
        Assert.Single(Object.FindObjectsOfType<XM_PoolManager>());
        // On reload the despawned enemy survives under the pool while spawned[8], still parented
        // to the scene, is destroyed.
        XM_PoolManager.Despawn(spawned[7]);
        Load("DustWall");
        Assert.Same(pool, XM_PoolManager.Instance);
        Assert.True(spawned[7] != null && spawned[8] == null);
    }

    [Fact]
    public void Damage_IsRandomisedFiveEitherSide_AHeadshotIsExactCountsOnlyWhenItKillsAndIgnoresADisabledHandler()
    {
        XM_GameControl gc = Play("DustCastle");
        XM_DamageHandler health = Enemies()[0].GetComponent<XM_DamageHandler>();
        HashSet<float> taken = new HashSet<float>();
        // Two hundred hits of 20 on a large health pool should show every damage value from 15 to
        // 24 and nothing else.
        for (int i = 0; i < 200; i++)
        {
            health.CurrentHealth = 1000;
            health.Damage(20);
            taken.Add(1000 - health.CurrentHealth);
        }
        Assert.Equal(Enumerable.Range(15, 10).Select(i => (float)i), taken.OrderBy(d => d));

        health.CurrentHealth = 100;
        // A disabled handler ignores Damage but HeadShot still applies its exact amount, 100 down
        // to 70.
        health.enabled = false;
        health.Damage(20);
        Assert.Equal(100, health.CurrentHealth);
        health.HeadShot(30);
        Assert.Equal(70, health.CurrentHealth);
        // A headshot counts only when it kills: the 30 hit adds nothing, the lethal one brings the
        // count to 1.
        Assert.Equal(0, gc.EnemyHeadShotCount);
        health.HeadShot(1000);
        Assert.Equal(0, health.CurrentHealth);
        Assert.Equal(1, gc.EnemyHeadShotCount);
    }

    [Fact]
    public void DestroyModes_NowDelayOrAtGameOver_ARespawnerBringsACrateBack()
    {
        XM_GameControl gc = Play();
        List<XM_DamageHandler> enemies = Enemies().Select(e => e.GetComponent<XM_DamageHandler>()).ToList();
        // NowDestroy removes the body at once, the default waits about 5 s, and GameIsOverDestroy
        // keeps it until the player dies.
        enemies[0].myDestroyMode = XM_DamageHandler.DestroyMode.NowDestroy;
        enemies[2].myDestroyMode = XM_DamageHandler.DestroyMode.GameIsOverDestroy;
        enemies[0].enemyDown = null;
        for (int i = 0; i < 3; i++) enemies[i].Damage(1000);
        Assert.False(enemies[0].gameObject.activeSelf);
        Host.Wait(1.9f);
        Assert.True(enemies[1].gameObject.activeSelf && enemies[2].gameObject.activeSelf);
        Host.Wait(3.2f);
        Assert.False(enemies[1].gameObject.activeSelf);
        Assert.True(enemies[2].gameObject.activeSelf);
        Call(gc, "OnPlayerDie");
        // After the player's death the last body is gone within 2.1 s.
        Host.Wait(2.1f);
        Assert.False(enemies[2].gameObject.activeSelf);

        // The plain crate respawns about 10 s after breaking, at the same spot with 50 health and
        // its collider on, outside the pool.
        Call(gc, "OnCreateCrate", gc.Crate_Null, 1);
        XM_DamageHandler crate = GameObject.FindWithTag("Crate").GetComponent<XM_DamageHandler>();
        Vector3 at = crate.transform.position;
        crate.Damage(1000);
        Assert.False(crate.gameObject.activeSelf);
        Host.Wait(10.1f);
        Assert.True(crate.gameObject.activeSelf);
        Assert.Equal(at, crate.transform.position);
        Assert.Equal(50, crate.CurrentHealth);
        Assert.True(crate.GetComponent<Collider>().enabled);
        Assert.NotSame(XM_PoolManager.Instance.transform, crate.transform.parent);
        // With DontRespawn a broken crate goes straight back to the pool and stays inactive.
        crate.GetComponent<XM_Respawner>().respawnMode = XM_Respawner.RespawnMode.DontRespawn;
        crate.Damage(1000);
        Assert.Same(XM_PoolManager.Instance.transform, crate.transform.parent);
        Host.Wait(10.1f);
        Assert.False(crate.gameObject.activeSelf);
    }

    [Fact]
    public void Timer_TimeOutBlocksInputSavesAmmoShowsTheLabelsThenTheGameOverPanel()
    {
        XM_GameControl gc = Play();
        Enemies()[0].SendMessage("Damage", 1000f);
        // One second left: one tick brings "0:00" and the time-out, which blocks input, shows the
        // time-out label and saves the AK47's 360 rounds.
        SetField(gc, "LeftSecondTime", 1);
        Host.Wait(1.05f);
        Assert.Equal("0:00", gc.TimeCountLabel.text);
        Assert.True(gc.isTimeOut_b);
        Assert.False(gc.MoveCollider.enabled || gc.ShootCollider.enabled);
        Assert.Equal("TIME  OUT!", gc.GameOverLabel.text);
        Assert.Equal("4", gc.EnemyLeftCountLabel_GameOver.text);
        Assert.Equal("1 X 100", gc.KillRewardsCountLabel_GameOver.text);
        Assert.Equal(360, PlayerPrefs.GetInt("has_AK47Bullet_Count"));
        // The game-over panel opens about a second after the time-out, and the timer stays at
        // "0:00" after that.
        Assert.False(gc.GameOverPanel.activeSelf);
        Host.Wait(1.05f);
        Assert.True(gc.GameOverPanel.activeSelf);
        Host.Wait(1.05f);
        Assert.Equal("0:00", gc.TimeCountLabel.text);
    }
}
