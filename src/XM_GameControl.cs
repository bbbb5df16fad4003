/*
 * Runs one level of a touch-screen shooter: it spawns enemies at tagged points, counts down a time
 * limit, turns kills and headshots into persisted coins and per-map scores, and ends the level
 * when all enemies are cleared, the player dies or time runs out. Awake caches scene objects and
 * subscribes the reward and panel handlers to static events. Start sets the enemy count and the
 * time-bonus rate from the level number and starts the TimerCount coroutine. Each of the three
 * endings disables the move and shoot colliders, raises its panel event after one second and
 * raises GameIsOver after two. The other public methods are UI callbacks for pause, settings,
 * crouch, zoom, attack, level navigation, achievements and ads, and most of them share the XM_Data
 * statics and PlayerPrefs keys as persisted state.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Scene-level controller whose Instance is set by the first instance whose Awake runs; later
/// instances leave Instance unchanged.
/// </summary>
public class XM_GameControl : MonoBehaviour
{
	//单例
	public static XM_GameControl Instance = null;

	//瞄准相关
	public UISlider ZoomSlider;
	public GameObject ControllerOther;
	public GameObject ZoomPanel;
	Camera myCamera;
	Camera myWeaponCamera;
	vp_FPPlayerEventHandler myVP_FPPlayerEventHandler;
	public GameObject SniperGunAttackButton;

	//音效
	XM_SoundManager myXM_SoundManager;
	public AudioClip lowTimeSound;
	public AudioClip lowHealthSound;
	public AudioClip timeIsRunOutSound;
	public AudioClip buttonSound;
	public AudioClip getCoinSound;
	public AudioClip getMoneySound;
	public AudioClip readyGoSound;
	public AudioClip jumpSound;
	public AudioClip crouchSound;
	public AudioClip enemyHasRespawnSound;
	public AudioClip moveOutSound;
	public AudioClip zoomButtonSound;

	//面板
	public GameObject MainPanel;
	public GameObject PausePanel;
	public GameObject PassLevelPanel;
	public GameObject GameOverPanel;
	public GameObject LowHealthBG;
	public GameObject GuidePanel;
	public GameObject PauseTipsLabel;
	TweenPosition GuidePanelTween;

	//碰撞体
	public BoxCollider MoveCollider;
	public BoxCollider ShootCollider;
	public BoxCollider ZoomBtnCollider;

	//角色控制器
	public UIButton CrouchBtn;
	public GameObject JumpBtn;
	public CharacterController PlayerCharacterController;
	public vp_NGUITouchController MoveControler;

	//主面板UI
	public UILabel LevelCountLabel;
	public UILabel EnemyLeftCountLabel;
	public UILabel MoneyCountLabel;
	public UILabel ReadyGoLabel;

	//通关面板UI
	public UILabel EnemyKillCount_PassLevel;
	public UILabel EnemyHeadshotCount_PassLevel;
	public UILabel TimeLeftCount_PassLevel;
	public UILabel KillRewardsCount_PassLevel;
	public UILabel HeadshotRewardsCount_PassLevel;
	public UILabel TimeLeftRewardsCount_PassLevel;

	//游戏失败UI
	public UILabel GameOverLabel;
	public UILabel EnemyKillCountLabel_GameOver;
	public UILabel EnemyHeadshotCountLabel_GameOver;
	public UILabel EnemyLeftCountLabel_GameOver;
	public UILabel KillRewardsCountLabel_GameOver;
	public UILabel HeadshotRewardsCountLabel_GameOver;

	//设置面板
	public UISlider LookSensitivity;
	public UISlider SmoothSensitivity;
	public vp_FPInputMobile PlayerTouchSmooth;
	public vp_UITouchLook LookSensitivityControl;
	public GameObject SetBtn;
	/// <summary>
	/// Set when the settings button is pressed and never cleared in this class. Until then, slider
	/// changes report no settings achievement, including the ones Awake triggers.
	/// </summary>
	bool hasClickSettingBtn;

	//其他
	[HideInInspector]
	public int CurrentLevelCount;
	private int EnemyKillCount;
	private int EnemyLeftCount;
	[HideInInspector]
	public int EnemyHeadShotCount;
	/// <summary>
	/// Coins per headshot and per kill can be changed in the inspector. RewardsPerSecond is private
	/// and Start overwrites it by level band.
	/// </summary>
	public int RewardsPerHeadshot = 50;
	public int RewardsPerKill = 100;
	private int RewardsPerSecond = 1;
	GameObject Player;
	XM_PlayerInventory myXM_PlayerInventory;
	GameObject[] EnemyRespawnPoints;
	GameObject[] CrateRespawnPoints;
	public GameObject enemyPrefab;
	public GameObject Crate_Null;
	public GameObject Crate_Bullet;
	/// <summary>
	/// Holds the spawn point indices already used in the current pass, so no point gets two
	/// objects. OnCreateEnemy clears the enemy list first, while crateListIdx is cleared only by
	/// OnDeCreateCrate.
	/// </summary>
	List<int> enemyListIdx = new List<int>();
	List<int> crateListIdx = new List<int>();
	[HideInInspector]
	public bool isLowHealth_b;
	[HideInInspector]
	public bool isGameOver_b;
	/// <summary>
	/// In this class only OnClickAttackBtn writes these flags, choosing their values on each scoped
	/// sniper shot from the remaining ammo and clips.
	/// </summary>
	public bool AfterReloadReturnToZoomView;
	public bool AfterShootReturnToZoomView;

	//广告
	GG gg;

	//计时
	int MaxSecondTime = 180;
	public UILabel TimeCountLabel;
	int LeftSecondTime;
	/// <summary>
	/// Only TimerCount sets this to true, when the countdown reaches zero; it is never reset here.
	/// </summary>
	public bool isTimeOut_b;

	//事件
	public delegate void EnemyKillHandle();
	public static event EnemyKillHandle OnKillEnemy;

	public delegate void EnemyHeadshotHandle();
	public static event EnemyHeadshotHandle OnHeadshotEnemy;

	public delegate void PassLevelHandle();
	public static event PassLevelHandle OnPassLevel;

	public delegate void GameOverHandle();
	public static event GameOverHandle OnGameOver;

	public delegate void GameIsOverHandle();
	public static event GameIsOverHandle GameIsOver;

	//包名检测
	string m;


	void Awake()
	{

		// Only the first instance takes Instance. A second controller in the scene neither
		// replaces it nor is destroyed.
		if (Instance == null)
			Instance = this;
		
		// The sliders are seeded from the saved values, then the change handlers run. They round
		// each value to two decimals, save it back and push it to the look and smoothing
		// components.
		LookSensitivity.value = XM_Data.LookSensitivity;
		SmoothSensitivity.value = XM_Data.SmoothSensitivity;
		OnChangeSmoothSensitivity();
		OnChangeLookSensitivity();
		// Each tagged object must exist in the scene, because FindGameObjectWithTag returns null
		// otherwise and the chained GetComponent call throws.
		myXM_SoundManager = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();
		Player = GameObject.FindGameObjectWithTag("Player");
		EnemyRespawnPoints = GameObject.FindGameObjectsWithTag("EnemyRespawnPoint");
		CrateRespawnPoints = GameObject.FindGameObjectsWithTag("CrateRespawnPoint");
		myXM_PlayerInventory = Player.GetComponent<XM_PlayerInventory>();
        GuidePanelTween = GuidePanel.GetComponent<TweenPosition>();

        myCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		myWeaponCamera = GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>();
		myVP_FPPlayerEventHandler = Player.GetComponent<vp_FPPlayerEventHandler>();
		gg = GameObject.FindGameObjectWithTag("GG").GetComponent<GG>();
		// Raising OnKillEnemy or OnHeadshotEnemy pays coins through these handlers, and raising
		// OnPassLevel or OnGameOver shows the matching panel.
		OnKillEnemy += OnAddKillCoin;
		OnHeadshotEnemy += OnAddHeadshotCoin;
		OnPassLevel += OnShowPassLevelPanel;
		OnGameOver += OnShowGameOverPanel;
	}

	void OnDestroy()
	{
		// Removing the handlers matters because the events are static. A controller destroyed by a
		// scene reload but still subscribed would go on receiving every kill and headshot.
		OnKillEnemy -= OnAddKillCoin;
		OnHeadshotEnemy -= OnAddHeadshotCoin;
		OnPassLevel -= OnShowPassLevelPanel;
		OnGameOver -= OnShowGameOverPanel;
	}

	//过关面板和时间奖励
	void OnShowPassLevelPanel()
	{
		// The time bonus is added as the pass panel appears, using LeftSecondTime as it stood when
		// OnEnemyDie stopped the countdown.
		XM_Utility.Activate(PassLevelPanel, true);
		OnUpdateCoin();
	}

	//游戏结束面板
	void OnShowGameOverPanel()
	{
		XM_Utility.Activate(GameOverPanel, true);
	}

    public void OnHideGuidePanel()
    {
        XM_Utility.Activate(GuidePanel, false);
        // Unpauses only if the game is paused, so closing the guide after the first-run display,
        // which does not pause, changes nothing.
        if (vp_TimeUtility.Paused == true)
        {
            vp_TimeUtility.Paused = false;
        }
    }

    public void OnShowGuidePanel()
    {
        XM_Utility.Activate(GuidePanel, true);
        XM_Utility.Activate(PauseTipsLabel, true);
        GuidePanelTween.enabled = true;
        // Pauses the game and shows PauseTipsLabel as well, unlike the first-run display in Start.
        vp_TimeUtility.Paused = true;
    }


    void Start()
	{
        // On the first run the guide is shown, its flag is saved at once, and the ready-go prompt
        // waits 4 seconds. Later runs show the prompt immediately.
        if(XM_Data.has_ShowGuidePanel_b == 0)
        {
            XM_Utility.Activate(GuidePanel, true);
            GuidePanelTween.enabled = true;
            XM_Data.has_ShowGuidePanel_b = 1;
            PlayerPrefs.SetInt("has_ShowGuidePanel_b", 1);
            Invoke("OnShowReadyGo", 4);

        }
        else
        {
            OnShowReadyGo();
        }
		if (gg != null)
		{
			gg.OnHideBanner();
		}
		// If myXM_SoundManager.n is null or differs from the fixed string, Start logs and returns
		// here. The level label, enemies, timer and coin label are then never set up.
		if (myXM_SoundManager.n == null || myXM_SoundManager.n != ("com.evlerix.gunstrike3d"))
        {
            Debug.LogError("bundleIdentifier is error : " + Application.bundleIdentifier);
            return;
        }
		CurrentLevelCount = XM_Data.CurrentSelectLevelCount;
		LevelCountLabel.text = CurrentLevelCount.ToString ();
		LoadLevel();
		MoneyCountLabel.text = XM_Data.CoinCount.ToString();
		// Time-bonus rate by level band: 1 up to level 5, then one more per band of five, up to 10
		// for levels 46 to 50 and 11 above 50. Level 12, for example, passes the <= 15 test and
		// earns 3 coins per remaining second.
		if (CurrentLevelCount <= 5)
		{
            RewardsPerSecond = 1;
            return;
        }

        if (CurrentLevelCount <= 10) {
			RewardsPerSecond = 2;
			return;
		}
		
		if (CurrentLevelCount <= 15) {
			RewardsPerSecond = 3;
			return;
		}

		if (CurrentLevelCount <= 20) {
			RewardsPerSecond = 4;
			return;
		}

		if (CurrentLevelCount <= 25) {
			RewardsPerSecond = 5;
			return;
		}
		if (CurrentLevelCount <= 30) {
			RewardsPerSecond = 6;
			return;
		}
		if (CurrentLevelCount <= 35) {
			RewardsPerSecond = 7;
			return;
		}
		if (CurrentLevelCount <= 40) {
			RewardsPerSecond = 8;
			return;
		}
		if (CurrentLevelCount <= 45) {
			RewardsPerSecond = 9;
			return;
		}
		if (CurrentLevelCount <= 50) {
			RewardsPerSecond = 10;
			return;
		}
		if (CurrentLevelCount > 50) {
			RewardsPerSecond = 11;
			return;
		}

	}

	void OnEnable()
	{
		// Subscribed here and removed in OnDisable, so a disabled controller ignores player
		// deaths.
		vp_FPPlayerDamageHandler.OnPlayerDie += this.OnPlayerDie;
		// myXM_SoundManager is already set here because Unity runs Awake before OnEnable on the
		// same object.
		m = myXM_SoundManager.n;
		Debug.Log("ssssssssss" + m);
		Debug.Log("222222" + myXM_SoundManager.n);
		// When the stored value differs from the fixed string, the level count is set to 222, the
		// Home scene is loaded and Application.Quit is called.
		if (m != ("com.evlerix.gunstrike3d"))
		{
			Debug.LogError("bundleIdentifier is error : " + Application.bundleIdentifier);
			CurrentLevelCount = 222;
			SceneManager.LoadScene("Home");
			Application.Quit();
			Debug.LogError("gamestudio.example");
		}
	}

	void OnDisable()
	{
		vp_FPPlayerDamageHandler.OnPlayerDie -= this.OnPlayerDie;

	}

	//下蹲
	public void OnClickCrouchBtn()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (crouchSound, XM_SoundManager.SoundVolume, 0);
		}
		// The button's sprite name holds the crouch state. Crouch means standing, so a press
		// lowers the height to 0.3, widens the move deadzone from 0.2 to 1.6 and hides jump; Stand
		// reverses this. Any other sprite name only plays the sound.
		if (CrouchBtn.normalSprite == "Crouch")
		{
			CrouchBtn.normalSprite = CrouchBtn.hoverSprite = CrouchBtn.pressedSprite = CrouchBtn.disabledSprite =  "Stand";
			PlayerCharacterController.height = 0.3f;
			MoveControler.Deadzone = new Vector2(1.6f, 1.6f);
			XM_Utility.Activate (JumpBtn, false);
		}
		else if(CrouchBtn.normalSprite == "Stand")
		{
			CrouchBtn.normalSprite = CrouchBtn.hoverSprite = CrouchBtn.pressedSprite = CrouchBtn.disabledSprite ="Crouch";
			PlayerCharacterController.height = 1.8f;
			MoveControler.Deadzone = new Vector2(0.2f, 0.2f);
			XM_Utility.Activate (JumpBtn, true);
		}

	}

	//暂停
	public void OnShowPausePanel()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		// Only pauses and calls OnUpdateAmmo on the inventory; the pause panel itself is not
		// activated here.
		vp_TimeUtility.Paused = true;
		myXM_PlayerInventory.OnUpdateAmmo ();
	}

	//继续
	public void OnHidePausePanel()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		vp_TimeUtility.Paused = false;
		if (gg != null)
		{
			gg.OnHideBanner();
		}
	}

	//返回主界面
	public void OnBackToHome()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		
		// The play count is incremented and saved on every return to Home.
		XM_Data.NumberOfPlayTime++;
		PlayerPrefs.SetInt ("NumberOfPlayTime", XM_Data.NumberOfPlayTime);
		vp_TimeUtility.Paused = false;
		// Destroy is deferred to the end of the frame, so the scene load, the player's destruction
		// and the GameIsOver raise below still run.
		Destroy(gameObject);
		SceneManager.LoadScene ("Home");
		Destroy (Player);
		GameIsOver();
	}

	//加载下一关
	public void OnLoadNextLevel()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		if (gg != null)
		{
			gg.OnHideBanner();
		}
		// Re-enables the colliders that were disabled at level end before the scene reloads.
		CanMoveAndShoot ();
		// OnEnemyDie may already have raised the maximum. For example, after clearing DustWall
		// level 7 with max 7, max becomes 8, so this test fails and the current level simply
		// becomes 8. If no map matches, no scene is loaded.
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
		{
			if (XM_Data.CurrentSelectLevelCount == XM_Data.DustWall_MaxLevelCount)
			{
				XM_Data.DustWall_MaxLevelCount++;
				PlayerPrefs.SetInt ("DustWall_MaxLevelCount", XM_Data.DustWall_MaxLevelCount);
				XM_Data.CurrentSelectLevelCount = XM_Data.DustWall_MaxLevelCount;
				SceneManager.LoadScene ("DustWall");
			}
			else
			{
				XM_Data.CurrentSelectLevelCount++;
				SceneManager.LoadScene ("DustWall");
			}
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
		{
			if (XM_Data.CurrentSelectLevelCount == XM_Data.IceWall_MaxLevelCount)
			{
				XM_Data.IceWall_MaxLevelCount++;
				PlayerPrefs.SetInt ("IceWall_MaxLevelCount", XM_Data.IceWall_MaxLevelCount);
				XM_Data.CurrentSelectLevelCount = XM_Data.IceWall_MaxLevelCount;
				SceneManager.LoadScene ("IceWall");
			}
			else
			{
				XM_Data.CurrentSelectLevelCount++;
				SceneManager.LoadScene ("IceWall");
			}

		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
		{
			if (XM_Data.CurrentSelectLevelCount == XM_Data.DustCastle_MaxLevelCount)
			{
				XM_Data.DustCastle_MaxLevelCount++;
				PlayerPrefs.SetInt ("DustCastle_MaxLevelCount", XM_Data.DustCastle_MaxLevelCount);
				XM_Data.CurrentSelectLevelCount = XM_Data.DustCastle_MaxLevelCount;
				SceneManager.LoadScene ("DustCastle");
			}
			else
			{
				XM_Data.CurrentSelectLevelCount++;
				SceneManager.LoadScene ("DustCastle");
			}
		}

	}

	//游戏失败后再来一次
	public void OnClickReplay()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		// Reloads the current map's scene with CurrentSelectLevelCount unchanged, so the same
		// level is played again.
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
		{
			SceneManager.LoadScene ("DustWall");
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
		{
			SceneManager.LoadScene ("IceWall");
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
		{
			SceneManager.LoadScene ("DustCastle");
		}
		if (gg != null)
		{
			gg.OnHideBanner();
		}
	}

	//好评
	public void OnReview()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}

		// Opens the store page, saves that the rate button was used and reports the review
		// achievement as complete; the result callback is empty.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.evlerix.gunstrike3d");
		XM_Data.hasClickRateBtn = 1;
		PlayerPrefs.SetInt ("hasClickRateBtn", XM_Data.hasClickRateBtn);
		Social.ReportProgress("ACHIEVEMENT_ID_REVIEW", 100.0f, (bool success) => {
		});
	}

	//分享
	public void Share()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		// Plays the button sound and reports the share achievement; nothing else happens here.
		Social.ReportProgress("ACHIEVEMENT_ID_SHARE", 100.0f, (bool success) => {
		});
	}

	//开启瞄准按钮
	public void EnableZoomBtn()
	{
		ZoomBtnCollider.enabled = true;
	}

	//关闭瞄准按钮
	public void DisableZoomBtn()
	{
		ZoomBtnCollider.enabled = false;
	}

	//点击瞄准按钮
	public void OnClickZoomBtn()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (zoomButtonSound, XM_SoundManager.SoundVolume, 0);
		}
		// Entering starts the camera zoom at once, and the sniper overlay follows 0.2 seconds
		// later through Invoke by name. Leaving undoes both at once.
		if (XM_Data.isInSniperZoomView == false)
		{
			EnterCameraZoomView ();
			Invoke ("EnterSniperZoomView", 0.2f);
		}
		else
		{
			QuitSniperZoomView ();
			QuitCameraZoomView ();
		}
	}

	//点击射击按钮(根据武器不同有不同操作)
	public void OnClickAttackBtn()
	{
		// With a sniper rifle the result depends on the view, the rounds in the weapon and the
		// spare clips. Outside the scope it fires and clears both flags. Scoped with no rounds and
		// no clips, it only leaves zoom. With one round it fires, leaves the scope after 0.1
		// seconds and flags a return after reload if clips remain. With more than one round it
		// flags a return after the shot. With no rounds but clips left, no branch matches.
		if (XM_Data.isSniperGunNow_b == true)
		{

			if (XM_Data.isInSniperZoomView == false)
			{
				AfterShootReturnToZoomView = false;
				AfterReloadReturnToZoomView = false;
				myVP_FPPlayerEventHandler.Attack.TryStart (true);
			}

			else if (myVP_FPPlayerEventHandler.CurrentWeaponAmmoCount.Get () == 0 && myVP_FPPlayerEventHandler.CurrentWeaponClipCount.Get () == 0)
			{
				QuitSniperZoomView ();
				QuitCameraZoomView ();

			}

			else if (myVP_FPPlayerEventHandler.CurrentWeaponAmmoCount.Get () == 1 && myVP_FPPlayerEventHandler.CurrentWeaponClipCount.Get () == 0)
			{
				AfterShootReturnToZoomView = false;
				AfterReloadReturnToZoomView = false;
				myVP_FPPlayerEventHandler.Attack.TryStart (true);
				Invoke ("QuitSniperZoomView", 0.1f);

			}

			else if (myVP_FPPlayerEventHandler.CurrentWeaponAmmoCount.Get () == 1 && myVP_FPPlayerEventHandler.CurrentWeaponClipCount.Get () > 0)
			{
				AfterShootReturnToZoomView = false;
				AfterReloadReturnToZoomView = true;
				myVP_FPPlayerEventHandler.Attack.TryStart (true);
				Invoke ("QuitSniperZoomView", 0.1f);

			}

			else if (myVP_FPPlayerEventHandler.CurrentWeaponAmmoCount.Get () > 1)
			{
				AfterShootReturnToZoomView = true;
				AfterReloadReturnToZoomView = false;
				myVP_FPPlayerEventHandler.Attack.TryStart (true);
				Invoke ("QuitSniperZoomView", 0.1f);

			}
		}

		else
		{
			// Other weapons fire directly, with no zoom handling.
			myVP_FPPlayerEventHandler.Attack.TryStart (true);
		}
	}

	//进入狙击瞄准视角
	public void EnterSniperZoomView()
	{
		// The flag is set even for non-sniper weapons, but only a sniper swaps the UI: it hides
		// the other controls and the weapon camera, shows ZoomPanel and applies the slider's zoom.
		XM_Data.isInSniperZoomView = true;
		if (XM_Data.isSniperGunNow_b == true)
		{
			XM_Utility.Activate (ControllerOther, false);
			myWeaponCamera.enabled = false;
			XM_Utility.Activate (ZoomPanel, true);
			OnChangeZoomView();
		}

	}
		
	//退出狙击瞄准视角
	public void QuitSniperZoomView()
	{ 
		XM_Data.isInSniperZoomView = false;
		// Restores a 60-degree view and rereads look sensitivity from the settings slider. This
		// undoes the value OnChangeZoomView wrote to XM_Data.LookSensitivity, and the restored
		// value is also saved.
		myCamera.fieldOfView = 60;
		XM_Utility.Activate (ZoomPanel, false);
		myWeaponCamera.enabled = true;
		XM_Utility.Activate (ControllerOther, true);
		OnChangeLookSensitivity();
	}

	//狙击视角变化
	public void OnChangeZoomView()
	{
		// A slider value of 0 keeps 60 degrees and 1 gives 20. At 0.5 the view is 40 degrees and
		// the sensitivity is 1 - 0.475 = 0.525, so aiming slows as zoom grows. The zoomed
		// sensitivity is not saved to PlayerPrefs.
		myCamera.fieldOfView = 60 - Round(ZoomSlider.value) * 40;
		XM_Data.LookSensitivity = 1 - 0.95f * ZoomSlider.value;
		LookSensitivityControl.OnUpdateSensitivity();

	}

	//进入镜头瞄准视角
	public void EnterCameraZoomView()
	{
		
		// Re-enables the weapon camera in case the sniper view turned it off, then starts the Zoom
		// activity.
		myWeaponCamera.enabled = true;
		myVP_FPPlayerEventHandler.Zoom.TryStart(true);
		XM_Data.isInCameraZoomView = true;  
		Debug.Log ("zoom start");

	}

	//退出镜头瞄准视角
	public void QuitCameraZoomView()
	{
		myWeaponCamera.enabled = true;
		// The weapon camera is re-enabled here as well, because EnterSniperZoomView may have
		// disabled it.
		myVP_FPPlayerEventHandler.Zoom.TryStop(true);

		XM_Data.isInCameraZoomView = false;

		Debug.Log ("zoom stop");
	}

	//重新加载武器子弹
	void ReloadGun()
	{
		myVP_FPPlayerEventHandler.Reload.TryStart(true);

	}

	//玩家死亡
	void OnPlayerDie()
	{
		// Controls are cut at once. OnGameOver shows the panel after one second and GameIsOver
		// follows after two, and each callback cancels its own timer handle.
		CanNotMoveAndShoot ();
		vp_Timer.Handle Timer=new vp_Timer.Handle();
		vp_Timer.In(1f,()=>{
			Timer.Cancel();
			OnGameOver();
		},Timer);
		vp_Timer.Handle Timer2=new vp_Timer.Handle();
		vp_Timer.In(2f,()=>{
			Timer2.Cancel();
			GameIsOver();
		},Timer2);

		myXM_PlayerInventory.OnUpdateAmmo();
		// Stopping by string works because LoadLevel started TimerCount by the same string name.
		// LeftSecondTime keeps the value it had when stopped.
		StopCoroutine ("TimerCount");
		GameOverLabel.text = "GAME OVER";
		EnemyHeadshotCountLabel_GameOver.text = EnemyHeadShotCount.ToString ();
		HeadshotRewardsCountLabel_GameOver.text = EnemyHeadShotCount + " X " + RewardsPerHeadshot;
		EnemyKillCountLabel_GameOver.text = EnemyKillCount.ToString ();
		KillRewardsCountLabel_GameOver.text = EnemyKillCount + " X " + RewardsPerKill;
		EnemyLeftCountLabel_GameOver.text = EnemyLeftCount.ToString();		
		//记录总死亡数
		XM_Data.TotalNumberOfDie++;
		PlayerPrefs.SetInt ("TotalNumberOfDie", XM_Data.TotalNumberOfDie);
	}

	//一个敌人死亡
	public void OnEnemyDie()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (getCoinSound, XM_SoundManager.SoundVolume, 0);
		}
		// Raising OnKillEnemy runs OnAddKillCoin through Awake's subscription, so the coins are
		// paid before the counters change.
		OnKillEnemy();
		EnemyKillCount ++; 
		EnemyLeftCount --;
		EnemyLeftCountLabel.text = EnemyLeftCount.ToString ();
		XM_Data.TotalNumberOfKillEnemies++;
		PlayerPrefs.SetInt ("TotalNumberOfKillEnemies", XM_Data.TotalNumberOfKillEnemies);
		// The total is above 0 right after the increment, so the first-kill achievement is
		// reported on every kill.
		if (XM_Data.TotalNumberOfKillEnemies > 0)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_FIRST_KILL", 100.0f, (bool success) => {
				if (success)
				{
				}
			});
		}
		// Clamped at 0 so the count never goes negative. Any later call that finds it at 0 runs
		// this whole pass sequence again.
		if (EnemyLeftCount <= 0)
		{
			EnemyLeftCount = 0;
			StopCoroutine ("TimerCount");
			// The map's unlocked maximum rises only when the level just cleared is the highest
			// unlocked one. Clearing level 7 with DustWall max 7 saves 8, while replaying level 3
			// leaves it unchanged.
			if (SceneManager.GetActiveScene().name == "DustWall" && CurrentLevelCount == XM_Data.DustWall_MaxLevelCount)
			{
				XM_Data.DustWall_MaxLevelCount++;
				PlayerPrefs.SetInt ("DustWall_MaxLevelCount", XM_Data.DustWall_MaxLevelCount);
			}
			if (SceneManager.GetActiveScene().name == "IceWall" && CurrentLevelCount == XM_Data.IceWall_MaxLevelCount)
			{
				XM_Data.IceWall_MaxLevelCount++;
				PlayerPrefs.SetInt ("IceWall_MaxLevelCount", XM_Data.IceWall_MaxLevelCount);

			}
			if (SceneManager.GetActiveScene().name == "DustCastle" && CurrentLevelCount == XM_Data.DustCastle_MaxLevelCount)
			{
				XM_Data.DustCastle_MaxLevelCount++;
				PlayerPrefs.SetInt ("DustCastle_MaxLevelCount", XM_Data.DustCastle_MaxLevelCount);
			}
			CanNotMoveAndShoot ();
			vp_Timer.Handle Timer=new vp_Timer.Handle();
			vp_Timer.In(1f,()=>{
				Timer.Cancel();
				OnPassLevel();
			},Timer);
			vp_Timer.Handle Timer2=new vp_Timer.Handle();
			vp_Timer.In(2f,()=>{
				Timer2.Cancel();
				GameIsOver();
			},Timer2);
			myXM_PlayerInventory.OnUpdateAmmo();
			EnemyHeadshotCount_PassLevel.text = EnemyHeadShotCount.ToString ();
			HeadshotRewardsCount_PassLevel.text = EnemyHeadShotCount +" X " + RewardsPerHeadshot;
			EnemyKillCount_PassLevel.text = EnemyKillCount.ToString ();
			KillRewardsCount_PassLevel.text = EnemyKillCount +" X " + RewardsPerKill;
			// With 100 seconds left on level 12 the labels show 1:40 and 100 X 3. OnUpdateCoin
			// adds the matching 300 coins when the panel opens.
			TimeLeftCount_PassLevel.text = (LeftSecondTime/ 60) +":"+ (LeftSecondTime % 60).ToString ("00") ;
			TimeLeftRewardsCount_PassLevel.text = LeftSecondTime +" X " +RewardsPerSecond;

		}
	}

	//爆头
	public void OnHeadShot()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (getMoneySound, XM_SoundManager.SoundVolume, 0);
		}
		// Raising OnHeadshotEnemy runs OnAddHeadshotCoin before the counters rise.
		OnHeadshotEnemy ();
		EnemyHeadShotCount ++;
		XM_Data.TotalNumberOfHeadshot++;
		PlayerPrefs.SetInt ("TotalNumberOfHeadshot", XM_Data.TotalNumberOfHeadshot);
		// The thresholds are cumulative and are reported again on every headshot once reached. At
		// a total of 25, for example, the 1, 10 and 20 achievements are each sent again.
		if (XM_Data.TotalNumberOfHeadshot > 0)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_HEADSHOT_1", 100.0f, (bool success) => {
				if (success)
				{
				}
			});
		}
		if (XM_Data.TotalNumberOfHeadshot >= 10)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_HEADSHOT_10", 100.0f, (bool success) => {
				if (success)
				{
				}
			});
		}
		if (XM_Data.TotalNumberOfHeadshot >= 20)
		{
			
			Social.ReportProgress("ACHIEVEMENT_ID_HEADSHOT_20", 100.0f, (bool success) => {
				if (success)
				{
				}
			});
		}
		if (XM_Data.TotalNumberOfHeadshot >= 30)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_HEADSHOT_30", 100.0f, (bool success) => {
				if (success)
				{
				}
			});
		}
		if (XM_Data.TotalNumberOfHeadshot >= 40)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_HEADSHOT_40", 100.0f, (bool success) => {
				if (success)
				{
				}
			});
		}
		if (XM_Data.TotalNumberOfHeadshot >= 50)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_HEADSHOT_50", 100.0f, (bool success) => {
				if (success)
				{
				}
			});
		}
			
	}

	//  进入设置面板
	public void OnClickSetBtn()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		// Pauses the game and, from now on, lets slider changes report the settings achievement.
		hasClickSettingBtn = true;
		vp_TimeUtility.Paused = true;
	}

	// 退出设置面板
	public void OnClickCloseSettingPanel()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (buttonSound, XM_SoundManager.SoundVolume, 0);
		}
		if (gg != null)
		{
			gg.OnHideBanner();
		}
		vp_TimeUtility.Paused = false;
	}

	//点击跳跃按钮
	public void OnClickJumpBtn()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (jumpSound, XM_SoundManager.SoundVolume, 0);
		}
	}

	// 视角灵敏度
	public void OnChangeLookSensitivity()
	{
		// Round keeps two decimals by truncation, so 0.678 becomes 0.67. The truncated value is
		// what gets saved and pushed to LookSensitivityControl.
		XM_Data.LookSensitivity = Round(LookSensitivity.value);
		PlayerPrefs.SetFloat ("LookSensitivity", XM_Data.LookSensitivity);
		LookSensitivityControl.OnUpdateSensitivity();
		if (hasClickSettingBtn)
		{
			OnUnlockSettingAchievement();
		}
	}

	//灵敏度平滑
	public void OnChangeSmoothSensitivity()
	{
		XM_Data.SmoothSensitivity = Round(SmoothSensitivity.value);
		PlayerPrefs.SetFloat ("SmoothSensitivity", XM_Data.SmoothSensitivity);
		// The rounded value is saved and applied directly as the touch input's mouse-look
		// smoothing weight.
		PlayerTouchSmooth.MouseLookSmoothWeight = XM_Data.SmoothSensitivity;
		if (hasClickSettingBtn)
		{
			OnUnlockSettingAchievement();
		}
	}

	//播放准备开始音效
	public void OnPlayReadyGoSound()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (readyGoSound, XM_SoundManager.SoundVolume, 0);
		}
	}
		
	//显示准备开始字样
	public void OnShowReadyGo()
	{
		// Activates the label and plays two clips, passing 2 and 4 as the third argument where
		// other calls pass 0.
		XM_Utility.Activate (ReadyGoLabel.gameObject, true);
		myXM_SoundManager.Play2DSound (enemyHasRespawnSound, XM_SoundManager.SoundVolume, 2);
		myXM_SoundManager.Play2DSound (moveOutSound, XM_SoundManager.SoundVolume, 4);
	}

	//隐藏准备开始字样
	public void OnHideReadyGo()
	{
		// Hides the label by making it transparent; the object stays active.
		ReadyGoLabel.alpha = 0;
	}

	//播放获取硬币音效
	public void OnPlayGetCoinSound()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (getCoinSound, XM_SoundManager.SoundVolume, 0);
		}
	}

	//获得爆头奖励
	public void OnAddHeadshotCoin()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (getCoinSound, XM_SoundManager.SoundVolume, 0);
		}
		// Adds the reward to the persisted coin total and to the running score of the selected map
		// only. With the field's default of 50, a headshot adds 50 to both.
		XM_Data.CoinCount += RewardsPerHeadshot;
		PlayerPrefs.SetInt ("CoinCount", XM_Data.CoinCount);
		MoneyCountLabel.text = XM_Data.CoinCount.ToString ();
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
		{
			XM_Data.TotalScore_DustWall += RewardsPerHeadshot;
			PlayerPrefs.SetInt ("TotalScore_DustWall", XM_Data.TotalScore_DustWall);
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
		{
			XM_Data.TotalScore_IceWall += RewardsPerHeadshot;
			PlayerPrefs.SetInt ("TotalScore_IceWall", XM_Data.TotalScore_IceWall);
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
		{
			XM_Data.TotalScore_DustCastle += RewardsPerHeadshot;
			PlayerPrefs.SetInt ("TotalScore_DustCastle", XM_Data.TotalScore_DustCastle);
		}
	}

	//杀敌获取奖励
	public void OnAddKillCoin()
	{
		if (myXM_SoundManager != null)
		{
			myXM_SoundManager.Play2DSound (getCoinSound, XM_SoundManager.SoundVolume, 0);
		}
		// Same bookkeeping as OnAddHeadshotCoin, using RewardsPerKill, which defaults to 100.
		XM_Data.CoinCount += RewardsPerKill;
		PlayerPrefs.SetInt ("CoinCount", XM_Data.CoinCount);
		MoneyCountLabel.text = XM_Data.CoinCount.ToString ();
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
		{
			XM_Data.TotalScore_DustWall += RewardsPerKill;
			PlayerPrefs.SetInt ("TotalScore_DustWall", XM_Data.TotalScore_DustWall);
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
		{
			XM_Data.TotalScore_IceWall += RewardsPerKill;
			PlayerPrefs.SetInt ("TotalScore_IceWall", XM_Data.TotalScore_IceWall);
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
		{
			XM_Data.TotalScore_DustCastle += RewardsPerKill;
			PlayerPrefs.SetInt ("TotalScore_DustCastle", XM_Data.TotalScore_DustCastle);
		}
	}

	//更新硬币
	public void OnUpdateCoin()
	{
		// Time bonus is seconds left times RewardsPerSecond, so 100 × 3 = 300, added to both coins
		// and the selected map's score.
		XM_Data.CoinCount += LeftSecondTime * RewardsPerSecond;
		PlayerPrefs.SetInt ("CoinCount", XM_Data.CoinCount);
		MoneyCountLabel.text = XM_Data.CoinCount.ToString ();
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
		{
			XM_Data.TotalScore_DustWall += LeftSecondTime * RewardsPerSecond;
			PlayerPrefs.SetInt ("TotalScore_DustWall", XM_Data.TotalScore_DustWall);
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
		{
			XM_Data.TotalScore_IceWall += LeftSecondTime * RewardsPerSecond;
			PlayerPrefs.SetInt ("TotalScore_IceWall", XM_Data.TotalScore_IceWall);
		}
		if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
		{
			XM_Data.TotalScore_DustCastle += LeftSecondTime * RewardsPerSecond;
			PlayerPrefs.SetInt ("TotalScore_DustCastle", XM_Data.TotalScore_DustCastle);
		}
	}

	//载入关卡
	void LoadLevel()
	{
		// Level bands are up to 15, 16 to 45, 46 to 60, then every 15 levels up to 105, then
		// everything above. Each band adds one enemy: DustWall starts at 5 and the other two maps
		// at 3, so level 50 gives 7 on DustWall and 5 elsewhere.
		int EnemyNumType_i = 1;
		if (CurrentLevelCount <= 15)
		{
			EnemyNumType_i = 1;
		}
			
		else if (CurrentLevelCount <= 45)
		{
			EnemyNumType_i = 2;
		}
		else if (CurrentLevelCount <= 60)
		{
			EnemyNumType_i = 3;
		}
		else if (CurrentLevelCount <= 75)
		{
			EnemyNumType_i = 4;
		}
		else if (CurrentLevelCount <= 90)
		{
			EnemyNumType_i = 5;
		}
		else if (CurrentLevelCount <= 105)
		{
			EnemyNumType_i = 6;
		}
		else  
		{
			EnemyNumType_i = 7;
		}

		switch (EnemyNumType_i)
		{
		case 1:
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
			{
				EnemyLeftCount = 5;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
			{
				EnemyLeftCount = 3;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
			{
				EnemyLeftCount = 3;
			}
			OnCreateEnemy (EnemyLeftCount);
			break;
		case 2:
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
			{
				EnemyLeftCount = 6;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
			{
				EnemyLeftCount = 4;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
			{
				EnemyLeftCount = 4;
			}
			OnCreateEnemy (EnemyLeftCount);
			break;
		case 3:
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
			{
				EnemyLeftCount = 7;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
			{
				EnemyLeftCount = 5;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
			{
				EnemyLeftCount = 5;
			}
			OnCreateEnemy (EnemyLeftCount);
			break;
		case 4:
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
			{
				EnemyLeftCount = 8;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
			{
				EnemyLeftCount = 6;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
			{
				EnemyLeftCount = 6;
			}
			OnCreateEnemy (EnemyLeftCount);
			break;
		case 5:
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
			{
				EnemyLeftCount = 9;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
			{
				EnemyLeftCount = 7;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
			{
				EnemyLeftCount = 7;
			}
			OnCreateEnemy (EnemyLeftCount);
			break;
		case 6:
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
			{
				EnemyLeftCount = 10;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
			{
				EnemyLeftCount = 8;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
			{
				EnemyLeftCount = 8;
			}
			OnCreateEnemy (EnemyLeftCount);
			break;
		case 7:
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
			{
				EnemyLeftCount = 11;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
			{
				EnemyLeftCount = 9;
			}
			if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
			{
				EnemyLeftCount = 9;
			}
			OnCreateEnemy (EnemyLeftCount);
			break;

		}
			
		// Unpauses, resets the clock to MaxSecondTime (180 shows as 3:00) and starts the countdown
		// by string name so that StopCoroutine can find it.
		EnemyLeftCountLabel.text = EnemyLeftCount.ToString ();
		vp_TimeUtility.Paused = false;
		LeftSecondTime = MaxSecondTime;
		TimeCountLabel.text = (MaxSecondTime / 60) + ":" + (MaxSecondTime % 60).ToString ("00");
		StartCoroutine ("TimerCount");
	}
		
	//创建敌人
	void OnCreateEnemy(int EnemyCount)
	{
		enemyListIdx.Clear ();
		// The count is clamped to the number of spawn points, because asking for more distinct
		// indices than exist would keep the redraw loop below running forever.
		if (EnemyCount > EnemyRespawnPoints.Length)
		{
			EnemyCount = EnemyRespawnPoints.Length;
		}
		for (int i = 0; i < EnemyCount; i++)
		{
			// Random.Range with ints excludes the upper bound, so each index is valid. Draws
			// repeat until they hit an unused point.
			int  Idx = UnityEngine.Random.Range (0, EnemyRespawnPoints.Length);
			while (enemyListIdx.Contains (Idx))
			{
				Idx = UnityEngine.Random.Range (0, EnemyRespawnPoints.Length);
			}
			enemyListIdx.Add (Idx);
			// Each enemy takes its point's position and rotation and is parented to the point's
			// parent.
			XM_Utility.Instantiate (enemyPrefab, EnemyRespawnPoints [Idx].transform.position, EnemyRespawnPoints [Idx].transform.rotation, EnemyRespawnPoints [Idx].transform.parent);
		}
	}

	//创建奖励箱
	void OnCreateCrate(GameObject CratePrefab, int CrateCount)
	{
		// Uses the same draw as OnCreateEnemy, but crates get identity rotation and become
		// children of the spawn point. crateListIdx is not cleared here, so points taken by
		// earlier calls stay excluded.
		if (CrateCount > CrateRespawnPoints.Length)
		{
			CrateCount = CrateRespawnPoints.Length;
		}
		for (int i = 0; i < CrateCount; i++)
		{
			int Idx = UnityEngine.Random.Range (0, CrateRespawnPoints.Length);
			while (crateListIdx.Contains (Idx))
			{
				Idx = UnityEngine.Random.Range (0, CrateRespawnPoints.Length);
			}
			crateListIdx.Add (Idx);
			XM_Utility.Instantiate (CratePrefab, CrateRespawnPoints [Idx].transform.position, Quaternion.identity, CrateRespawnPoints [Idx].transform);
		}
	}

	//销毁奖励箱
	void OnDeCreateCrate()
	{
		// Clears the used crate indices, then for each object tagged Crate calls
		// XM_Utility.Destroy and resets its damage handler to MaxHealth.
		crateListIdx.Clear ();
		GameObject[] CrateArray = GameObject.FindGameObjectsWithTag ("Crate");
		for (int i = 0; i < CrateArray.Length; i++)
		{
			XM_Utility.Destroy (CrateArray [i]);
			CrateArray [i].GetComponent<vp_DamageHandler>().CurrentHealth = CrateArray [i].GetComponent<vp_DamageHandler>().MaxHealth;
		}
	}

	//计时器
	IEnumerator TimerCount()
	{

		// Each tick waits one second of WaitForSeconds, which runs on scaled game time, then
		// decrements and redraws the clock.
		while (LeftSecondTime > 0)
		{

			yield return new WaitForSeconds(1);	
			LeftSecondTime--;
			// Seconds below 10 get a leading zero, so 65 shows as 1:05 and 179 as 2:59.
			if (LeftSecondTime % 60 < 10)
			{
				TimeCountLabel.text = (LeftSecondTime/ 60) +":0"+ (LeftSecondTime % 60) ;
			}
			else
			{
				TimeCountLabel.text = (LeftSecondTime/ 60) +":"+ (LeftSecondTime % 60) ;
			}

			// While the flag is set, each tick replays the low-health sound and activates
			// LowHealthBG; nothing in this class deactivates it.
			if (isLowHealth_b)
			{
				if (myXM_SoundManager != null)
				{
					myXM_SoundManager.Play2DSound (lowHealthSound, XM_SoundManager.SoundVolume, 0);
				}
				XM_Utility.Activate (LowHealthBG, true);

			}
			// The run-out clip plays once, at exactly 10. From 9 down to 0 the low-time clip plays
			// every second.
			if (LeftSecondTime == 10 && myXM_SoundManager != null)
			{
				myXM_SoundManager.Play2DSound (timeIsRunOutSound, XM_SoundManager.SoundVolume, 0);			
			}
				
			if (LeftSecondTime < 10 && myXM_SoundManager != null)
			{
				
				myXM_SoundManager.Play2DSound (lowTimeSound, XM_SoundManager.SoundVolume, 0);		
			}
		}
		// Reached when the first loop exits. yield break makes this loop run once, giving the same
		// ending as OnPlayerDie with TIME OUT as the title.
		while (LeftSecondTime <= 0)
		{
			LeftSecondTime = 0;
			isTimeOut_b = true;
			CanNotMoveAndShoot ();
			vp_Timer.Handle Timer=new vp_Timer.Handle();
			vp_Timer.In(1f,()=>{
				Timer.Cancel();
				OnGameOver();
			},Timer);
			vp_Timer.Handle Timer2=new vp_Timer.Handle();
			vp_Timer.In(2f,()=>{
				Timer2.Cancel();
				GameIsOver();
			},Timer2);
			myXM_PlayerInventory.OnUpdateAmmo();
			GameOverLabel.text = "TIME  OUT!";
			EnemyHeadshotCountLabel_GameOver.text = EnemyHeadShotCount.ToString ();
			HeadshotRewardsCountLabel_GameOver.text = EnemyHeadShotCount +" X "+ RewardsPerHeadshot;
			EnemyKillCountLabel_GameOver.text = EnemyKillCount.ToString ();
			KillRewardsCountLabel_GameOver.text = EnemyKillCount +" X " +RewardsPerKill;
			EnemyLeftCountLabel_GameOver.text = EnemyLeftCount.ToString ();
			yield break;

		}
	}

	//不能开枪和移动
	void CanNotMoveAndShoot()
	{
		// Input is blocked only by disabling these two touch colliders, and CanMoveAndShoot
		// re-enables them.
		MoveCollider.enabled = false;
		ShootCollider.enabled = false;
	}

	//可以开枪和移动
	void CanMoveAndShoot()
	{
		MoveCollider.enabled = true;
		ShootCollider.enabled = true;
	}

	//获取小数点后两位
	float Round(float f)
	{
		// Truncates toward zero to two decimals. For 1.239 the fraction becomes 23.9, hundredths
		// becomes 23 and the result is 1.23.
		float fraction =  f- (int) f ;
		fraction *= 100;
		int hundredths = (int) fraction;
		return (int) f + ((float)hundredths / 100) ;
	}

	//观看游戏失败后的插屏广告
	public void OnShowInterstitial_GameOver()
	{
		// Delays the ad by one second through Invoke by name.
		Invoke ("ShowInterstitial_GameOver", 1);
	}

	//显示游戏失败后的插屏广告
	void ShowInterstitial_GameOver()
	{
		// Tries gg.interstitial_gameover first, then gg.interstitial_other. If neither IsLoaded,
		// it calls OnShowBanner and RequestInterstitial_GameOver on gg.
		if (gg.interstitial_gameover.IsLoaded())
		{
			gg.OnShowInterstitial_GameOver ();
		}
		else if(gg.interstitial_other.IsLoaded())
		{
			gg.OnShowInterstitial_Other ();
		}
		else
		{
			gg.OnShowBanner ();
			gg.RequestInterstitial_GameOver ();
		}

	}

	//观看主界面插屏广告
	public void OnShowInterstitial_Other()
	{

		// Calls gg.OnShowInterstitial_Other when interstitial_other IsLoaded. Otherwise it calls
		// OnShowBanner and RequestInterstitial_Other on gg.
		if (gg.interstitial_other.IsLoaded())
		{
			gg.OnShowInterstitial_Other ();
		}
		else 
		{
			gg.OnShowBanner ();
			gg.RequestInterstitial_Other ();
		}
	}

	//显示横幅广告
	public void OnShowBanner()
	{
		gg.OnShowBanner ();
	}

	//解锁设置后解锁对应成就
	public void OnUnlockSettingAchievement()
	{
		// Reported as complete, with an empty callback, on every sensitivity change after the
		// settings button has been pressed.
		Social.ReportProgress("ACHIEVEMENT_ID_SETTINGS", 100.0f, (bool success) => {
		});
	}

}
