/*
 * Drives the Home scene with the same sends, slides and waits that player input causes, then
 * checks labels, sprites, visibility, PlayerPrefs and the game's static data. Each test loads Home
 * on the world and statics the base class has just reset. Where saved progress matters, the test
 * seeds PlayerPrefs before Load. Restart followed by a second Load shows that a value survived
 * only through PlayerPrefs. Objects are looked up by name in the live hierarchy, and ad and store
 * effects are read from the ad stubs' test flags and from lines in Debug.Logged.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The Home jobs H1-H17, one test each, then the rules they rest on: the Home scene built by the
/// example's builder, driven by the host's sends, slides and waits.
/// </summary>
public class HomeTests : GameTest
{
    /// <summary>
    /// The log line the tests expect when the game opens its own store page; H11 uses it to tell a
    /// low-star submit from a five-star one.
    /// </summary>
    const string Store = "OpenURL: https://play.google.com/store/apps/details?id=com.evlerix.gunstrike3d";

    /// <summary>
    /// Runs after the base constructor, so every test starts with neither the Unity video nor the
    /// rewarded video ready. Tests that need one set the flag and clear it again afterward.
    /// </summary>
    public HomeTests()
    {
        Advertisement.TestReady = false;
        RewardBasedVideoAd.Instance.TestLoaded = false;
    }

    static XM_HomeBtn Home => Host.Find("Home").GetComponent<XM_HomeBtn>();
    static GG Ads => Host.Find("GG").GetComponent<GG>();

    /// <summary>
    /// Reads activeInHierarchy, so a child of a hidden panel counts as hidden even when its own
    /// activeSelf is true. Tests that care about the object's own flag read activeSelf directly.
    /// </summary>
    static bool Shown(string name) => Host.Find(name).activeInHierarchy;

    static string Sprite(string name) => Host.Find(name).GetComponent<UISprite>().spriteName;

    static float Slider(string name) => Host.Find(name).GetComponent<UISlider>().value;

    static AudioSource Source(string name) => Host.Find(name).GetComponent<AudioSource>();

    /// <summary> A tap as the program makes it: the send, then a few frames. </summary>
    static void Tap(string name, string message, int times = 1)
    {
        // Each tap waits 0.1 s so that effects deferred by a frame or a short tween are visible to
        // the next assertion. Calls to Host.Send that skip the wait check what happens at once.
        for (int i = 0; i < times; i++)
        {
            // A tap on an object that Send refuses fails the test here. To check a refusal, call
            // Host.Send directly, as H17 does.
            Assert.True(Host.Send(name, message));
            Host.Wait(0.1f);
        }
    }

    /// <summary> The clips of the sounds XM_SoundManager is playing now. </summary>
    static string[] Sounds() =>
        Host.Find("XM_SoundManager").GetComponentsInChildren<AudioSource>().Select(s => s.clip.name).ToArray();

    /// <summary>
    /// The page is the number of NextGun taps from the first item. By H5 and the buying test the
    /// order is 0 BodyArmor, 1 Deagle, 2 AK47, 3 M4A1, 4 MAC10.
    /// </summary>
    static void OpenShopAt(int page)
    {
        Tap("ShopBtn", "OnClickShopBtn");
        Tap("NextGunBtn", "OnClickNextGun", page);
    }

    /// <summary>
    /// Seeds coins, a score, a slider value and an owned M4A1 with 60 bullets, then expects each to
    /// appear after Load. An owned weapon shows its clip panel and hides its buy button. The error
    /// line is logged during start-up, and both play buttons start hidden.
    /// </summary>
    [Fact]
    public void H1_StartShowsSavedProgressAndHidesPlay()
    {
        PlayerPrefs.SetInt("CoinCount", 2500);
        PlayerPrefs.SetInt("TotalScore_IceWall", 340);
        PlayerPrefs.SetFloat("LookSensitivity", 0.3f);
        PlayerPrefs.SetInt("has_M4A1_Count", 1);
        PlayerPrefs.SetInt("has_M4A1Bullet_Count", 60);
        Load("Home");
        Assert.Equal(2500, XM_Data.CoinCount);
        Assert.Equal("2500", Text("CoinCount"));
        Assert.Equal("340", Text("TotalScore_IceWall"));
        Assert.Equal(0.3f, Slider("LookSensitivitySlider"));
        Assert.True(Host.Find("M4A1ClipPanel").activeSelf);
        Assert.False(Host.Find("BuyM4A1Btn").activeSelf);
        Assert.Equal("60", Text("hasM4A1BulletCount"));
        Assert.True(Shown("HomePanel"));
        Assert.False(Shown("RatePanel"));
        Assert.False(Host.Find("HomePlayBtn").activeSelf);
        Assert.False(Host.Find("PlayBtn").activeSelf);
        Assert.Contains("ERROR: lordator.app", Debug.Logged);
    }

    /// <summary>
    /// Sounds() is read right after Send with no wait: muting effects still plays the button click,
    /// but once music is also muted the next click plays nothing. Music stops at once on mute and
    /// resumes on the unmuting tap.
    /// </summary>
    [Fact]
    public void H2_SoundSettingsMuteAndSetVolume()
    {
        Load("Home");
        AudioSource music = Source("XM_HomeMusicManager");
        Host.Send("FXSoundBtn", "OnClickFXSoundBtn");
        Assert.Equal(new[] { "Button" }, Sounds());
        Assert.True(XM_SoundManager.isMuteFXSound_b);
        Assert.True(Shown("FXMuteTex"));
        Host.Wait(2);
        Assert.True(music.isPlaying);
        Host.Send("MusicSoundBtn", "OnClickMusicSoundBtn");
        Assert.Empty(Sounds());
        Assert.True(XM_SoundManager.isMuteMusic_b);
        Assert.True(Shown("MusicMuteTex"));
        Assert.False(music.isPlaying);
        Tap("MusicSoundBtn", "OnClickMusicSoundBtn");
        Assert.False(Shown("MusicMuteTex"));
        Assert.True(music.isPlaying);
        // The volume is truncated to two decimals, not rounded: 0.567 becomes 0.56, and the same
        // value reaches the music source.
        Host.Slide("VolumeSlider", 0.567f);
        Assert.Equal(0.56f, XM_SoundManager.SoundVolume);
        Assert.Equal(0.56f, music.volume);
    }

    [Fact]
    public void H3_SensitivitySlidersAreSavedAndShownAfterRestart()
    {
        Load("Home");
        Host.Slide("SmoothSensitivitySlider", 1f);
        Assert.Equal(1f, XM_Data.SmoothSensitivity);
        // Sensitivities follow the same truncation (0.678 to 0.67, 0.251 to 0.25). After Restart
        // they come back only from PlayerPrefs, both on the sliders and in XM_Data.
        Host.Slide("LookSensitivitySlider", 0.678f);
        Host.Slide("SmoothSensitivitySlider", 0.251f);
        Assert.Equal(0.67f, XM_Data.LookSensitivity);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("SmoothSensitivity"));
        Restart();
        Load("Home");
        Assert.Equal(0.67f, Slider("LookSensitivitySlider"));
        Assert.Equal(0.25f, Slider("SmoothSensitivitySlider"));
        Assert.Equal(0.25f, XM_Data.SmoothSensitivity);
    }

    /// <summary>
    /// The active tab shows sprite ng_03 and the others ng_01. For the More tab the button's
    /// pressed and normal sprites are switched as well.
    /// </summary>
    [Fact]
    public void H4_TabsSwitchContentAndSpritesAndPriceTheArmour()
    {
        PlayerPrefs.SetInt("has_BodyArmor_Count", 40);
        Load("Home");
        Tap("ShopBtn", "OnClickShopBtn");
        Assert.True(Shown("ShopContent"));
        Assert.Equal(new[] { "ng_03", "ng_01", "ng_01" }, new[] { Sprite("ShopBtn"), Sprite("MapBtn"), Sprite("MoreBtn") });
        Assert.Equal("40", Text("hasBodyArmorCount"));
        // With 40 armour owned, 60 is missing from the full 100, and the price of 300 works out to
        // 5 coins per point.
        Assert.Equal("X 60", Text("shouldBuyBodyArmorCount"));
        Assert.Equal("300", Text("BodyArmorPriceCount"));
        Tap("MapBtn", "OnClickMapBtn");
        Assert.False(Shown("ShopContent"));
        Assert.True(Shown("MapContent"));
        Assert.Equal(new[] { "ng_01", "ng_03", "ng_01" }, new[] { Sprite("ShopBtn"), Sprite("MapBtn"), Sprite("MoreBtn") });
        Tap("MoreBtn", "OnClickMoreBtn");
        Assert.False(Shown("MapContent"));
        Assert.True(Shown("MoreContent"));
        Assert.Equal("ng_03", Host.Find("MoreBtn").GetComponent<UIButton>().pressedSprite);
        Assert.Equal("ng_01", Host.Find("MapBtn").GetComponent<UIButton>().normalSprite);
    }

    /// <summary>
    /// OpenShopAt(0) selects BodyArmor. Two taps reach AK47 with its page and model shown; each
    /// PreGun tap steps back one item and swaps the model shown.
    /// </summary>
    [Fact]
    public void H5_BrowsingTheShopSelectsTheItemAndShowsItsModel()
    {
        Load("Home");
        OpenShopAt(0);
        Assert.Equal(XM_Data.MyGun.BodyArmor, XM_Data.CurrentSelectedGun);
        Tap("NextGunBtn", "OnClickNextGun", 2);
        Assert.True(Shown("02_AK47"));
        Assert.Equal(XM_Data.MyGun.AK47, XM_Data.CurrentSelectedGun);
        Assert.True(Shown("Gun_AK47"));
        Assert.False(Shown("Gun_BodyArmor"));
        Tap("PreGunBtn", "OnClickPreGun");
        Assert.False(Shown("02_AK47"));
        Assert.Equal(XM_Data.MyGun.Deagle, XM_Data.CurrentSelectedGun);
        Assert.True(Shown("Gun_Deagle"));
        Assert.False(Shown("Gun_AK47"));
        Tap("PreGunBtn", "OnClickPreGun");
        Assert.True(Shown("Gun_BodyArmor") && !Shown("Gun_Deagle"));
    }

    /// <summary>
    /// Starting from the default 1000 coins, the M4A1 costs 900, leaving 100, and comes with 30
    /// bullets. The buy button is still present right after the tap and is gone 0.3 s later.
    /// </summary>
    [Fact]
    public void H6_BuyingAWeaponTakesCoinsGivesAmmoAndRemovesTheButton()
    {
        Load("Home");
        OpenShopAt(3);
        Tap("BuyM4A1Btn", "BuyM4A1");
        Assert.Equal("100", Text("CoinCount"));
        Assert.Equal(100, PlayerPrefs.GetInt("CoinCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("has_M4A1_Count"));
        Assert.Equal(30, PlayerPrefs.GetInt("has_M4A1Bullet_Count"));
        Assert.Equal("30", Text("hasM4A1BulletCount"));
        Assert.True(Shown("M4A1ClipPanel"));
        Assert.Equal("You get a M4A1 !", Text("Tips"));
        Host.Wait(0.3f);
        Assert.Null(Host.Find("BuyM4A1Btn"));
    }

    /// <summary>
    /// The first tap with 50 coins must be refused. Otherwise the coin check below would not be
    /// 900.
    /// </summary>
    [Fact]
    public void H7_BuyingAClipPlaysTheTweenWhoseEndAddsTheClip()
    {
        PlayerPrefs.SetInt("CoinCount", 50);
        Load("Home");
        OpenShopAt(2);
        // With 1000 coins the clip is not paid for at the tap. The flying-bullet object is shown
        // and coins stay at 1000 until its tween ends.
        Tap("BuyAK47ClipBtn", "BuyAK47Clip");
        XM_Data.CoinCount = 1000;
        Tap("BuyAK47ClipBtn", "BuyAK47Clip");
        Assert.True(Shown("AK47AniBullet"));
        Assert.Equal(1000, XM_Data.CoinCount);
        // After one second the tween has ended. The bullet is hidden and put back at local
        // position (150, 250, 0), 100 coins are charged (1000 to 900), and the new ammo total of
        // 390 is saved.
        Host.Wait(1);
        Assert.False(Shown("AK47AniBullet"));
        Assert.Equal(new Vector3(150, 250, 0), Host.Find("AK47AniBullet").transform.localPosition);
        Assert.Equal("900", Text("CoinCount"));
        Assert.Equal("390", Text("hasAK47BulletCount"));
        Assert.Equal(900, PlayerPrefs.GetInt("CoinCount"));
        Assert.Equal(390, PlayerPrefs.GetInt("has_AK47Bullet_Count"));
    }

    /// <summary>
    /// From 0 armour the full 100 points at 5 coins each cost 500, so 1000 coins become 500.
    /// Afterwards the missing count and the price both read 0.
    /// </summary>
    [Fact]
    public void H8_BuyingBodyArmourFillsItWhenTheTweenEnds()
    {
        Load("Home");
        OpenShopAt(0);
        Tap("BuyBodyArmorBtn", "BuyBodyArmor");
        Host.Wait(1);
        Assert.Equal("500", Text("CoinCount"));
        Assert.Equal(100, PlayerPrefs.GetInt("has_BodyArmor_Count"));
        Assert.Equal("100", Text("hasBodyArmorCount"));
        Assert.Equal("X 0", Text("shouldBuyBodyArmorCount"));
        Assert.Equal("0", Text("BodyArmorPriceCount"));
        Assert.Equal("You get an Body Armor !", Text("Tips"));
        Assert.False(Shown("BodyArmorAni"));
    }

    /// <summary>
    /// Level slots show 15 levels per page, at 1, 16 and 31. With a saved maximum of 17, the map
    /// tab opens the page starting at 16 and selects 17. Slot 0 (level 16) is green as unlocked,
    /// slot 1 (level 17) shows the Fire sprite as selected, and slot 2 (level 18) is white as
    /// locked.
    /// </summary>
    [Fact]
    public void H9_MapTabPicksTheFurthestLevelAndSlotsSelectLevels()
    {
        PlayerPrefs.SetInt("DustWall_MaxLevelCount", 17);
        Load("Home");
        Tap("MapBtn", "OnClickMapBtn");
        UISprite[] slots = Home.LevelBGs;
        Assert.Equal(17, XM_Data.CurrentSelectLevelCount);
        Assert.Equal("16", Home.LevelLabels[0].text);
        Assert.Equal("Fire", slots[1].spriteName);
        Assert.Equal(Color.green, slots[0].color);
        Assert.Equal(Color.white, slots[2].color);
        // On the page starting at 1 every level is at or below 17, so all slots are green and
        // labelled. Selecting level 5 replaces that slot's label with the Fire sprite.
        Tap("PrePageBtn", "OnClickPrePage");
        Assert.Equal("1", Home.LevelLabels[0].text);
        Assert.All(slots, s => Assert.Equal(Color.green, s.color));
        Assert.All(Home.LevelLabels, label => Assert.True(label.enabled));
        Tap("5", "OnClick");
        Assert.Equal(5, XM_Data.CurrentSelectLevelCount);
        Assert.Equal("Fire", slots[4].spriteName);
        Assert.False(Home.LevelLabels[4].enabled);
        // Switching to IceWall, with no saved progress, selects its level 1. Switching back
        // restores DustWall's furthest level, 17, rather than the 5 picked by hand.
        Tap("NextMapBtn", "OnClickNextMapBtn");
        Assert.True(Shown("02_IceWall"));
        Assert.False(Shown("01_DustWall"));
        Assert.Equal(XM_Data.MyMap.IceWall, XM_Data.CurrentSelectedMap);
        Assert.Equal(1, XM_Data.CurrentSelectLevelCount);
        Assert.Equal("Fire", slots[0].spriteName);
        Assert.Equal(Color.white, slots[1].color);
        Tap("PreMapBtn", "OnClickPreMapBtn");
        Assert.True(Shown("01_DustWall"));
        Assert.Equal(XM_Data.MyMap.DustWall, XM_Data.CurrentSelectedMap);
        Assert.Equal(17, XM_Data.CurrentSelectLevelCount);
    }

    /// <summary>
    /// The More tab selects HunterWall. The maximum is set in XM_Data after Load, so only the
    /// refresh done by LevelModeBtn shows it.
    /// </summary>
    [Fact]
    public void H10_HunterWallLevelModeLocksAndHighlightsLevels()
    {
        Load("Home");
        Tap("MoreBtn", "OnClickMoreBtn");
        Assert.Equal(XM_Data.MyMap.HunterWall, XM_Data.CurrentSelectedMap);
        XM_Data.HunterWall_MaxLevelCount = 3;
        // With a maximum of 3, the first three of the eight lock sprites read move and the rest
        // move_lock, and level 3 (index 2) is highlighted.
        Tap("LevelModeBtn", "HunterWall_LevelMode_Selected");
        XM_MapLevelSelect picker = Host.Find("03_HunterWall").GetComponent<XM_MapLevelSelect>();
        Assert.Equal("move move move move_lock move_lock move_lock move_lock move_lock",
            string.Join(" ", picker.LevelLockedTexture.Select(go => go.GetComponent<UISprite>().spriteName)));
        Assert.True(picker.LevelSelectedTexture[2].activeSelf);
        Assert.Equal(3, XM_Data.HunterWall_CurrentLevelCount);
        // ChangeLevelIndex changes only the current level; the last level and the highlight follow
        // only on LevelSelected.
        Tap("2", "ChangeLevelIndex");
        Assert.Equal(2, XM_Data.HunterWall_CurrentLevelCount);
        Assert.Equal(3, XM_Data.HunterWall_LastLevelCount);
        Tap("03_HunterWall", "LevelSelected");
        Assert.True(picker.LevelSelectedTexture[1].activeSelf);
        Assert.False(picker.LevelSelectedTexture[2].activeSelf);
        Tap("1", "ChangeLevelIndex");
        Tap("03_HunterWall", "LevelSelected");
        Assert.False(picker.LevelSelectedTexture[1].activeSelf);
    }

    /// <summary>
    /// A saved play count of 1 makes Load open the rate panel in place of the home panel.
    /// </summary>
    [Fact]
    public void H11_RatePromptRecordsStarsSubmitsAndIsNotShownAgain()
    {
        PlayerPrefs.SetInt("NumberOfPlayTime", 1);
        Load("Home");
        Assert.True(Shown("RatePanel"));
        Assert.False(Shown("HomePanel"));
        Tap("Star5Btn", "OnClick5StarBtn");
        Assert.True(Shown("Star5") && Shown("RateThanks") && Shown("SubmitBtn"));
        Assert.Equal("- Like -", Text("RateTips"));
        // Three stars hide star 4 and the thanks line and change the tip. Each star tap redraws
        // the panel from the chosen count.
        Tap("Star3Btn", "OnClick3StarBtn");
        Assert.True(Shown("Star3") && !Shown("Star4"));
        Assert.Equal("- Not Like -", Text("RateTips"));
        Assert.False(Shown("RateThanks"));
        // Submitting with three stars records hasClickRateBtn but opens no store page. A later
        // five-star submit does open it.
        Tap("SubmitBtn", "OnClickSubmitBtn");
        Assert.DoesNotContain(Store, Debug.Logged);
        Assert.Equal(1, PlayerPrefs.GetInt("hasClickRateBtn"));
        Tap("Star5Btn", "OnClick5StarBtn");
        Tap("SubmitBtn", "OnClickSubmitBtn");
        Assert.Contains(Store, Debug.Logged);
        Tap("CloseRateBtn", "OnCloseRatePanel");
        Assert.False(Shown("RatePanel"));
        Assert.True(Shown("HomePanel") && Shown("ShopBtn"));
        // After Restart the saved hasClickRateBtn keeps the panel closed, even though the play
        // count is unchanged.
        Restart();
        Load("Home");
        Assert.False(Shown("RatePanel"));
        Assert.True(Shown("HomePanel"));
    }

    /// <summary>
    /// Exit shows the interstitial only because its test flag marks it loaded.
    /// </summary>
    [Fact]
    public void H12_ExitShowsALoadedInterstitialAndQuitEnds()
    {
        Load("Home");
        InterstitialAd ad = Ads.interstitial_other;
        ad.TestLoaded = true;
        Tap("ExitBtn", "OnClickExitBtn");
        Assert.Equal(1, ad.ShownCount);
        // After being shown, the interstitial is replaced by a new instance, so a later exit does
        // not reuse the spent one.
        Assert.NotSame(ad, Ads.interstitial_other);
        Tap("BackBtn", "OnClickBackGameBtn");
        Assert.False(Application.HasQuit);
        Tap("QuitBtn", "OnClickQuitGameBtn");
        Assert.True(Application.HasQuit);
    }

    /// <summary>
    /// Share and Review report their achievements, and Review also saves hasClickRateBtn. The order
    /// of the expected URLs is the order of the taps, because Debug.Logged keeps lines in the order
    /// they were written.
    /// </summary>
    [Fact]
    public void H13_LinksOpenTheirPagesAndReviewIsSaved()
    {
        Load("Home");
        Tap("ShareBtn", "OnClickShareBtn");
        Tap("ReviewBtn", "OnClickReviewBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("hasClickRateBtn"));
        Assert.Contains("ReportProgress: ACHIEVEMENT_ID_SHARE", Debug.Logged);
        Assert.Contains("ReportProgress: ACHIEVEMENT_ID_REVIEW", Debug.Logged);
        Tap("MoreBtn", "OnClickMoreBtn");
        Tap("PrivacyBtn", "OnClickPrivacyBtn");
        Tap("ShootHunterGunKillerBtn", "OnClickShootHunterGunKiller");
        Tap("DungeonSurviveBtn", "OnClickDungeonSurvive");
        Tap("MrSkeletonShootBtn", "OnClickMrSkeletonShoot");
        Assert.Equal(new[]
        {
            Store,
            "OpenURL: https://sites.google.com/view/evlerix",
            "OpenURL: https://play.google.com/store/apps/details?id=com.landator.shootingstriker",
            "OpenURL: https://play.google.com/store/apps/details?id=com.lanlato.dungeonsurvive",
            "OpenURL: https://play.google.com/store/apps/details?id=com.jaltatec.mrskeletonshoot",
        }, Debug.Logged.Where(l => l.StartsWith("OpenURL")));
    }

    /// <summary>
    /// Not ready, skipped and failed each set a tip and pay nothing, so coins stay at the default
    /// 1000. Only a finished video adds 500, giving 1500, which is shown and saved.
    /// </summary>
    [Fact]
    public void H14_RewardedVideoPaysOnlyWhenFinished()
    {
        Load("Home");
        Tap("RewardVideoBtn", "OnShowRewardedAd");
        Assert.Equal("Video Is Not Ready !", Text("Tips"));
        Advertisement.TestReady = true;
        // The flag stays set across the next taps. The test clears it after the finished video so
        // that no later check sees a ready ad.
        Advertisement.TestResult = ShowResult.Skipped;
        Tap("RewardVideoBtn", "OnShowRewardedAd");
        Assert.Equal("Video Was Skipped !", Text("Tips"));
        Advertisement.TestResult = ShowResult.Failed;
        Tap("RewardVideoBtn", "OnShowRewardedAd");
        Assert.Equal("Video Was Failed To Be Shown !", Text("Tips"));
        Assert.Equal(1000, XM_Data.CoinCount);
        Advertisement.TestResult = ShowResult.Finished;
        Tap("RewardVideoBtn", "OnShowRewardedAd");
        Advertisement.TestReady = false;
        Assert.Equal("Free add 500 coins !", Text("Tips"));
        Assert.Equal("1500", Text("CoinCount"));
        Assert.Equal(1500, PlayerPrefs.GetInt("CoinCount"));
    }

    /// <summary>
    /// At start GG requests a banner and shows it. Since the ad service is not available, two
    /// interstitial load failures are logged.
    /// </summary>
    [Fact]
    public void H15_GGRequestsAdsAtStartAndShowsThem()
    {
        Load("Home");
        GG gg = Ads;
        BannerView banner = Private<BannerView>(gg, "bannerView");
        Assert.True(gg.hasRequestBanner && gg.isShowingBanner);
        // OnHideBanner clears both the banner stub's Shown and GG's isShowingBanner, and
        // OnShowBanner shows the same banner object again.
        Assert.Equal(2, Debug.Logged.Count(l => l == "HandleInterstitialFailedToLoad event received with message: no ad service"));
        Tap("GG", "OnHideBanner");
        Assert.False(banner.Shown || gg.isShowingBanner);
        Tap("GG", "OnShowBanner");
        Assert.True(banner.Shown);
        Tap("GG", "OnHideBanner");
        Assert.False(banner.Shown);
        InterstitialAd over = gg.interstitial_gameover;
        over.TestLoaded = true;
        Tap("GG", "OnShowInterstitial_GameOver");
        Assert.Equal(1, over.ShownCount);
        Assert.NotSame(over, gg.interstitial_gameover);
        // The count is read first because RewardBasedVideoAd.Instance is shared. Not loaded logs
        // 222, while loaded logs 111 and shows exactly one video.
        RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
        int shown = video.ShownCount;
        Tap("GG", "OnShowRewardBasedVideo");
        Assert.Contains("222", Debug.Logged);
        video.TestLoaded = true;
        Tap("GG", "OnShowRewardBasedVideo");
        video.TestLoaded = false;
        Assert.Contains("111", Debug.Logged);
        Assert.Equal(shown + 1, video.ShownCount);
    }

    /// <summary>
    /// Menu music and the background sound are still silent at 1.3 s and both play by 1.5 s.
    /// </summary>
    [Fact]
    public void H16_MenuMusicStartsLateAndTheNPCWalksThenDances()
    {
        Load("Home");
        AudioSource music = Source("XM_HomeMusicManager");
        // Together with the 0.1 s frames run by Load, this waits until just before the start delay
        // ends.
        Host.Wait(1.3f);
        Assert.False(music.isPlaying || Source("XM_HomeBGSound").isPlaying);
        Host.Wait(0.2f);
        Assert.True(music.isPlaying && Source("XM_HomeBGSound").isPlaying);
        Transform npc = Host.Find("HomeNPC").transform;
        Animator animator = npc.GetComponentInChildren<Animator>();
        // The NPC starts at z 0. By about 2 s it is running and between 1 and 2.5. By about 4 s it
        // is dancing near 5, so it has stopped moving forward.
        Assert.Equal(0f, npc.position.z);
        Host.Wait(2);
        Assert.True(animator.GetBool("IsRun"));
        Assert.InRange(npc.position.z, 1f, 2.5f);
        Host.Wait(2);
        Assert.True(animator.GetBool("IsDance"));
        Assert.InRange(npc.position.z, 4.9f, 5.2f);
        // Muting music before Load means neither source starts, even well past the usual start
        // delay.
        Restart();
        XM_SoundManager.isMuteMusic_b = true;
        Load("Home");
        Host.Wait(2);
        Assert.False(Source("XM_HomeMusicManager").isPlaying || Source("XM_HomeBGSound").isPlaying);
    }

    /// <summary>
    /// Both play buttons are inactive, so Send refuses them. The handlers are then called directly
    /// on the XM_HomeBtn component.
    /// </summary>
    [Fact]
    public void H17_PlayIsHiddenAndLoadsLoadingBehindTheCheck()
    {
        Load("Home");
        Assert.False(Host.Send("PlayBtn", "OnClickPlay"));
        Assert.False(Host.Send("HomePlayBtn", "OnClickHomePlayBtn"));
        Host.Find("PlayBtn").SetActive(true);
        Home.OnClickHomePlayBtn();
        // The count is 2 because start-up already logged this line once (see H1) and
        // OnClickHomePlayBtn logs it again, then hides PlayBtn.
        Assert.Equal(2, Debug.Logged.Count(l => l == "ERROR: lordator.app"));
        Assert.False(Host.Find("PlayBtn").activeSelf);
        // The Loading scene takes effect only on the next frame, hence the wait. The home panel is
        // then gone, while the sound manager is still found by its tag.
        Home.OnClickPlay();
        Host.Wait(0.1f);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Assert.Null(Host.Find("HomePanel"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("XM_SoundManager"));
    }

    /// <summary>
    /// 950 coins cover the M4A1 (900), leaving 50. The untimed first Send makes the purchase, and
    /// the following tap is refused as already owned.
    /// </summary>
    [Fact]
    public void Buying_IsRefusedWithoutEnoughCoinsOrWhenOwnedOrFull()
    {
        PlayerPrefs.SetInt("CoinCount", 950);
        Load("Home");
        OpenShopAt(3);
        // With 50 left, the M4A1 clip and the MAC10 are both refused for lack of coins, so no
        // bullet tween starts and no clip panel appears.
        Host.Send("BuyM4A1Btn", "BuyM4A1");
        Tap("BuyM4A1Btn", "BuyM4A1");
        Assert.Equal("You already have this weapon !", Text("Tips"));
        Assert.Equal(50, PlayerPrefs.GetInt("CoinCount"));
        Tap("BuyM4A1ClipBtn", "BuyM4A1Clip");
        Assert.Equal("Not enough gold coins !", Text("Tips"));
        Assert.False(Shown("M4A1AniBullet"));
        Tap("NextGunBtn", "OnClickNextGun");
        Tap("BuyMAC10Btn", "BuyMAC10");
        Assert.Equal("Not enough gold coins !", Text("Tips"));
        Assert.False(Shown("MAC10ClipPanel"));
        // Four PreGun taps go from MAC10 (page 4) back to BodyArmor (page 0). Buying armour there
        // with 50 coins only plays the warning sound.
        Tap("PreGunBtn", "OnClickPreGun", 4);
        Tap("BuyBodyArmorBtn", "BuyBodyArmor");
        Assert.Contains("Warning", Sounds());
        Host.Wait(1.2f);
        Assert.Equal(30, XM_Data.has_M4A1Bullet_Count);
        Assert.Equal(0, XM_Data.has_MAC10_Count);
        Assert.Equal(0, XM_Data.has_BodyArmor_Count);
        Assert.Equal(50, PlayerPrefs.GetInt("CoinCount"));
        // The 1.2 s waits let any tween that might have started finish, which proves that none of
        // the refused purchases changed ammo, ownership or coins.
        Restart();
        PlayerPrefs.SetInt("has_BodyArmor_Count", 100);
        Load("Home");
        OpenShopAt(0);
        Tap("BuyBodyArmorBtn", "BuyBodyArmor");
        Assert.Equal("You don't need to buy body armor !", Text("Tips"));
        Host.Wait(1.2f);
        Assert.Equal("50", Text("CoinCount"));
    }

    /// <summary>
    /// On HunterWall with no saved progress only level 1 is open, so choosing 2 is ignored.
    /// </summary>
    [Fact]
    public void LevelSlots_OnlyUnlockedLevelsSelectAndPagesStopAtOne()
    {
        PlayerPrefs.SetInt("DustWall_MaxLevelCount", 17);
        Load("Home");
        Tap("MoreBtn", "OnClickMoreBtn");
        Tap("2", "ChangeLevelIndex");
        Assert.Equal(1, XM_Data.HunterWall_CurrentLevelCount);
        Tap("MapBtn", "OnClickMapBtn");
        UISprite[] slots = Home.LevelBGs;
        // On the page starting at 16 with a maximum of 17, slot 3 is level 18, which is locked. It
        // keeps 17 selected, stays white and plays the warning. Slot 1 is level 16, which is open.
        Tap("3", "OnClick");
        Assert.Equal(17, XM_Data.CurrentSelectLevelCount);
        Assert.Equal(Color.white, slots[2].color);
        Assert.Contains("Warning", Sounds());
        Tap("1", "OnClick");
        Assert.Equal(16, XM_Data.CurrentSelectLevelCount);
        // The page starting at 31 is entirely beyond 17, so every slot is white and its slot 1
        // (level 31) is refused.
        Tap("NextPageBtn", "OnClickNextPage");
        Assert.Equal("31", Home.LevelLabels[0].text);
        Assert.All(slots, s => Assert.Equal(Color.white, s.color));
        Tap("1", "OnClick");
        Assert.Equal(16, XM_Data.CurrentSelectLevelCount);
        // Three PrePage taps from the page at 31 stop at the first page instead of going below
        // level 1. Slot 15 there is level 15.
        Tap("PrePageBtn", "OnClickPrePage", 3);
        Assert.Equal("1", Home.LevelLabels[0].text);
        Tap("15", "OnClick");
        Assert.Equal(15, XM_Data.CurrentSelectLevelCount);
        // With a saved maximum of 30, the map tab opens on the page starting at 16, and slot 14 is
        // level 30 with the Fire sprite. After level 16 is chosen, slot 14 turns green because
        // level 30 is still unlocked.
        Restart();
        PlayerPrefs.SetInt("DustWall_MaxLevelCount", 30);
        Load("Home");
        Tap("MapBtn", "OnClickMapBtn");
        Assert.Equal("Fire", Home.LevelBGs[14].spriteName);
        Tap("1", "OnClick");
        Assert.Equal(16, XM_Data.CurrentSelectLevelCount);
        Assert.Equal(Color.green, Home.LevelBGs[14].color);
    }
}
