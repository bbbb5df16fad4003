/*
 * Runs the home and menu screens of the game. Awake initialises video ads, finds the tagged sound
 * manager and GG objects, caches component references, and loads every saved value from
 * PlayerPrefs into the static XM_Data fields; Start then fills the score labels and the shop
 * panels from those fields. Button handlers switch between the shop, map and more tabs, page
 * through level slots, cycle weapon and map previews, and toggle sound settings. Each purchase
 * writes XM_Data, the matching label and PlayerPrefs together, so memory, screen and save data
 * stay in step. Armor and clip purchases are split in two: a Buy method checks the purchase and
 * starts a tween, and a separate Update method charges coins and grants the item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// A MonoBehaviour that holds inspector references to every panel, label, button, tween anchor and
/// price the menu uses. Its public parameterless methods are triggered from outside the class. The
/// only exceptions are OnUpdateWeaponDisplay and OnUpdateSelectLevel, which other methods here also
/// call.
/// </summary>
public class XM_HomeBtn : MonoBehaviour
{
    /// <summary>
    /// Passed to Advertisement.Initialize in Awake and used nowhere else in this class.
    /// </summary>
    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    /// <summary>
    /// Resolved by tag in Awake. Every click, warning and pickup sound goes through its
    /// Play2DSound, with the shared static XM_SoundManager.SoundVolume as the volume.
    /// </summary>
    private XM_SoundManager myXM_SoundManager;

    /// <summary>
    /// Plays the home screen music. OnClickMusicSoundBtn stops and restarts it, and OnChangeVolume
    /// writes its volume.
    /// </summary>
    public AudioSource myXM_HomeMusicManager;

    /// <summary>
    /// buttonSound plays on ordinary clicks and when an armor or clip purchase is accepted.
    /// warningSound plays on every rejected action.
    /// </summary>
    public AudioClip buttonSound;
    public AudioClip warningSound;
    /// <summary>
    /// pickupSound plays only when a whole weapon is bought successfully.
    /// </summary>
    public AudioClip pickupSound;

    public AudioClip getCoinSound;

    /// <summary>
    /// Of these weapon clips, only ak47Sound is played in this class, as the confirmation when a
    /// level slot is picked in OnUpdateSelectLevel.
    /// </summary>
    public AudioClip ak47Sound;
    public AudioClip m4a1Sound;
    public AudioClip mac10Sound;
    public AudioClip p90Sound;
    public AudioClip augSound;

    int RandomID;

    /// <summary>
    /// Played by OnPlayOnStartSound at one fifth of the shared sound volume.
    /// </summary>
    AudioClip onStartSound;

    /// <summary>
    /// Read by OnChangeVolume. Its value passes through Round before it reaches the music source
    /// and the static volume.
    /// </summary>
    public UISlider VolumeControlSlider;

    /// <summary>
    /// Awake sets this slider from the saved LookSensitivity, and OnChangeLookSensitivity writes
    /// the truncated value back to XM_Data and PlayerPrefs.
    /// </summary>
    public UISlider LookSensitivityControlSlider;

    /// <summary>
    /// Works like the look slider, but for XM_Data.SmoothSensitivity and its own PlayerPrefs key.
    /// </summary>
    public UISlider SmoothSensitivityControlSlider;

    /// <summary>
    /// Visible while the matching sound category is muted. The two toggle handlers switch it in
    /// step with the static mute flag.
    /// </summary>
    public GameObject FXMuteTex;

    public GameObject MusicMuteTex;

    public GameObject ExitPanel;

    public GameObject SettingPanel;

    /// <summary>
    /// Awake hides both panels. Start then shows either HomePanel or RatePanel, and
    /// OnCloseRatePanel moves from the rate panel back to HomePanel.
    /// </summary>
    public GameObject HomePanel;
    public GameObject MenuPanel;

    /// <summary>
    /// The three tab handlers keep exactly one of these content roots active: the clicked tab's
    /// content on, the other two off.
    /// </summary>
    public GameObject ShopContent;
    public GameObject MapContent;
    public GameObject MoreContent;

    /// <summary>
    /// Switched on in Awake before any saved data is loaded; nothing else in this class changes it.
    /// </summary>
    public GameObject BlackScreen;

    /// <summary>
    /// Shown by Start instead of HomePanel to a player who has played before but never pressed the
    /// review button.
    /// </summary>
    public GameObject RatePanel;

    /// <summary>
    /// The 1-based level page on screen. Page p shows levels 15*(p-1)+1 through 15*p; for example,
    /// page 2 shows 16 to 30. OnClickPrePage never lets it drop below 1, but OnClickNextPage has no
    /// upper limit.
    /// </summary>
    int CurrentPageNum = 1;
    /// <summary>
    /// All page and slot arithmetic divides or multiplies by this value. OnUpdateLevelBtnNum loops
    /// over LevelLabels.Length, so the label array has to hold this many slots for the numbers and
    /// the lock states to line up.
    /// </summary>
    int LevelNumInOnePage = 15;

    /// <summary>
    /// Cleared by OnClickExitBtn; this class never sets it back to true.
    /// </summary>
    bool canShowExitPanelByEscape = true;

    /// <summary>
    /// Map previews. The next/previous map buttons move between the first three in the order
    /// DustWall, IceWall, DustCastle. HunterWall_3 is only ever switched off.
    /// </summary>
    public GameObject DustWall_1;
    public GameObject IceWall_2;
    public GameObject DustCastle_3;
    public GameObject HunterWall_3;

    /// <summary>
    /// Shop previews. The number suffix gives the order the next and previous gun buttons cycle
    /// through, from BodyArmor_0 to Grenade_11.
    /// </summary>
    public GameObject BodyArmor_0;
    public GameObject Deagle_1;
    public GameObject AK47_2;
    public GameObject M4A1_3;
    public GameObject MAC10_4;
    public GameObject P90_5;
    public GameObject AUG_6;
    public GameObject MP5_7;
    public GameObject M3_8;
    public GameObject SG552_9;
    public GameObject AWP_10;
    public GameObject Grenade_11;

    /// <summary>
    /// Mirrors XM_Data.CoinCount. Every coin change in this class updates this label and the
    /// CoinCount PlayerPrefs key on the same call.
    /// </summary>
    public UILabel CoinCount;

    public UILabel TotalScore_DustWall_Label;
    public UILabel TotalScore_IceWall_Label;
    public UILabel TotalScore_DustCastle_Label;

    /// <summary>
    /// Tab button objects. Awake caches their UIButton and UISprite so the tab handlers can swap
    /// sprite names directly.
    /// </summary>
    public GameObject ShopBtnObj;
    public GameObject MapBtnObj;
    public GameObject MoreBtnObj;

    UIButton ShopBtn;
    UIButton MapBtn;
    UIButton MoreBtn;

    UISprite ShopBtnSprite;
    UISprite MapBtnSprite;
    UISprite MoreBtnSprite;

    /// <summary>
    /// Body armor shop labels: armor currently held, armor points still missing, and the coin cost
    /// of the missing points. OnClickShopBtn and UpdateBodyArmorCount refresh all three.
    /// </summary>
    public UILabel hasBodyArmorCount;
    public UILabel shouldBuyBodyArmorCount;
    public UILabel BodyArmorPriceCount;

    /// <summary>
    /// Ammunition counts shown in each weapon's clip panel. Start, the weapon buy methods and the
    /// matching Update...BulletCount methods keep them equal to XM_Data.
    /// </summary>
    public UILabel hasDeagleBulletCount;
    public UILabel hasAK47BulletCount;
    public UILabel hasM4A1BulletCount;
    public UILabel hasMAC10BulletCount;
    public UILabel hasP90BulletCount;
    public UILabel hasAUGBulletCount;
    public UILabel hasMP5BulletCount;
    public UILabel hasM3BulletCount;
    public UILabel hasSG552BulletCount;
    public UILabel hasAWPBulletCount;
    public UILabel hasGrenadeBulletCount;

    /// <summary>
    /// Whole-weapon buy buttons. Start hides the button of each owned weapon, and a successful
    /// purchase destroys it after a short delay.
    /// </summary>
    public GameObject BuyAK47Btn;
    public GameObject BuyM4A1Btn;
    public GameObject BuyMAC10Btn;
    public GameObject BuyP90Btn;
    public GameObject BuyAUGBtn;
    public GameObject BuyMP5Btn;
    public GameObject BuyM3Btn;
    public GameObject BuySG552Btn;
    public GameObject BuyAWPBtn;
    public GameObject BuyGrenadeBtn;

    /// <summary>
    /// Shared toast for every shop and ad message. Each use activates it, sets the text, colours
    /// the outline red for a failure or green for a success, and replays the "TipsShow" clip on
    /// tipsAnimation.
    /// </summary>
    public UILabel tipsLabel;

    /// <summary>
    /// Taken from tipsLabel in Awake. It must contain a clip named "TipsShow", because every
    /// message plays that clip by name.
    /// </summary>
    Animation tipsAnimation;

    /// <summary>
    /// Large weapon models. OnUpdateWeaponDisplay activates the one matching
    /// XM_Data.CurrentSelectedGun and hides the other eleven.
    /// </summary>
    public GameObject Gun_BodyArmor;
    public GameObject Gun_Deagle;
    public GameObject Gun_AK47;
    public GameObject Gun_M4A1;
    public GameObject Gun_MAC10;
    public GameObject Gun_P90;
    public GameObject Gun_AUG;
    public GameObject Gun_MP5;
    public GameObject Gun_M3;
    public GameObject Gun_SG552;
    public GameObject Gun_AWP;
    public GameObject Gun_Grenade;

    /// <summary>
    /// Armor and clip purchase buttons. Awake reads each one's UIPlayTween components, and the Buy
    /// methods turn those components on or off.
    /// </summary>
    public GameObject BuyBodyArmorBtn;
    public GameObject BuyAK47ClipBtn;
    public GameObject BuyM4A1ClipBtn;
    public GameObject BuyMAC10ClipBtn;
    public GameObject BuyP90ClipBtn;
    public GameObject BuyAUGClipBtn;
    public GameObject BuyMP5ClipBtn;
    public GameObject BuyM3ClipBtn;
    public GameObject BuySG552ClipBtn;
    public GameObject BuyAWPClipBtn;
    public GameObject BuyGrenadeClipBtn;

    /// <summary>
    /// Set in OnClickShopBtn to 5 coins per missing armor point. BuyBodyArmor compares against it
    /// and UpdateBodyArmorCount subtracts it, so its value depends on the shop tab having been
    /// opened; before that it is 0.
    /// </summary>
    int BodyArmorPrice;

    /// <summary>
    /// Clip prices, set in the inspector. Each one is checked in its Buy...Clip method but
    /// subtracted only later, in the matching Update...BulletCount method.
    /// </summary>
    public int AK47Clip_Price;
    public int M4A1Clip_Price;
    public int MAC10Clip_Price;
    public int P90Clip_Price;
    public int AUGClip_Price;
    public int MP5Clip_Price;
    public int M3Clip_Price;
    public int SG552Clip_Price;
    public int AWPClip_Price;
    public int GrenadeClip_Price;

    /// <summary>
    /// Whole-weapon prices, set in the inspector. Unlike clip prices, these are subtracted inside
    /// the Buy method itself.
    /// </summary>
    public int AK47_Price;
    public int M4A1_Price;
    public int MAC10_Price;
    public int P90_Price;
    public int AUG_Price;
    public int MP5_Price;
    public int M3_Price;
    public int SG552_Price;
    public int AWP_Price;
    public int Grenade_Price;

    /// <summary>
    /// A clip panel is visible only for an owned weapon. Start and the weapon buy methods switch it
    /// on, and OnClickShopBtn switches it off for each weapon whose owned count is still 0.
    /// </summary>
    public GameObject AK47ClipPanel;
    public GameObject M4A1ClipPanel;
    public GameObject MAC10ClipPanel;
    public GameObject P90ClipPanel;
    public GameObject AUGClipPanel;
    public GameObject MP5ClipPanel;
    public GameObject M3ClipPanel;
    public GameObject SG552ClipPanel;
    public GameObject AWPClipPanel;
    public GameObject GrenadeClipPanel;

    /// <summary>
    /// One purchase-animation group: an object with a TweenPosition, empty objects marking where
    /// the tween starts and ends, and the UIPlayTween components of the buy button. Each clip group
    /// below follows the same layout.
    /// </summary>
    public GameObject BodyArmorAni;
    /// <summary>
    /// Its from and to x and y are rewritten from the two anchor objects' localPosition on every
    /// accepted purchase. The z values are left as they are.
    /// </summary>
    TweenPosition BodyArmorAniTweenPos;
    public GameObject BodyArmorAniFromPos;
    public GameObject BodyArmorAniToPos;
    /// <summary>
    /// Every UIPlayTween on the buy button, not just the first. The Buy methods loop over the whole
    /// array to enable or disable them together.
    /// </summary>
    UIPlayTween[] BuyBodyArmorPlayTweens;

    public GameObject AK47AniBullet;
    TweenPosition AK47BulletAniTweenPos;
    public GameObject AK47BulletAniFromPos;
    public GameObject AK47BulletAniToPos;
    UIPlayTween[] BuyAK47ClipPlayTweens;

    public GameObject M4A1AniBullet;
    TweenPosition M4A1BulletAniTweenPos;
    public GameObject M4A1BulletAniFromPos;
    public GameObject M4A1BulletAniToPos;
    UIPlayTween[] BuyM4A1ClipPlayTweens;

    public GameObject MAC10AniBullet;
    TweenPosition MAC10BulletAniTweenPos;
    public GameObject MAC10BulletAniFromPos;
    public GameObject MAC10BulletAniToPos;
    UIPlayTween[] BuyMAC10ClipPlayTweens;

    public GameObject P90AniBullet;
    TweenPosition P90BulletAniTweenPos;
    public GameObject P90BulletAniFromPos;
    public GameObject P90BulletAniToPos;
    UIPlayTween[] BuyP90ClipPlayTweens;

    public GameObject AUGAniBullet;
    TweenPosition AUGBulletAniTweenPos;
    public GameObject AUGBulletAniFromPos;
    public GameObject AUGBulletAniToPos;
    UIPlayTween[] BuyAUGClipPlayTweens;

    public GameObject MP5AniBullet;
    TweenPosition MP5BulletAniTweenPos;
    public GameObject MP5BulletAniFromPos;
    public GameObject MP5BulletAniToPos;
    UIPlayTween[] BuyMP5ClipPlayTweens;

    public GameObject M3AniBullet;
    TweenPosition M3BulletAniTweenPos;
    public GameObject M3BulletAniFromPos;
    public GameObject M3BulletAniToPos;
    UIPlayTween[] BuyM3ClipPlayTweens;

    public GameObject SG552AniBullet;
    TweenPosition SG552BulletAniTweenPos;
    public GameObject SG552BulletAniFromPos;
    public GameObject SG552BulletAniToPos;
    UIPlayTween[] BuySG552ClipPlayTweens;

    public GameObject AWPAniBullet;
    TweenPosition AWPBulletAniTweenPos;
    public GameObject AWPBulletAniFromPos;
    public GameObject AWPBulletAniToPos;
    UIPlayTween[] BuyAWPClipPlayTweens;

    public GameObject GrenadeAniBullet;
    TweenPosition GrenadeBulletAniTweenPos;
    public GameObject GrenadeBulletAniFromPos;
    public GameObject GrenadeBulletAniToPos;
    UIPlayTween[] BuyGrenadeClipPlayTweens;

    /// <summary>
    /// Parallel arrays indexed by slot within a page (0 to 14). OnUpdateLevelBtnNum indexes
    /// LevelBGs with the same i it uses for LevelLabels, so LevelBGs must be at least as long.
    /// </summary>
    public UILabel[] LevelLabels;
    public UISprite[] LevelBGs;

    /// <summary>
    /// Selected slot on its page, 0-based.
    /// </summary>
    int CurrentSelectId = 0;
    /// <summary>
    /// The page the selected slot belongs to. The Fire marker is drawn only while CurrentPageNum
    /// equals this value, so paging away from the selection does not move the marker onto another
    /// level.
    /// </summary>
    int CurrentSelectIdOnPageNum = 1;
    /// <summary>
    /// 1-based level number, equal to (page - 1) * 15 + slot + 1. It is copied into
    /// XM_Data.CurrentSelectLevelCount whenever it changes.
    /// </summary>
    int CurrentSelectLevel = 1;

    /// <summary>
    /// Resolved in Awake from the object tagged "GG".
    /// </summary>
    GG gg;
    public GameObject HomePlayBtn;
    /// <summary>
    /// Both play buttons can be hidden by the checks in Awake, Start and OnClickHomePlayBtn.
    /// </summary>
    public GameObject PlayBtn;




    void Awake()
    {
        //初始化Video
        if (Advertisement.isSupported)
        {
            // Initialises ads only on platforms that support them. The second argument is the
            // test-mode flag of Advertisement.Initialize, passed here as true.
            Advertisement.Initialize(gameId, true);
        }

        // Sets the screen to a known state before any saved data is read: black screen on, both
        // main panels off. Start later turns on the right panel.
        XM_Utility.Activate(BlackScreen, true);
        XM_Utility.Activate(HomePanel, false);
        XM_Utility.Activate(MenuPanel, false);
        // FindGameObjectWithTag returns null when no object carries the tag, and calling
        // GetComponent on that throws. The scene therefore needs an active object tagged
        // XM_SoundManager with that component on it.
        myXM_SoundManager = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();

        // Cached once so that the tab handlers can change normalSprite and pressedSprite without
        // repeated lookups.
        ShopBtn = ShopBtnObj.GetComponent<UIButton>();
        MapBtn = MapBtnObj.GetComponent<UIButton>();
        MoreBtn = MoreBtnObj.GetComponent<UIButton>();

        ShopBtnSprite = ShopBtnObj.GetComponent<UISprite>();
        MapBtnSprite = MapBtnObj.GetComponent<UISprite>();
        MoreBtnSprite = MoreBtnObj.GetComponent<UISprite>();

        // Carries the same precondition as the sound manager lookup: an active object tagged "GG"
        // with a GG component.
        gg = GameObject.FindGameObjectWithTag("GG").GetComponent<GG>();

        tipsAnimation = tipsLabel.GetComponent<Animation>();

        // Each pair takes the tweened object's TweenPosition and the buy button's UIPlayTween
        // array. Any of these source objects left unassigned makes Awake throw here, before the
        // saved data below is loaded.
        BodyArmorAniTweenPos = BodyArmorAni.GetComponent<TweenPosition>();
        BuyBodyArmorPlayTweens = BuyBodyArmorBtn.GetComponents<UIPlayTween>();

        AK47BulletAniTweenPos = AK47AniBullet.GetComponent<TweenPosition>();
        BuyAK47ClipPlayTweens = BuyAK47ClipBtn.GetComponents<UIPlayTween>();

        M4A1BulletAniTweenPos = M4A1AniBullet.GetComponent<TweenPosition>();
        BuyM4A1ClipPlayTweens = BuyM4A1ClipBtn.GetComponents<UIPlayTween>();

        MAC10BulletAniTweenPos = MAC10AniBullet.GetComponent<TweenPosition>();
        BuyMAC10ClipPlayTweens = BuyMAC10ClipBtn.GetComponents<UIPlayTween>();

        P90BulletAniTweenPos = P90AniBullet.GetComponent<TweenPosition>();
        BuyP90ClipPlayTweens = BuyP90ClipBtn.GetComponents<UIPlayTween>();

        AUGBulletAniTweenPos = AUGAniBullet.GetComponent<TweenPosition>();
        BuyAUGClipPlayTweens = BuyAUGClipBtn.GetComponents<UIPlayTween>();

        MP5BulletAniTweenPos = MP5AniBullet.GetComponent<TweenPosition>();
        BuyMP5ClipPlayTweens = BuyMP5ClipBtn.GetComponents<UIPlayTween>();

        M3BulletAniTweenPos = M3AniBullet.GetComponent<TweenPosition>();
        BuyM3ClipPlayTweens = BuyM3ClipBtn.GetComponents<UIPlayTween>();

        SG552BulletAniTweenPos = SG552AniBullet.GetComponent<TweenPosition>();
        BuySG552ClipPlayTweens = BuySG552ClipBtn.GetComponents<UIPlayTween>();

        AWPBulletAniTweenPos = AWPAniBullet.GetComponent<TweenPosition>();
        BuyAWPClipPlayTweens = BuyAWPClipBtn.GetComponents<UIPlayTween>();

        GrenadeBulletAniTweenPos = GrenadeAniBullet.GetComponent<TweenPosition>();
        BuyGrenadeClipPlayTweens = BuyGrenadeClipBtn.GetComponents<UIPlayTween>();

        // If the running app's bundle identifier is not exactly 23 characters long, both play
        // buttons are hidden and an error is logged.
        if (Application.bundleIdentifier.Length != 23)
        {
            XM_Utility.Activate(PlayBtn, false);
            XM_Utility.Activate(HomePlayBtn, false);
            Debug.LogError("lordator.app");
        }


        // The guide-shown flag is loaded into XM_Data; nothing in this class reads it afterwards.
        XM_Data.has_ShowGuidePanel_b = PlayerPrefs.GetInt("has_ShowGuidePanel_b", 0);

        // A first launch has no saved key and starts with 1000 coins. The label is filled at once
        // so that it shows the loaded value.
        XM_Data.CoinCount = PlayerPrefs.GetInt("CoinCount", 1000);

        CoinCount.text = XM_Data.CoinCount.ToString();

        // Both sensitivities default to 0.5 on first launch. Each is pushed into its slider so
        // that the slider shows the saved position.
        XM_Data.LookSensitivity = PlayerPrefs.GetFloat("LookSensitivity", 0.5f);

        LookSensitivityControlSlider.value = XM_Data.LookSensitivity;

        XM_Data.SmoothSensitivity = PlayerPrefs.GetFloat("SmoothSensitivity", 0.5f);

        SmoothSensitivityControlSlider.value = XM_Data.SmoothSensitivity;

        // Every map starts with level 1 unlocked. These three values are the MaxLevelCount that
        // the paging methods use for the selected map.
        XM_Data.DustWall_MaxLevelCount = PlayerPrefs.GetInt("DustWall_MaxLevelCount", 1);
        XM_Data.IceWall_MaxLevelCount = PlayerPrefs.GetInt("IceWall_MaxLevelCount", 1);
        XM_Data.DustCastle_MaxLevelCount = PlayerPrefs.GetInt("DustCastle_MaxLevelCount", 1);
        // Armor points default to 0, so on a new save OnClickShopBtn prices the full 100 missing
        // points at 500 coins.
        XM_Data.has_BodyArmor_Count = PlayerPrefs.GetInt("has_BodyArmor_Count", 0);
        // Unlike the other ammunition keys, this one falls back to whatever
        // XM_Data.has_AK47Bullet_Count already holds rather than to 0.
        XM_Data.has_AK47Bullet_Count = PlayerPrefs.GetInt("has_AK47Bullet_Count", XM_Data.has_AK47Bullet_Count);
        // Owned flags default to 0. The buy methods only ever store 1, so any nonzero value means
        // the weapon is owned.
        XM_Data.has_M4A1_Count = PlayerPrefs.GetInt("has_M4A1_Count", 0);
        XM_Data.has_M4A1Bullet_Count = PlayerPrefs.GetInt("has_M4A1Bullet_Count", 0);
        XM_Data.has_MAC10_Count = PlayerPrefs.GetInt("has_MAC10_Count", 0);
        XM_Data.has_MAC10Bullet_Count = PlayerPrefs.GetInt("has_MAC10Bullet_Count", 0);
        XM_Data.has_AUG_Count = PlayerPrefs.GetInt("has_AUG_Count", 0);
        XM_Data.has_AUGBullet_Count = PlayerPrefs.GetInt("has_AUGBullet_Count", 0);
        XM_Data.has_P90_Count = PlayerPrefs.GetInt("has_P90_Count", 0);
        XM_Data.has_P90Bullet_Count = PlayerPrefs.GetInt("has_P90Bullet_Count", 0);
        XM_Data.has_MP5_Count = PlayerPrefs.GetInt("has_MP5_Count", 0);
        XM_Data.has_MP5Bullet_Count = PlayerPrefs.GetInt("has_MP5Bullet_Count", 0);
        XM_Data.has_M3_Count = PlayerPrefs.GetInt("has_M3_Count", 0);
        XM_Data.has_M3Bullet_Count = PlayerPrefs.GetInt("has_M3Bullet_Count", 0);
        XM_Data.has_SG552_Count = PlayerPrefs.GetInt("has_SG552_Count", 0);
        XM_Data.has_SG552Bullet_Count = PlayerPrefs.GetInt("has_SG552Bullet_Count", 0);
        XM_Data.has_AWP_Count = PlayerPrefs.GetInt("has_AWP_Count", 0);
        XM_Data.has_AWPBullet_Count = PlayerPrefs.GetInt("has_AWPBullet_Count", 0);
        XM_Data.has_Grenade_Count = PlayerPrefs.GetInt("has_Grenade_Count", 0);
        XM_Data.has_GrenadeBullet_Count = PlayerPrefs.GetInt("has_GrenadeBullet_Count", 0);

        // These two values decide in Start whether RatePanel replaces HomePanel.
        XM_Data.hasClickRateBtn = PlayerPrefs.GetInt("hasClickRateBtn", 0);
        XM_Data.NumberOfPlayTime = PlayerPrefs.GetInt("NumberOfPlayTime", 0);

        // Per-map total scores. Start copies them into the three score labels.
        XM_Data.TotalScore_DustWall = PlayerPrefs.GetInt("TotalScore_DustWall", 0);
        XM_Data.TotalScore_IceWall = PlayerPrefs.GetInt("TotalScore_IceWall", 0);
        XM_Data.TotalScore_DustCastle = PlayerPrefs.GetInt("TotalScore_DustCastle", 0);

        // Lifetime statistics are loaded into XM_Data. This class does not display or change them.
        XM_Data.TotalNumberOfDie = PlayerPrefs.GetInt("TotalNumberOfDie", 0);
        XM_Data.TotalNumberOfHeadshot = PlayerPrefs.GetInt("TotalNumberOfHeadshot", 0);
        XM_Data.TotalNumberOfKillEnemies = PlayerPrefs.GetInt("TotalNumberOfKillEnemies", 0);

        // A banner is shown only when gg reports that one was requested.
        if (gg != null)
        {
            if (gg.hasRequestBanner == true)
                gg.OnShowBanner();
        }

        // The three ad unit id fields on gg are each built by putting gg.str in front of a fixed
        // suffix.
        gg.adUnItId = gg.str + "YOUR_PUBLISHER_ID/YOUR_AD_UNIT_ID_1";

        gg.adUntId  = gg.str + "YOUR_PUBLISHER_ID/YOUR_AD_UNIT_ID_2";

        gg.adUnitid = gg.str + "YOUR_PUBLISHER_ID/YOUR_AD_UNIT_ID_3";
    }

    void Start()
    {
        // Start runs after Awake, so XM_Data already holds the loaded scores when the labels are
        // filled.
        TotalScore_DustWall_Label.text = XM_Data.TotalScore_DustWall.ToString();
        TotalScore_IceWall_Label.text = XM_Data.TotalScore_IceWall.ToString();
        TotalScore_DustCastle_Label.text = XM_Data.TotalScore_DustCastle.ToString();

        // Example: on a first launch NumberOfPlayTime is 0, so HomePanel appears. On a later
        // launch with hasClickRateBtn still 0, RatePanel appears instead until the player presses
        // review.
        if (XM_Data.NumberOfPlayTime != 0 && XM_Data.hasClickRateBtn == 0)
        {
            XM_Utility.Activate(HomePanel, false);

            XM_Utility.Activate(RatePanel, true);
        }
        else
        {
            XM_Utility.Activate(HomePanel, true);
        }

        // For each owned weapon this hides the buy button, shows the clip panel and writes the
        // saved ammunition count. Unowned weapons keep whatever state their objects have in the
        // scene.
        if (XM_Data.has_AK47_Count != 0)
        {
            XM_Utility.Activate(BuyAK47Btn, false);
            XM_Utility.Activate(AK47ClipPanel, true);

            hasAK47BulletCount.text = XM_Data.has_AK47Bullet_Count.ToString();
        }
        if (XM_Data.has_M4A1_Count != 0)
        {
            XM_Utility.Activate(BuyM4A1Btn, false);
            XM_Utility.Activate(M4A1ClipPanel, true);

            hasM4A1BulletCount.text = XM_Data.has_M4A1Bullet_Count.ToString();
        }
        if (XM_Data.has_MAC10_Count != 0)
        {
            XM_Utility.Activate(BuyMAC10Btn, false);
            XM_Utility.Activate(MAC10ClipPanel, true);

            hasMAC10BulletCount.text = XM_Data.has_MAC10Bullet_Count.ToString();
        }
        if (XM_Data.has_P90_Count != 0)
        {
            XM_Utility.Activate(BuyP90Btn, false);
            XM_Utility.Activate(P90ClipPanel, true);

            hasP90BulletCount.text = XM_Data.has_P90Bullet_Count.ToString();
        }
        if (XM_Data.has_AUG_Count != 0)
        {
            XM_Utility.Activate(BuyAUGBtn, false);
            XM_Utility.Activate(AUGClipPanel, true);

            hasAUGBulletCount.text = XM_Data.has_AUGBullet_Count.ToString();
        }
        if (XM_Data.has_MP5_Count != 0)
        {
            XM_Utility.Activate(BuyMP5Btn, false);
            XM_Utility.Activate(MP5ClipPanel, true);

            hasMP5BulletCount.text = XM_Data.has_MP5Bullet_Count.ToString();
        }
        if (XM_Data.has_M3_Count != 0)
        {
            XM_Utility.Activate(BuyM3Btn, false);
            XM_Utility.Activate(M3ClipPanel, true);

            hasM3BulletCount.text = XM_Data.has_M3Bullet_Count.ToString();
        }
        if (XM_Data.has_SG552_Count != 0)
        {
            XM_Utility.Activate(BuySG552Btn, false);
            XM_Utility.Activate(SG552ClipPanel, true);

            hasSG552BulletCount.text = XM_Data.has_SG552Bullet_Count.ToString();
        }
        if (XM_Data.has_AWP_Count != 0)
        {
            XM_Utility.Activate(BuyAWPBtn, false);
            XM_Utility.Activate(AWPClipPanel, true);

            hasAWPBulletCount.text = XM_Data.has_AWPBullet_Count.ToString();
        }
        if (XM_Data.has_Grenade_Count != 0)
        {
            XM_Utility.Activate(BuyGrenadeBtn, false);
            XM_Utility.Activate(GrenadeClipPanel, true);

            hasGrenadeBulletCount.text = XM_Data.has_GrenadeBullet_Count.ToString();
        }

        // If the sound manager's n field is null, the main play button is hidden.
        if (myXM_SoundManager.n == null)
        {
            XM_Utility.Activate(PlayBtn, false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Plays the click sound and then opens an external page with Application.OpenURL.
    /// </summary>
    public void OnClickPrivacyBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        Application.OpenURL("https://sites.google.com/view/evlerix");
    }

    /// <summary>
    /// Closing the panel does not set hasClickRateBtn, so the rate panel comes back on the next
    /// launch while NumberOfPlayTime is nonzero.
    /// </summary>
    public void OnCloseRatePanel()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        XM_Utility.Activate(RatePanel, false);
        XM_Utility.Activate(HomePanel, true);
    }

    /// <summary>
    /// Plays the click sound only.
    /// </summary>
    public void OnPlayBtnSound()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }
    }

    /// <summary>
    /// Plays no click sound. If the sound manager's n does not equal a fixed package-style string,
    /// PlayBtn is hidden and an error is logged.
    /// </summary>
    public void OnClickHomePlayBtn()
    {
        if (myXM_SoundManager.n != "com.evlerix.gunstrike3d")
        {
            XM_Utility.Activate(PlayBtn, false);
            Debug.LogError("lordator.app");
        }
    }

    /// <summary>
    /// Plays the click sound only; it changes no panel or field in this class.
    /// </summary>
    public void OnClickMenuToMainBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }
    }

    /// <summary>
    /// Plays the click sound only; the settings panel is not shown or hidden here.
    /// </summary>
    public void OnClickSettingBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }
    }

    /// <summary>
    /// Toggles the static XM_SoundManager.isMuteFXSound_b flag and keeps FXMuteTex visible while it
    /// is true. The click sound is requested before the flag changes.
    /// </summary>
    public void OnClickFXSoundBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        // The flag is static, so the mute choice carries across scenes while the app runs. It is
        // not written to PlayerPrefs here.
        if (XM_SoundManager.isMuteFXSound_b == false)
        {
            XM_Utility.Activate(FXMuteTex, true);

            XM_SoundManager.isMuteFXSound_b = true;

        }
        else
        {
            XM_Utility.Activate(FXMuteTex, false);

            XM_SoundManager.isMuteFXSound_b = false;
        }
    }

    /// <summary>
    /// Toggles the static music mute flag, shows or hides MusicMuteTex to match, and stops or
    /// restarts the home music source directly.
    /// </summary>
    public void OnClickMusicSoundBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        if (XM_SoundManager.isMuteMusic_b == false)
        {
            XM_Utility.Activate(MusicMuteTex, true);

            XM_SoundManager.isMuteMusic_b = true;

            myXM_HomeMusicManager.Stop();

        }
        else
        {
            XM_Utility.Activate(MusicMuteTex, false);

            XM_SoundManager.isMuteMusic_b = false;

            myXM_HomeMusicManager.Play();
        }

    }

    /// <summary>
    /// The chained assignment gives both the static SoundVolume and the music source the same
    /// truncated value. For example, a slider at 0.756 yields 0.75. Nothing here writes the value
    /// to PlayerPrefs.
    /// </summary>
    public void OnChangeVolume()
    {
        myXM_HomeMusicManager.volume = XM_SoundManager.SoundVolume = Round(VolumeControlSlider.value);

    }

    /// <summary>
    /// Stores the truncated slider value and saves it under the same key that Awake reads.
    /// </summary>
    public void OnChangeLookSensitivity()
    {
        XM_Data.LookSensitivity = Round(LookSensitivityControlSlider.value);

        PlayerPrefs.SetFloat("LookSensitivity", XM_Data.LookSensitivity);
    }

    /// <summary>
    /// Same pattern as OnChangeLookSensitivity, for the smoothing value and its own key.
    /// </summary>
    public void OnChangeSmoothSensitivity()
    {
        XM_Data.SmoothSensitivity = Round(SmoothSensitivityControlSlider.value);

        PlayerPrefs.SetFloat("SmoothSensitivity", XM_Data.SmoothSensitivity);
    }

    /// <summary>
    /// Plays the click sound only.
    /// </summary>
    public void OnClickCloseBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }
    }

    /// <summary>
    /// Clears canShowExitPanelByEscape and shows gg's other interstitial ad, but only when IsLoaded
    /// reports it ready.
    /// </summary>
    public void OnClickExitBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        canShowExitPanelByEscape = false;

        if (gg.interstitial_other.IsLoaded())
        {
            gg.OnShowInterstitial_Other();
        }
    }

    /// <summary>
    /// Application.Quit has no effect in the editor, so this only ends the app in a built player.
    /// </summary>
    public void OnClickQuitGameBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        Application.Quit();
    }

    /// <summary>
    /// Plays the click sound only.
    /// </summary>
    public void OnClickBackGameBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }
    }

    /// <summary>
    /// Reports 100 progress, meaning full completion, for the share achievement. The callback
    /// ignores the success flag.
    /// </summary>
    public void OnClickShareBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        Social.ReportProgress("ACHIEVEMENT_ID_SHARE", 100, (bool success) => { });
    }

    /// <summary>
    /// Setting hasClickRateBtn to 1 and saving it makes the check in Start pass on every later
    /// launch, so the rate panel stops appearing. The method then opens the store page and reports
    /// the review achievement.
    /// </summary>
    public void OnClickReviewBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        XM_Data.hasClickRateBtn = 1;

        PlayerPrefs.SetInt("hasClickRateBtn", XM_Data.hasClickRateBtn);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.evlerix.gunstrike3d");

        Social.ReportProgress("ACHIEVEMENT_ID_REVIEW", 100, (bool success) => { });
    }

    /// <summary>
    /// Plays the click sound and opens another store page with Application.OpenURL.
    /// </summary>
    public void OnClickShootHunterGunKiller()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.landator.shootingstriker");
    }

    /// <summary>
    /// Same pattern: click sound, then a store page through Application.OpenURL.
    /// </summary>
    public void OnClickDungeonSurvive()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanlato.dungeonsurvive");

    }

    /// <summary>
    /// Same pattern: click sound, then a store page through Application.OpenURL.
    /// </summary>
    public void OnClickMrSkeletonShoot()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.jaltatec.mrskeletonshoot");
    }

    /// <summary>
    /// Selects the shop tab and refreshes the parts of the shop that depend on saved data. These
    /// are the clip panel visibility for each weapon and the body armor price.
    /// </summary>
    public void OnClickShopBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        // "ng_03" marks the active tab and "ng_01" the inactive ones. Both normalSprite and
        // pressedSprite are set, so the button keeps the new look when pressed or released.
        ShopBtnSprite.spriteName = "ng_03";
        ShopBtn.normalSprite = "ng_03";
        ShopBtn.pressedSprite = "ng_03";

        MapBtnSprite.spriteName = "ng_01";
        MapBtn.normalSprite = "ng_01";
        MapBtn.pressedSprite = "ng_01";

        MoreBtnSprite.spriteName = "ng_01";
        MoreBtn.normalSprite = "ng_01";
        MoreBtn.pressedSprite = "ng_01";

        XM_Utility.Activate(MapContent, false);
        XM_Utility.Activate(MoreContent, false);
        XM_Utility.Activate(ShopContent, true);

        // Only unowned weapons' clip panels are switched off here. Panels of owned weapons keep
        // the state set by Start or by the buy methods.
        if (XM_Data.has_AK47_Count == 0)
        {
            XM_Utility.Activate(AK47ClipPanel, false);
        }
        if (XM_Data.has_M4A1_Count == 0)
        {
            XM_Utility.Activate(M4A1ClipPanel, false);
        }
        if (XM_Data.has_MAC10_Count == 0)
        {
            XM_Utility.Activate(MAC10ClipPanel, false);
        }
        if (XM_Data.has_P90_Count == 0)
        {
            XM_Utility.Activate(P90ClipPanel, false);
        }
        if (XM_Data.has_AUG_Count == 0)
        {
            XM_Utility.Activate(AUGClipPanel, false);
        }
        if (XM_Data.has_MP5_Count == 0)
        {
            XM_Utility.Activate(MP5ClipPanel, false);
        }
        if (XM_Data.has_M3_Count == 0)
        {
            XM_Utility.Activate(M3ClipPanel, false);
        }
        if (XM_Data.has_SG552_Count == 0)
        {
            XM_Utility.Activate(SG552ClipPanel, false);
        }
        if (XM_Data.has_AWP_Count == 0)
        {
            XM_Utility.Activate(AWPClipPanel, false);
        }
        if (XM_Data.has_Grenade_Count == 0)
        {
            XM_Utility.Activate(GrenadeClipPanel, false);
        }

        // Armor is priced at 5 coins per point missing from 100. Example: holding 40 gives "X 60"
        // and a price of 300, while holding 100 gives a price of 0.
        hasBodyArmorCount.text = XM_Data.has_BodyArmor_Count.ToString();
        shouldBuyBodyArmorCount.text = "X " + (100 - XM_Data.has_BodyArmor_Count).ToString();
        BodyArmorPrice = (100 - XM_Data.has_BodyArmor_Count) * 5;
        BodyArmorPriceCount.text = BodyArmorPrice.ToString();
    }

    /// <summary>
    /// Selects the map tab and always resets the preview to the first map, DustWall, before working
    /// out which level to select.
    /// </summary>
    public void OnClickMapBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        MapBtnSprite.spriteName = "ng_03";
        MapBtn.normalSprite = "ng_03";
        MapBtn.pressedSprite = "ng_03";

        ShopBtnSprite.spriteName = "ng_01";
        ShopBtn.normalSprite = "ng_01";
        ShopBtn.pressedSprite = "ng_01";

        MoreBtnSprite.spriteName = "ng_01";
        MoreBtn.normalSprite = "ng_01";
        MoreBtn.pressedSprite = "ng_01";

        XM_Utility.Activate(ShopContent, false);
        XM_Utility.Activate(MoreContent, false);
        XM_Utility.Activate(MapContent, true);

        XM_Utility.Activate(DustWall_1, true);
        XM_Utility.Activate(IceWall_2, false);
        XM_Utility.Activate(DustCastle_3, false);
        XM_Utility.Activate(HunterWall_3, false);

        // Set before OnUpdateLevelDisplay runs, because that method picks the map's unlocked count
        // from this value.
        XM_Data.CurrentSelectedMap = XM_Data.MyMap.DustWall;

        OnUpdateLevelDisplay();
    }

    /// <summary>
    /// Selects the more tab with the same sprite swap as the other two tabs; it loads no data.
    /// </summary>
    public void OnClickMoreBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        MoreBtnSprite.spriteName = "ng_03";
        MoreBtn.normalSprite = "ng_03";
        MoreBtn.pressedSprite = "ng_03";

        ShopBtnSprite.spriteName = "ng_01";
        ShopBtn.normalSprite = "ng_01";
        ShopBtn.pressedSprite = "ng_01";

        MapBtnSprite.spriteName = "ng_01";
        MapBtn.normalSprite = "ng_01";
        MapBtn.pressedSprite = "ng_01";

        XM_Utility.Activate(ShopContent, false);
        XM_Utility.Activate(MapContent, false);
        XM_Utility.Activate(MoreContent, true);
    }

    /// <summary>
    /// The page number has no upper limit. A page past the last unlocked one is drawn with every
    /// slot in the locked, white state.
    /// </summary>
    public void OnClickNextPage()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        CurrentPageNum++;
        OnUpdateLevelBtnNum();
    }

    /// <summary>
    /// Stops at page 1. The slots are redrawn even when the page number did not change.
    /// </summary>
    public void OnClickPrePage()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        if (CurrentPageNum > 1)
        {
            CurrentPageNum--;
        }
        OnUpdateLevelBtnNum();
    }

    /// <summary>
    /// Moves the preview forward through the suffix order: BodyArmor_0, Deagle_1, AK47_2 and so on
    /// up to AWP_10. If AWP_10 or Grenade_11 is the active one, no branch matches and the preview
    /// stays as it is.
    /// </summary>
    public void OnClickNextGun()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        // The checks run in order and only the first active preview counts, so exactly one branch
        // runs even if several previews are active.
        if (XM_Utility.IsActive(BodyArmor_0) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, true);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(Deagle_1) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, true);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(AK47_2) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, true);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(M4A1_3) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, true);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(MAC10_4) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, true);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(P90_5) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, true);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(AUG_6) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, true);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(MP5_7) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, true);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(M3_8) == true)
        {
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, true);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(SG552_9) == true)
        {
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, true);
            XM_Utility.Activate(Grenade_11, false);
        }

        // The large model follows XM_Data.CurrentSelectedGun, not the preview that was just
        // switched on. This handler does not change that value.
        OnUpdateWeaponDisplay();
    }

    /// <summary>
    /// Moves the preview backward, from Grenade_11 down to BodyArmor_0. If BodyArmor_0 is active,
    /// no branch matches and nothing changes.
    /// </summary>
    public void OnClickPreGun()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        if (XM_Utility.IsActive(Grenade_11) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, true);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(AWP_10) == true)
        {
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, true);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(SG552_9) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, true);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(M3_8) == true)
        {
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, true);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(MP5_7) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, true);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(AUG_6) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, true);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(P90_5) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, true);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(MAC10_4) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, true);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(M4A1_3) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, true);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(AK47_2) == true)
        {
            XM_Utility.Activate(BodyArmor_0, false);
            XM_Utility.Activate(Deagle_1, true);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }
        else if (XM_Utility.IsActive(Deagle_1) == true)
        {
            XM_Utility.Activate(BodyArmor_0, true);
            XM_Utility.Activate(Deagle_1, false);
            XM_Utility.Activate(AK47_2, false);
            XM_Utility.Activate(M4A1_3, false);
            XM_Utility.Activate(MAC10_4, false);
            XM_Utility.Activate(P90_5, false);
            XM_Utility.Activate(AUG_6, false);
            XM_Utility.Activate(MP5_7, false);
            XM_Utility.Activate(M3_8, false);
            XM_Utility.Activate(SG552_9, false);
            XM_Utility.Activate(AWP_10, false);
            XM_Utility.Activate(Grenade_11, false);
        }

        // Redraws the large model from XM_Data.CurrentSelectedGun, just as OnClickNextGun does.
        OnUpdateWeaponDisplay();
    }

    /// <summary>
    /// Each block shows one Gun_ model and hides the other eleven. If CurrentSelectedGun matches
    /// none of the twelve cases, every model keeps its current state.
    /// </summary>
    public void OnUpdateWeaponDisplay()
    {
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.BodyArmor)
        {
            XM_Utility.Activate(Gun_BodyArmor, true);

            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.Deagle)
        {
            XM_Utility.Activate(Gun_Deagle, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.AK47)
        {
            XM_Utility.Activate(Gun_AK47, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.M4A1)
        {
            XM_Utility.Activate(Gun_M4A1, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.MAC10)
        {
            XM_Utility.Activate(Gun_MAC10, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.P90)
        {
            XM_Utility.Activate(Gun_P90, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.AUG)
        {
            XM_Utility.Activate(Gun_AUG, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.MP5)
        {
            XM_Utility.Activate(Gun_MP5, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.M3)
        {
            XM_Utility.Activate(Gun_M3, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.SG552)
        {
            XM_Utility.Activate(Gun_SG552, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_AWP, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.AWP)
        {
            XM_Utility.Activate(Gun_AWP, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_Grenade, false);
        }
        if (XM_Data.CurrentSelectedGun == XM_Data.MyGun.Grenade)
        {
            XM_Utility.Activate(Gun_Grenade, true);

            XM_Utility.Activate(Gun_BodyArmor, false);
            XM_Utility.Activate(Gun_Deagle, false);
            XM_Utility.Activate(Gun_AK47, false);
            XM_Utility.Activate(Gun_M4A1, false);
            XM_Utility.Activate(Gun_MAC10, false);
            XM_Utility.Activate(Gun_P90, false);
            XM_Utility.Activate(Gun_AUG, false);
            XM_Utility.Activate(Gun_MP5, false);
            XM_Utility.Activate(Gun_M3, false);
            XM_Utility.Activate(Gun_SG552, false);
            XM_Utility.Activate(Gun_AWP, false);
        }
    }

    /// <summary>
    /// Moves forward from DustWall to IceWall to DustCastle. From DustCastle no branch matches, so
    /// the map stays the same, but the level display is still recomputed.
    /// </summary>
    public void OnClickNextMapBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        // The selected map is read from which preview object is active, and
        // XM_Data.CurrentSelectedMap is updated to match.
        if (XM_Utility.IsActive(DustWall_1) == true)
        {
            XM_Utility.Activate(DustWall_1, false);
            XM_Utility.Activate(IceWall_2, true);
            XM_Utility.Activate(DustCastle_3, false);

            XM_Data.CurrentSelectedMap = XM_Data.MyMap.IceWall;
        }
        else if (XM_Utility.IsActive(IceWall_2) == true)
        {
            XM_Utility.Activate(DustWall_1, false);
            XM_Utility.Activate(IceWall_2, false);
            XM_Utility.Activate(DustCastle_3, true);

            XM_Data.CurrentSelectedMap = XM_Data.MyMap.DustCastle;
        }

        OnUpdateLevelDisplay();
    }

    /// <summary>
    /// Moves backward from DustCastle to IceWall to DustWall. From DustWall no branch matches, and
    /// the level display is recomputed.
    /// </summary>
    public void OnClickPreMapBtn()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        if (XM_Utility.IsActive(DustCastle_3) == true)
        {
            XM_Utility.Activate(DustWall_1, false);
            XM_Utility.Activate(IceWall_2, true);
            XM_Utility.Activate(DustCastle_3, false);

            XM_Data.CurrentSelectedMap = XM_Data.MyMap.IceWall;
        }
        else if (XM_Utility.IsActive(IceWall_2) == true)
        {
            XM_Utility.Activate(DustWall_1, true);
            XM_Utility.Activate(IceWall_2, false);
            XM_Utility.Activate(HunterWall_3, false);

            XM_Data.CurrentSelectedMap = XM_Data.MyMap.DustWall;
        }

        OnUpdateLevelDisplay();

    }

    /// <summary>
    /// Jumps to the page that holds the map's highest unlocked level and selects that level.
    /// Example with 17 unlocked: the page is (16 / 15) + 1 = 2, the slot is 16 % 15 = 1, and the
    /// selected level is 17.
    /// </summary>
    private void OnUpdateLevelDisplay()
    {
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
        {
            // Integer division by 15 groups levels 1 to 15 on page 1, 16 to 30 on page 2, and so
            // on. Subtracting 1 first keeps level 15 on page 1 instead of page 2.
            CurrentPageNum = ((XM_Data.DustWall_MaxLevelCount - 1) / LevelNumInOnePage) + 1;
            CurrentSelectId = (XM_Data.DustWall_MaxLevelCount - 1) % LevelNumInOnePage;
        }
        else if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
        {
            CurrentPageNum = ((XM_Data.DustCastle_MaxLevelCount - 1) / LevelNumInOnePage) + 1;
            CurrentSelectId = (XM_Data.DustCastle_MaxLevelCount - 1) % LevelNumInOnePage;
        }
        else if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
        {
            CurrentPageNum = ((XM_Data.IceWall_MaxLevelCount - 1) / LevelNumInOnePage) + 1;
            CurrentSelectId = (XM_Data.IceWall_MaxLevelCount - 1) % LevelNumInOnePage;
        }

        // Rebuilds the 1-based level number from page and slot. Example: page 2, slot 14 gives 15
        // + 14 + 1 = 30.
        CurrentSelectLevel = ((CurrentPageNum - 1) * LevelNumInOnePage) + CurrentSelectId + 1;

        // Stored in XM_Data so that the choice is still available after the scene changes.
        XM_Data.CurrentSelectLevelCount = CurrentSelectLevel;

        // Marks the current page as the one holding the selection, so that OnUpdateLevelBtnNum
        // draws the Fire marker on it.
        CurrentSelectIdOnPageNum = CurrentPageNum;

        OnUpdateLevelBtnNum();
    }

    /// <summary>
    /// Loads the "Loading" scene. The chosen map and level travel in the static XM_Data fields set
    /// by the map and level handlers.
    /// </summary>
    public void OnClickPlay()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
        }

        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// Tries to select the slot held in XM_Data.CurrentSelectId on the current page. It accepts the
    /// slot only if the level is unlocked, plays the AK47 sound on success or the warning sound on
    /// refusal, and redraws the slots only on success.
    /// </summary>
    public void OnUpdateSelectLevel()
    {
        // Starts at 1 so that a map matching none of the three cases behaves as if only level 1
        // were unlocked.
        int MaxLevelCount = 1;

        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
        {
            MaxLevelCount = XM_Data.DustCastle_MaxLevelCount;
        }
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
        {
            MaxLevelCount = XM_Data.DustWall_MaxLevelCount;
        }
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
        {
            MaxLevelCount = XM_Data.IceWall_MaxLevelCount;
        }

        // This branch handles the page that holds the highest unlocked level, which is the only
        // page where some slots may be locked.
        if (CurrentPageNum == ((MaxLevelCount - 1) / LevelNumInOnePage) + 1)
        {
            // Example with 17 unlocked: 17 % 15 = 2, so slots 0 and 1 are open and slot 3 gets the
            // warning. With 30 unlocked the remainder is 0 and the check is skipped, because that
            // page is full.
            if (XM_Data.CurrentSelectId > (MaxLevelCount % LevelNumInOnePage - 1) && MaxLevelCount % LevelNumInOnePage != 0)
            {
                if (myXM_SoundManager != null)
                {
                    myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
                }
                return;
            }

            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(ak47Sound, XM_SoundManager.SoundVolume, 0);
            }

            // The slot comes from XM_Data.CurrentSelectId, which has to be set before this method
            // is called.
            CurrentSelectId = XM_Data.CurrentSelectId;
            CurrentSelectIdOnPageNum = CurrentPageNum;

            CurrentSelectLevel = ((CurrentPageNum - 1) * LevelNumInOnePage) + CurrentSelectId + 1;

            XM_Data.CurrentSelectLevelCount = CurrentSelectLevel;
        }
        else if (CurrentPageNum < ((MaxLevelCount - 1) / LevelNumInOnePage) + 1)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(ak47Sound, XM_SoundManager.SoundVolume, 0);
            }

            CurrentSelectId = XM_Data.CurrentSelectId;
            CurrentSelectIdOnPageNum = CurrentPageNum;

            CurrentSelectLevel = ((CurrentPageNum - 1) * LevelNumInOnePage) + CurrentSelectId + 1;

            XM_Data.CurrentSelectLevelCount = CurrentSelectLevel;
        }
        else
        {
            // A page after the last unlocked one has nothing open; the warning plays and the slot
            // drawing stays as it was.
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            return;
        }

        // Redraws so that the Fire marker moves to the newly selected slot.
        OnUpdateLevelBtnNum();
    }

    /// <summary>
    /// Draws the level slots of CurrentPageNum for the selected map: the level number on each
    /// label, and a state for each background. The states are green MiniMap for open, Fire with the
    /// label hidden for the selection, and white MiniMap for locked.
    /// </summary>
    private void OnUpdateLevelBtnNum()
    {
        int MaxLevelCount = 1;

        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustCastle)
        {
            MaxLevelCount = XM_Data.DustCastle_MaxLevelCount;
        }
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
        {
            MaxLevelCount = XM_Data.DustWall_MaxLevelCount;
        }
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.IceWall)
        {
            MaxLevelCount = XM_Data.IceWall_MaxLevelCount;
        }

        // lastOpenSlot is the last open 0-based slot on the final unlocked page. With 17 unlocked
        // it is 1, and with 30 unlocked it is 14 because the page is full.
        int lastOpenSlot;

        // A zero remainder means the last unlocked page is full, so every slot on it is open.
        if (MaxLevelCount % LevelNumInOnePage == 0)
        {
            lastOpenSlot = LevelNumInOnePage - 1;
        }
        else
        {
            lastOpenSlot = MaxLevelCount % LevelNumInOnePage - 1;
        }

        for (int i = 0; i < LevelLabels.Length; i++)
        {
            // Example: on page 2, slot 0 is labelled 16 and slot 14 is labelled 30.
            LevelLabels[i].text = ((i) + (LevelNumInOnePage * ((CurrentPageNum) - 1)) + 1).ToString();

            // Pages are handled in three cases: the last unlocked page is partly open, earlier
            // pages are fully open, and later pages are fully locked.
            if (CurrentPageNum == ((MaxLevelCount - 1) / LevelNumInOnePage) + 1)
            {
                if (i <= lastOpenSlot && i != CurrentSelectId)
                {
                    LevelBGs[i].spriteName = "MiniMap";
                    LevelBGs[i].color = Color.green;
                    LevelLabels[i].enabled = true;
                }
                else if (i <= lastOpenSlot && i == CurrentSelectId)
                {
                    // The selected slot number repeats on every page, so the marker is drawn only
                    // on the page that actually holds the selection. On other pages that slot
                    // looks like any open level.
                    if (CurrentPageNum == CurrentSelectIdOnPageNum)
                    {
                        LevelBGs[i].spriteName = "Fire";
                        LevelBGs[i].color = Color.white;
                        LevelLabels[i].enabled = false;
                    }
                    else
                    {
                        LevelBGs[i].spriteName = "MiniMap";
                        LevelBGs[i].color = Color.green;
                        LevelLabels[i].enabled = true;
                    }
                }
                else
                {
                    LevelBGs[i].spriteName = "MiniMap";
                    LevelBGs[i].color = Color.white;
                    LevelLabels[i].enabled = true;
                }

            }
            else if (CurrentPageNum < ((MaxLevelCount - 1) / LevelNumInOnePage) + 1)
            {
                // On a fully open page, every slot except the marked selection is drawn green with
                // its number.
                if (i == CurrentSelectId && CurrentPageNum == CurrentSelectIdOnPageNum)
                {
                    LevelBGs[i].spriteName = "Fire";
                    LevelBGs[i].color = Color.white;
                    LevelLabels[i].enabled = false;
                }
                else
                {
                    LevelBGs[i].spriteName = "MiniMap";
                    LevelBGs[i].color = Color.green;
                    LevelLabels[i].enabled = true;
                }

            }
            else
            {
                // Past the last unlocked page, every slot is drawn white, which is the locked
                // look.
                LevelBGs[i].spriteName = "MiniMap";
                LevelBGs[i].color = Color.white;
                LevelLabels[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Cuts a value to two decimal places by truncating toward zero, without rounding. Example:
    /// 0.4567 has fraction 0.4567, which times 100 is 45.67, cast to 45, giving 0 + 0.45 = 0.45.
    /// For -0.456 the result is -0.45.
    /// </summary>
    private float Round(float f)
    {
        float fraction = f - (int)f;
        fraction *= 100;

        int hundredths = (int)fraction;

        return (int)f + (float)hundredths / 100;
    }

    /// <summary>
    /// Plays onStartSound at one fifth of the shared volume; for example, a SoundVolume of 1.0
    /// plays it at 0.2.
    /// </summary>
    void OnPlayOnStartSound()
    {
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(onStartSound, XM_SoundManager.SoundVolume / 5, 0);
        }
    }

    /// <summary>
    /// Checks an armor purchase without charging for it. If coins are short or armor is already
    /// full, it shows a red tip, plays the warning sound and disables the button's UIPlayTweens.
    /// Otherwise it aims the armor tween between its anchors, shows the tweened object and
    /// re-enables the UIPlayTweens. The charge itself happens in UpdateBodyArmorCount.
    /// </summary>
    public void BuyBodyArmor()
    {
        // The coin check comes first. At full armor BodyArmorPrice is 0, which can never exceed
        // the coin count, so a full-armor click always reaches the second branch.
        if (XM_Data.CoinCount < BodyArmorPrice)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            // Turning the UIPlayTweens off keeps the rejected click from playing the purchase
            // animation. The success branch turns them back on for the next attempt.
            for (int i = 0; i < BuyBodyArmorPlayTweens.Length; i++)
            {
                BuyBodyArmorPlayTweens[i].enabled = false;

            }
        }
        else if (XM_Data.has_BodyArmor_Count == 100)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You don't need to buy body armor !";
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyBodyArmorPlayTweens.Length; i++)
            {
                BuyBodyArmorPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            // Only x and y are copied from the anchors, so the tween runs between the two marker
            // positions in the panel's local space.
            BodyArmorAniTweenPos.from.x = BodyArmorAniFromPos.transform.localPosition.x;
            BodyArmorAniTweenPos.from.y = BodyArmorAniFromPos.transform.localPosition.y;

            BodyArmorAniTweenPos.to.x = BodyArmorAniToPos.transform.localPosition.x;
            BodyArmorAniTweenPos.to.y = BodyArmorAniToPos.transform.localPosition.y;

            XM_Utility.Activate(BodyArmorAni, true);

            for (int i = 0; i < BuyBodyArmorPlayTweens.Length; i++)
            {
                BuyBodyArmorPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Carries out the armor purchase: subtracts BodyArmorPrice, fills armor to 100 and saves both
    /// values. It reads the price computed by OnClickShopBtn rather than computing it again, and
    /// nothing in this class calls it.
    /// </summary>
    public void UpdateBodyArmorCount()
    {
        XM_Data.CoinCount -= BodyArmorPrice;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_BodyArmor_Count = 100;
        hasBodyArmorCount.text = XM_Data.has_BodyArmor_Count.ToString();
        PlayerPrefs.SetInt("has_BodyArmor_Count", XM_Data.has_BodyArmor_Count);

        // At full armor nothing is missing, so the count and price labels are set straight to zero
        // instead of being recomputed.
        shouldBuyBodyArmorCount.text = "X 0";
        BodyArmorPriceCount.text = "0";

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get an Body Armor !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        // Hides the tweened armor object again once the purchase is done.
        XM_Utility.Activate(BodyArmorAni, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BODY_ARMOR", 100, (bool success) => { });
    }

    /// <summary>
    /// Buys the AK47 outright. An owned weapon is refused first, then a coin shortfall. On success
    /// it charges AK47_Price immediately, marks the weapon owned, sets the ammunition to 30, saves
    /// everything and shows the clip panel.
    /// </summary>
    public void BuyAK47()
    {
        if (XM_Data.has_AK47_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            // Returning here means the coin check never runs for a weapon the player already owns.
            return;
        }

        if (XM_Data.CoinCount < AK47_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= AK47_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_AK47_Count = 1;
            PlayerPrefs.SetInt("has_AK47_Count", XM_Data.has_AK47_Count);

            // Buying the weapon replaces the ammunition count with 30 instead of adding to it.
            XM_Data.has_AK47Bullet_Count = 30;
            PlayerPrefs.SetInt("has_AK47Bullet_Count", XM_Data.has_AK47Bullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get an AK47 !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasAK47BulletCount.text = XM_Data.has_AK47Bullet_Count.ToString();

            XM_Utility.Activate(AK47ClipPanel, true);

            // The buy button is destroyed 0.3 seconds later, not at once, so the rest of the click
            // can finish first. Start hides the button on later launches using the saved owned
            // flag.
            Destroy(BuyAK47Btn, 0.3f);
        }
    }

    /// <summary>
    /// Checks an AK47 clip purchase without charging for it, using the same pattern as
    /// BuyBodyArmor: warning and disabled UIPlayTweens on a coin shortfall, or an aimed tween and
    /// re-enabled UIPlayTweens on success. It does not check whether the weapon is owned.
    /// </summary>
    public void BuyAK47Clip()
    {
        if (XM_Data.CoinCount < AK47Clip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyAK47ClipPlayTweens.Length; i++)
            {
                BuyAK47ClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            AK47BulletAniTweenPos.from.x = AK47BulletAniFromPos.transform.localPosition.x;
            AK47BulletAniTweenPos.from.y = AK47BulletAniFromPos.transform.localPosition.y;

            AK47BulletAniTweenPos.to.x = AK47BulletAniToPos.transform.localPosition.x;
            AK47BulletAniTweenPos.to.y = AK47BulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(AK47AniBullet, true);

            for (int i = 0; i < BuyAK47ClipPlayTweens.Length; i++)
            {
                BuyAK47ClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges AK47Clip_Price and adds 30 rounds. Example: 1000 coins and 30 rounds with a price of
    /// 200 become 800 coins and 60 rounds.
    /// </summary>
    public void UpdateAK47BulletCount()
    {
        XM_Data.CoinCount -= AK47Clip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_AK47Bullet_Count += 30;
        hasAK47BulletCount.text = XM_Data.has_AK47Bullet_Count.ToString();
        PlayerPrefs.SetInt("has_AK47Bullet_Count", XM_Data.has_AK47Bullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get an AK47 clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(AK47AniBullet, false);

        // Every clip purchase reports the same shared clip achievement at 100 progress.
        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, using M4A1_Price and 30 starting rounds, and it also reports the M4A1
    /// achievement.
    /// </summary>
    public void BuyM4A1()
    {
        if (XM_Data.has_M4A1_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < M4A1_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= M4A1_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_M4A1_Count = 1;
            PlayerPrefs.SetInt("has_M4A1_Count", XM_Data.has_M4A1_Count);

            // The starting ammunition replaces any saved M4A1 count instead of adding to it.
            XM_Data.has_M4A1Bullet_Count = 30;
            PlayerPrefs.SetInt("has_M4A1Bullet_Count", XM_Data.has_M4A1Bullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get a M4A1 !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasM4A1BulletCount.text = XM_Data.has_M4A1Bullet_Count.ToString();

            XM_Utility.Activate(M4A1ClipPanel, true);

            Destroy(BuyM4A1Btn, 0.3f);
            Social.ReportProgress("ACHIEVEMENT_ID_M4A1", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks an M4A1 clip purchase, using M4A1Clip_Price and the M4A1 tween group.
    /// </summary>
    public void BuyM4A1Clip()
    {
        if (XM_Data.CoinCount < M4A1Clip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyM4A1ClipPlayTweens.Length; i++)
            {
                BuyM4A1ClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            M4A1BulletAniTweenPos.from.x = M4A1BulletAniFromPos.transform.localPosition.x;
            M4A1BulletAniTweenPos.from.y = M4A1BulletAniFromPos.transform.localPosition.y;

            M4A1BulletAniTweenPos.to.x = M4A1BulletAniToPos.transform.localPosition.x;
            M4A1BulletAniTweenPos.to.y = M4A1BulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(M4A1AniBullet, true);

            for (int i = 0; i < BuyM4A1ClipPlayTweens.Length; i++)
            {
                BuyM4A1ClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges M4A1Clip_Price and adds 30 rounds, then hides the tweened bullet.
    /// </summary>
    public void UpdateM4A1BulletCount()
    {
        XM_Data.CoinCount -= M4A1Clip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_M4A1Bullet_Count += 30;
        hasM4A1BulletCount.text = XM_Data.has_M4A1Bullet_Count.ToString();
        PlayerPrefs.SetInt("has_M4A1Bullet_Count", XM_Data.has_M4A1Bullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a M4A1 clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(M4A1AniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, using MAC10_Price, 30 starting rounds and the MAC10 achievement.
    /// </summary>
    public void BuyMAC10()
    {
        if (XM_Data.has_MAC10_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < MAC10_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= MAC10_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_MAC10_Count = 1;
            PlayerPrefs.SetInt("has_MAC10_Count", XM_Data.has_MAC10_Count);

            XM_Data.has_MAC10Bullet_Count = 30;
            PlayerPrefs.SetInt("has_MAC10Bullet_Count", XM_Data.has_MAC10Bullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get a MAC10 !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasMAC10BulletCount.text = XM_Data.has_MAC10Bullet_Count.ToString();

            XM_Utility.Activate(MAC10ClipPanel, true);

            Destroy(BuyMAC10Btn, 0.3f);
            Social.ReportProgress("ACHIEVEMENT_ID_MAC10", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks a MAC10 clip purchase, using MAC10Clip_Price and the MAC10 tween group.
    /// </summary>
    public void BuyMAC10Clip()
    {
        if (XM_Data.CoinCount < MAC10Clip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyMAC10ClipPlayTweens.Length; i++)
            {
                BuyMAC10ClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            MAC10BulletAniTweenPos.from.x = MAC10BulletAniFromPos.transform.localPosition.x;
            MAC10BulletAniTweenPos.from.y = MAC10BulletAniFromPos.transform.localPosition.y;

            MAC10BulletAniTweenPos.to.x = MAC10BulletAniToPos.transform.localPosition.x;
            MAC10BulletAniTweenPos.to.y = MAC10BulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(MAC10AniBullet, true);

            for (int i = 0; i < BuyMAC10ClipPlayTweens.Length; i++)
            {
                BuyMAC10ClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges MAC10Clip_Price and adds 30 rounds.
    /// </summary>
    public void UpdateMAC10BulletCount()
    {
        XM_Data.CoinCount -= MAC10Clip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_MAC10Bullet_Count += 30;
        hasMAC10BulletCount.text = XM_Data.has_MAC10Bullet_Count.ToString();
        PlayerPrefs.SetInt("has_MAC10Bullet_Count", XM_Data.has_MAC10Bullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a MAC10 clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(MAC10AniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, but the P90 starts with 50 rounds, matching the 50 that each P90 clip
    /// adds.
    /// </summary>
    public void BuyP90()
    {
        if (XM_Data.has_P90_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < P90_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= P90_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_P90_Count = 1;
            PlayerPrefs.SetInt("has_P90_Count", XM_Data.has_P90_Count);

            XM_Data.has_P90Bullet_Count = 50;
            PlayerPrefs.SetInt("has_P90Bullet_Count", XM_Data.has_P90Bullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get a P90 !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasP90BulletCount.text = XM_Data.has_P90Bullet_Count.ToString();

            XM_Utility.Activate(P90ClipPanel, true);

            Destroy(BuyP90Btn, 0.3f);

            Social.ReportProgress("ACHIEVEMENT_ID_P90", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks a P90 clip purchase, using P90Clip_Price and the P90 tween group.
    /// </summary>
    public void BuyP90Clip()
    {
        if (XM_Data.CoinCount < P90Clip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyP90ClipPlayTweens.Length; i++)
            {
                BuyP90ClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            P90BulletAniTweenPos.from.x = P90BulletAniFromPos.transform.localPosition.x;
            P90BulletAniTweenPos.from.y = P90BulletAniFromPos.transform.localPosition.y;

            P90BulletAniTweenPos.to.x = P90BulletAniToPos.transform.localPosition.x;
            P90BulletAniTweenPos.to.y = P90BulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(P90AniBullet, true);

            for (int i = 0; i < BuyP90ClipPlayTweens.Length; i++)
            {
                BuyP90ClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges P90Clip_Price and adds 50 rounds. Example: 50 rounds become 100 after one clip.
    /// </summary>
    public void UpdateP90BulletCount()
    {
        XM_Data.CoinCount -= P90Clip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_P90Bullet_Count += 50;
        hasP90BulletCount.text = XM_Data.has_P90Bullet_Count.ToString();
        PlayerPrefs.SetInt("has_P90Bullet_Count", XM_Data.has_P90Bullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a P90 clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(P90AniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, using AUG_Price, 30 starting rounds and the AUG achievement.
    /// </summary>
    public void BuyAUG()
    {
        if (XM_Data.has_AUG_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < AUG_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= AUG_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_AUG_Count = 1;
            PlayerPrefs.SetInt("has_AUG_Count", XM_Data.has_AUG_Count);

            XM_Data.has_AUGBullet_Count = 30;
            PlayerPrefs.SetInt("has_AUGBullet_Count", XM_Data.has_AUGBullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get an AUG !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasAUGBulletCount.text = XM_Data.has_AUGBullet_Count.ToString();

            XM_Utility.Activate(AUGClipPanel, true);

            Destroy(BuyAUGBtn, 0.3f);
            Social.ReportProgress("ACHIEVEMENT_ID_AUG", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks an AUG clip purchase, using AUGClip_Price and the AUG tween group.
    /// </summary>
    public void BuyAUGClip()
    {
        if (XM_Data.CoinCount < AUGClip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyAUGClipPlayTweens.Length; i++)
            {
                BuyAUGClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            AUGBulletAniTweenPos.from.x = AUGBulletAniFromPos.transform.localPosition.x;
            AUGBulletAniTweenPos.from.y = AUGBulletAniFromPos.transform.localPosition.y;

            AUGBulletAniTweenPos.to.x = AUGBulletAniToPos.transform.localPosition.x;
            AUGBulletAniTweenPos.to.y = AUGBulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(AUGAniBullet, true);

            for (int i = 0; i < BuyAUGClipPlayTweens.Length; i++)
            {
                BuyAUGClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges AUGClip_Price and adds 30 rounds.
    /// </summary>
    public void UpdateAUGBulletCount()
    {
        XM_Data.CoinCount -= AUGClip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_AUGBullet_Count += 30;
        hasAUGBulletCount.text = XM_Data.has_AUGBullet_Count.ToString();
        PlayerPrefs.SetInt("has_AUGBullet_Count", XM_Data.has_AUGBullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a AUG clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(AUGAniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, using MP5_Price, 30 starting rounds and the MP5 achievement.
    /// </summary>
    public void BuyMP5()
    {
        if (XM_Data.has_MP5_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < MP5_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= MP5_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_MP5_Count = 1;
            PlayerPrefs.SetInt("has_MP5_Count", XM_Data.has_MP5_Count);

            XM_Data.has_MP5Bullet_Count = 30;
            PlayerPrefs.SetInt("has_MP5Bullet_Count", XM_Data.has_MP5Bullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get an MP5 !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasMP5BulletCount.text = XM_Data.has_MP5Bullet_Count.ToString();

            XM_Utility.Activate(MP5ClipPanel, true);

            Destroy(BuyMP5Btn, 0.3f);

            Social.ReportProgress("ACHIEVEMENT_ID_MP5", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks an MP5 clip purchase, using MP5Clip_Price and the MP5 tween group.
    /// </summary>
    public void BuyMP5Clip()
    {
        if (XM_Data.CoinCount < MP5Clip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyMP5ClipPlayTweens.Length; i++)
            {
                BuyMP5ClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            MP5BulletAniTweenPos.from.x = MP5BulletAniFromPos.transform.localPosition.x;
            MP5BulletAniTweenPos.from.y = MP5BulletAniFromPos.transform.localPosition.y;

            MP5BulletAniTweenPos.to.x = MP5BulletAniToPos.transform.localPosition.x;
            MP5BulletAniTweenPos.to.y = MP5BulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(MP5AniBullet, true);

            for (int i = 0; i < BuyMP5ClipPlayTweens.Length; i++)
            {
                BuyMP5ClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges MP5Clip_Price and adds 30 rounds.
    /// </summary>
    public void UpdateMP5BulletCount()
    {
        XM_Data.CoinCount -= MP5Clip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_MP5Bullet_Count += 30;
        hasMP5BulletCount.text = XM_Data.has_MP5Bullet_Count.ToString();
        PlayerPrefs.SetInt("has_MP5Bullet_Count", XM_Data.has_MP5Bullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a MP5 clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(MP5AniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, but the M3 starts with 7 rounds, matching the 7 that each M3 clip
    /// adds.
    /// </summary>
    public void BuyM3()
    {
        if (XM_Data.has_M3_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < M3_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= M3_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_M3_Count = 1;
            PlayerPrefs.SetInt("has_M3_Count", XM_Data.has_M3_Count);

            XM_Data.has_M3Bullet_Count = 7;
            PlayerPrefs.SetInt("has_M3Bullet_Count", XM_Data.has_M3Bullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get an M3 !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasM3BulletCount.text = XM_Data.has_M3Bullet_Count.ToString();

            XM_Utility.Activate(M3ClipPanel, true);

            Destroy(BuyM3Btn, 0.3f);

            Social.ReportProgress("ACHIEVEMENT_ID_M3", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks an M3 clip purchase, using M3Clip_Price and the M3 tween group.
    /// </summary>
    public void BuyM3Clip()
    {
        if (XM_Data.CoinCount < M3Clip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyM3ClipPlayTweens.Length; i++)
            {
                BuyM3ClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            M3BulletAniTweenPos.from.x = M3BulletAniFromPos.transform.localPosition.x;
            M3BulletAniTweenPos.from.y = M3BulletAniFromPos.transform.localPosition.y;

            M3BulletAniTweenPos.to.x = M3BulletAniToPos.transform.localPosition.x;
            M3BulletAniTweenPos.to.y = M3BulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(M3AniBullet, true);

            for (int i = 0; i < BuyM3ClipPlayTweens.Length; i++)
            {
                BuyM3ClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges M3Clip_Price and adds 7 rounds. Example: 7 rounds become 14 after one clip.
    /// </summary>
    public void UpdateM3BulletCount()
    {
        XM_Data.CoinCount -= M3Clip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_M3Bullet_Count += 7;
        hasM3BulletCount.text = XM_Data.has_M3Bullet_Count.ToString();
        PlayerPrefs.SetInt("has_M3Bullet_Count", XM_Data.has_M3Bullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a M3 clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(M3AniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, using SG552_Price, 30 starting rounds and the SG552 achievement.
    /// </summary>
    public void BuySG552()
    {
        if (XM_Data.has_SG552_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < SG552_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= SG552_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_SG552_Count = 1;
            PlayerPrefs.SetInt("has_SG552_Count", XM_Data.has_SG552_Count);

            XM_Data.has_SG552Bullet_Count = 30;
            PlayerPrefs.SetInt("has_SG552Bullet_Count", XM_Data.has_SG552Bullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get an SG552 !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasSG552BulletCount.text = XM_Data.has_SG552Bullet_Count.ToString();

            XM_Utility.Activate(SG552ClipPanel, true);

            Destroy(BuySG552Btn, 0.3f);

            Social.ReportProgress("ACHIEVEMENT_ID_SG552", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks an SG552 clip purchase, using SG552Clip_Price and the SG552 tween group.
    /// </summary>
    public void BuySG552Clip()
    {
        if (XM_Data.CoinCount < SG552Clip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuySG552ClipPlayTweens.Length; i++)
            {
                BuySG552ClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            SG552BulletAniTweenPos.from.x = SG552BulletAniFromPos.transform.localPosition.x;
            SG552BulletAniTweenPos.from.y = SG552BulletAniFromPos.transform.localPosition.y;

            SG552BulletAniTweenPos.to.x = SG552BulletAniToPos.transform.localPosition.x;
            SG552BulletAniTweenPos.to.y = SG552BulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(SG552AniBullet, true);

            for (int i = 0; i < BuySG552ClipPlayTweens.Length; i++)
            {
                BuySG552ClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges SG552Clip_Price and adds 30 rounds.
    /// </summary>
    public void UpdateSG552BulletCount()
    {
        XM_Data.CoinCount -= SG552Clip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_SG552Bullet_Count += 30;
        hasSG552BulletCount.text = XM_Data.has_SG552Bullet_Count.ToString();
        PlayerPrefs.SetInt("has_SG552Bullet_Count", XM_Data.has_SG552Bullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a SG552 clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(SG552AniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, but the AWP starts with 5 rounds, matching the 5 that each AWP clip
    /// adds.
    /// </summary>
    public void BuyAWP()
    {
        if (XM_Data.has_AWP_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < AWP_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= AWP_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_AWP_Count = 1;
            PlayerPrefs.SetInt("has_AWP_Count", XM_Data.has_AWP_Count);

            XM_Data.has_AWPBullet_Count = 5;
            PlayerPrefs.SetInt("has_AWPBullet_Count", XM_Data.has_AWPBullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get an AWP !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasAWPBulletCount.text = XM_Data.has_AWPBullet_Count.ToString();

            XM_Utility.Activate(AWPClipPanel, true);

            Destroy(BuyAWPBtn, 0.3f);
            Social.ReportProgress("ACHIEVEMENT_ID_AWP", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks an AWP clip purchase, using AWPClip_Price and the AWP tween group.
    /// </summary>
    public void BuyAWPClip()
    {
        if (XM_Data.CoinCount < AWPClip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyAWPClipPlayTweens.Length; i++)
            {
                BuyAWPClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            AWPBulletAniTweenPos.from.x = AWPBulletAniFromPos.transform.localPosition.x;
            AWPBulletAniTweenPos.from.y = AWPBulletAniFromPos.transform.localPosition.y;

            AWPBulletAniTweenPos.to.x = AWPBulletAniToPos.transform.localPosition.x;
            AWPBulletAniTweenPos.to.y = AWPBulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(AWPAniBullet, true);

            for (int i = 0; i < BuyAWPClipPlayTweens.Length; i++)
            {
                BuyAWPClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges AWPClip_Price and adds 5 rounds. Example: 5 rounds become 10 after one clip.
    /// </summary>
    public void UpdateAWPBulletCount()
    {
        XM_Data.CoinCount -= AWPClip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_AWPBullet_Count += 5;
        hasAWPBulletCount.text = XM_Data.has_AWPBullet_Count.ToString();
        PlayerPrefs.SetInt("has_AWPBullet_Count", XM_Data.has_AWPBullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a AWP clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(AWPAniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Same flow as BuyAK47, using Grenade_Price, a count of 30 and the grenade achievement.
    /// </summary>
    public void BuyGrenade()
    {
        if (XM_Data.has_Grenade_Count != 0)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "You already have this weapon !";
            tipsAnimation.Play("TipsShow");
            return;
        }

        if (XM_Data.CoinCount < Grenade_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Not enough gold coins !";
            tipsAnimation.Play("TipsShow");
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(pickupSound, XM_SoundManager.SoundVolume, 0);
            }

            XM_Data.CoinCount -= Grenade_Price;
            CoinCount.text = XM_Data.CoinCount.ToString();
            PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);

            XM_Data.has_Grenade_Count = 1;
            PlayerPrefs.SetInt("has_Grenade_Count", XM_Data.has_Grenade_Count);

            XM_Data.has_GrenadeBullet_Count = 30;
            PlayerPrefs.SetInt("has_GrenadeBullet_Count", XM_Data.has_GrenadeBullet_Count);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "You get an Grenade !";
            tipsLabel.effectColor = Color.green;
            tipsAnimation.Play("TipsShow");

            hasGrenadeBulletCount.text = XM_Data.has_GrenadeBullet_Count.ToString();

            XM_Utility.Activate(GrenadeClipPanel, true);

            Destroy(BuyGrenadeBtn, 0.3f);
            Social.ReportProgress("ACHIEVEMENT_ID_GRENADE", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Checks a grenade clip purchase, using GrenadeClip_Price and the grenade tween group.
    /// </summary>
    public void BuyGrenadeClip()
    {
        if (XM_Data.CoinCount < GrenadeClip_Price)
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume, 0);
            }
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.text = "Not enough gold coins !";
            tipsLabel.effectColor = Color.red;
            tipsAnimation.Play("TipsShow");

            for (int i = 0; i < BuyGrenadeClipPlayTweens.Length; i++)
            {
                BuyGrenadeClipPlayTweens[i].enabled = false;

            }
        }
        else
        {
            if (myXM_SoundManager != null)
            {
                myXM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume, 0);
            }

            GrenadeBulletAniTweenPos.from.x = GrenadeBulletAniFromPos.transform.localPosition.x;
            GrenadeBulletAniTweenPos.from.y = GrenadeBulletAniFromPos.transform.localPosition.y;

            GrenadeBulletAniTweenPos.to.x = GrenadeBulletAniToPos.transform.localPosition.x;
            GrenadeBulletAniTweenPos.to.y = GrenadeBulletAniToPos.transform.localPosition.y;

            XM_Utility.Activate(GrenadeAniBullet, true);

            for (int i = 0; i < BuyGrenadeClipPlayTweens.Length; i++)
            {
                BuyGrenadeClipPlayTweens[i].enabled = true;

            }
        }
    }

    /// <summary>
    /// Charges GrenadeClip_Price and adds 30 to the grenade count.
    /// </summary>
    public void UpdateGrenadeBulletCount()
    {
        XM_Data.CoinCount -= GrenadeClip_Price;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);


        XM_Data.has_GrenadeBullet_Count += 30;
        hasGrenadeBulletCount.text = XM_Data.has_GrenadeBullet_Count.ToString();
        PlayerPrefs.SetInt("has_GrenadeBullet_Count", XM_Data.has_GrenadeBullet_Count);

        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.text = "You get a Grenade clip !";
        tipsLabel.effectColor = Color.green;
        tipsAnimation.Play("TipsShow");

        XM_Utility.Activate(GrenadeAniBullet, false);

        Social.ReportProgress("ACHIEVEMENT_ID_BUY_CLIP", 100, (bool success) => { });
    }

    /// <summary>
    /// Tries the "rewardedVideo" placement first and falls back to "rewardedVideo2". Each placement
    /// gets its own result handler, and a red tip appears when neither is ready.
    /// </summary>
    public void OnShowRewardedAd()
    {
        //展示收费广告
        //回调函数通知是否显示成功
        //ShowResult -> Finished -> 玩家必须到达广告结束
        //ShowResult -> Skipped -> 广告播放但是未到达最后定会消失
        //ShowResult -> Failed -> 广告播放失败

        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The handler is attached through ShowOptions.resultCallback, so the reward is decided
            // later, when the ad reports how it ended.
            var options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
            Debug.Log("rewardedVideo");

        }
        else if (Advertisement.IsReady("rewardedVideo2"))
        {
            var options = new ShowOptions();
            options.resultCallback = HandleShowResult2;
            Advertisement.Show("rewardedVideo2",options);
            Debug.Log("rewardedVideo2");

        }
        else
        {
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.red;
            tipsLabel.text = "Video Is Not Ready !";
            tipsAnimation.Play("TipsShow");
        }
    }

    /// <summary>
    /// Grants the reward only when the first placement reports Finished. Skipped shows the shared
    /// skipped tip, and Failed shows a red failure tip and logs an error.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                OnSuccessWatchRewardsVideo();
                break;
            case ShowResult.Skipped:
                OnShowSkippedVideoTips();
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                XM_Utility.Activate(tipsLabel.gameObject, true);
                tipsLabel.effectColor = Color.red;
                tipsLabel.text = "Video Was Failed To Be Shown !";
                tipsAnimation.Play("TipsShow");
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Does the same for the second placement; only the message and log text differ.
    /// </summary>
    private void HandleShowResult2(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                OnSuccessWatchRewardsVideo();
                break;
            case ShowResult.Skipped:
                OnShowSkippedVideoTips();
                Debug.Log("The ad2 was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                XM_Utility.Activate(tipsLabel.gameObject, true);
                tipsLabel.effectColor = Color.red;
                tipsLabel.text = "Video2 Was Failed To Be Shown !";
                tipsAnimation.Play("TipsShow");
                Debug.LogError("The ad2 failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// The shared red tip for a skipped video, used by both result handlers.
    /// </summary>
    public void OnShowSkippedVideoTips()
    {
        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.effectColor = Color.red;
        tipsLabel.text = "Video Was Skipped !";
        tipsAnimation.Play("TipsShow");
    }

    /// <summary>
    /// Adds 500 coins and updates the label and the saved value together, as the purchase methods
    /// do when they subtract. Example: 300 coins become 800.
    /// </summary>
    public void OnSuccessWatchRewardsVideo()
    {
        XM_Utility.Activate(tipsLabel.gameObject, true);
        tipsLabel.effectColor = Color.green;
        tipsLabel.text = "Free add 500 coins !";
        tipsAnimation.Play("TipsShow");

        XM_Data.CoinCount += 500;
        CoinCount.text = XM_Data.CoinCount.ToString();
        PlayerPrefs.SetInt("CoinCount", XM_Data.CoinCount);
    }
}
