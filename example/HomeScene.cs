using UnityEngine;

/// <summary>
/// The Home scene as its objects are wired: the menu controller XM_HomeBtn with its panels, labels,
/// sliders, shop pages, buy buttons, purchase tweens and level grid; the rate prompt; the HunterWall
/// level picker (on the More tab); the sound and ad singletons; the menu music and the walking NPC.
/// Each button's UIButton.eventReceiver is the object whose script its message calls. Art is a
/// blank placeholder.
/// </summary>
public static class HomeScene
{
    /// <summary> Shop items in page order: page "00_BodyArmor", field BodyArmor_0, model Gun_BodyArmor... </summary>
    static readonly string[] Items = { "BodyArmor", "Deagle", "AK47", "M4A1", "MAC10", "P90", "AUG", "MP5", "M3", "SG552", "AWP", "Grenade" };
    /// <summary> Weapon and clip prices of the items on sale, AK47 to Grenade. </summary>
    static readonly int[] Prices = { 1000, 900, 1200, 1500, 1800, 1300, 1600, 2000, 3000, 500 };
    static readonly int[] ClipPrices = { 100, 100, 100, 150, 120, 100, 80, 120, 200, 150 };

    public static void Build()
    {
        Host.Obj("XM_SoundManager", null, "XM_SoundManager").AddComponent<XM_SoundManager>();
        Host.Obj("GG", null, "GG").AddComponent<GG>();
        AudioSource music = Music("XM_HomeMusicManager", "HomeMusic");
        music.gameObject.AddComponent<XM_HomeMusicManager>().BGMusicAudioSource = music;
        AudioSource ambience = Music("XM_HomeBGSound", "HomeAmbience");
        ambience.gameObject.AddComponent<XM_HomeBGSound>().BGMusicAudioSource = ambience;

        // The NPC walks from the origin to the trigger box "TargetPos" and dances there.
        GameObject npc = Host.Obj("HomeNPC", null, "NPC");
        npc.AddComponent<BoxCollider>();
        Host.Obj("NPCModel", npc.transform).AddComponent<Animator>();
        npc.AddComponent<HomeNPC>();
        GameObject target = Host.Obj("TargetPos");
        target.transform.position = new Vector3(0, 0, 6);
        target.AddComponent<BoxCollider>().isTrigger = true;

        Transform ui = Host.Obj("UI Root").transform;
        // Wired while inactive: its Awake reads the fields.
        GameObject homeObj = Host.Obj("Home", ui, null, false);
        XM_HomeBtn h = homeObj.AddComponent<XM_HomeBtn>();
        void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
        GameObject Btn(string name, Transform parent, GameObject receiver = null, bool active = true)
        {
            GameObject go = Host.Obj(name, parent, null, active);
            go.AddComponent<UIButton>().eventReceiver = receiver ?? homeObj;
            return go;
        }
        UILabel Label(string name, Transform parent, bool active = true) =>
            Host.Obj(name, parent, null, active).AddComponent<UILabel>();
        UISlider Slider(string name, Transform parent, float value, string function)
        {
            UISlider slider = Host.Obj(name, parent).AddComponent<UISlider>();
            slider.value = value;
            slider.functionName = function;
            slider.eventReceiver = homeObj;
            return slider;
        }
        GameObject Tab(string name)
        {
            GameObject go = Btn(name, h.HomePanel.transform);
            go.AddComponent<UISprite>();
            go.GetComponent<UIButton>().normalSprite = "ng_01";
            return go;
        }
        // A buy button whose UIPlayTween plays the purchase tween; the tween's end sends done to Home.
        void Purchase(Transform page, string button, string ani, string from, string to, string done)
        {
            GameObject go = Field(button, Btn(button, page));
            GameObject bullet = Field(ani, Host.Obj(ani, page, null, false));
            TweenPosition tween = bullet.AddComponent<TweenPosition>();
            tween.enabled = false;
            tween.callWhenFinished = done;
            tween.eventReceiver = homeObj;
            go.AddComponent<UIPlayTween>().tweenTarget = bullet;
            Field(from, Host.Obj(from, page)).transform.localPosition = new Vector3(-100, -200, 0);
            Field(to, Host.Obj(to, page)).transform.localPosition = new Vector3(150, 250, 0);
        }
        GameObject Field(string field, GameObject go)
        {
            Set(h, field, go);
            return go;
        }

        h.buttonSound = Host.Clip("Button", 0.2f);
        h.warningSound = Host.Clip("Warning", 0.2f);
        h.pickupSound = Host.Clip("Pickup", 0.2f);
        h.ak47Sound = Host.Clip("AK47", 0.2f);
        h.getCoinSound = h.m4a1Sound = h.mac10Sound = h.p90Sound = h.augSound = Host.Clip("Gun", 0.2f);
        h.myXM_HomeMusicManager = music;
        h.BlackScreen = Host.Obj("BlackScreen", ui, null, false);
        h.tipsLabel = Label("Tips", ui, false);
        Host.TipsAnimation(h.tipsLabel.gameObject);
        // Awake hides MenuPanel and no script shows it again (a widget of the engine's scene does),
        // so the tabs and their contents sit on HomePanel where taps reach them, and MenuPanel
        // keeps only the Play button. Widgets also open and close the exit and setting panels,
        // so those are kept open.
        h.MenuPanel = Host.Obj("MenuPanel", ui, null, false);
        h.PlayBtn = Btn("PlayBtn", h.MenuPanel.transform);

        Transform hp = (h.HomePanel = Host.Obj("HomePanel", ui)).transform;
        h.HomePlayBtn = Btn("HomePlayBtn", hp);
        h.CoinCount = Label("CoinCount", hp);
        h.TotalScore_DustWall_Label = Label("TotalScore_DustWall", hp);
        h.TotalScore_IceWall_Label = Label("TotalScore_IceWall", hp);
        h.TotalScore_DustCastle_Label = Label("TotalScore_DustCastle", hp);
        foreach (string name in new[] { "RewardVideoBtn", "ShareBtn", "ReviewBtn", "ExitBtn" }) Btn(name, hp);
        Transform exit = (h.ExitPanel = Host.Obj("ExitPanel", hp)).transform;
        Btn("QuitBtn", exit);
        Btn("BackBtn", exit);
        Transform set = (h.SettingPanel = Host.Obj("SettingPanel", hp)).transform;
        Btn("FXSoundBtn", set);
        h.FXMuteTex = Host.Obj("FXMuteTex", set, null, false);
        Btn("MusicSoundBtn", set);
        h.MusicMuteTex = Host.Obj("MusicMuteTex", set, null, false);
        h.VolumeControlSlider = Slider("VolumeSlider", set, XM_SoundManager.SoundVolume, "OnChangeVolume");
        h.LookSensitivityControlSlider = Slider("LookSensitivitySlider", set, 0.5f, "OnChangeLookSensitivity");
        h.SmoothSensitivityControlSlider = Slider("SmoothSensitivitySlider", set, 0.5f, "OnChangeSmoothSensitivity");

        // Tabs and their contents: Shop, Map, More.
        h.ShopBtnObj = Tab("ShopBtn");
        h.MapBtnObj = Tab("MapBtn");
        h.MoreBtnObj = Tab("MoreBtn");
        Transform shop = (h.ShopContent = Host.Obj("ShopContent", hp, null, false)).transform;
        Transform map = (h.MapContent = Host.Obj("MapContent", hp, null, false)).transform;
        Transform more = (h.MoreContent = Host.Obj("MoreContent", hp, null, false)).transform;

        // Shop: one page an item (XM_SelectGun), its preview model, the weapon display, the buy
        // button, the clip panel with its clip button and ammo label, and the clip tween.
        Btn("NextGunBtn", shop);
        Btn("PreGunBtn", shop);
        Transform models = Host.Obj("ShopGuns").transform;
        GameObject[] guns = new GameObject[Items.Length];
        XM_WeaponDisplay[] displays = new XM_WeaponDisplay[Items.Length];
        for (int i = 0; i < Items.Length; i++)
        {
            string w = Items[i];
            Transform page = Field(w + "_" + i, Host.Obj(i.ToString("00") + "_" + w, shop, null, i == 0)).transform;
            page.gameObject.AddComponent<XM_SelectGun>();
            guns[i] = Field("Gun_" + w, Host.Obj("Gun_" + w, models, null, i == 0));
            if (i > 0) displays[i] = Host.Obj(i + w, page).AddComponent<XM_WeaponDisplay>();
            if (i < 2) continue;
            Field("Buy" + w + "Btn", Btn("Buy" + w + "Btn", page));
            Transform clips = Field(w + "ClipPanel", Host.Obj(w + "ClipPanel", page, null, false)).transform;
            Set(h, "has" + w + "BulletCount", Label("has" + w + "BulletCount", clips));
            Purchase(clips, "Buy" + w + "ClipBtn", w + "AniBullet", w + "BulletAniFromPos", w + "BulletAniToPos", "Update" + w + "BulletCount");
            Set(h, w + "_Price", Prices[i - 2]);
            Set(h, w + "Clip_Price", ClipPrices[i - 2]);
        }
        foreach (XM_WeaponDisplay display in displays)
        {
            for (int i = 1; display != null && i < Items.Length; i++) Set(display, Items[i], guns[i]);
        }
        Transform armor = h.BodyArmor_0.transform;
        h.hasBodyArmorCount = Label("hasBodyArmorCount", armor);
        h.shouldBuyBodyArmorCount = Label("shouldBuyBodyArmorCount", armor);
        h.BodyArmorPriceCount = Label("BodyArmorPriceCount", armor);
        Purchase(armor, "BuyBodyArmorBtn", "BodyArmorAni", "BodyArmorAniFromPos", "BodyArmorAniToPos", "UpdateBodyArmorCount");
        h.hasDeagleBulletCount = Label("hasDeagleBulletCount", h.Deagle_1.transform);

        // Map: three maps (XM_SelectMap) and a grid of 15 level slots (XM_UpdateLevelId).
        foreach (string name in new[] { "NextMapBtn", "PreMapBtn", "NextPageBtn", "PrePageBtn" }) Btn(name, map);
        h.DustWall_1 = Host.Obj("01_DustWall", map);
        h.IceWall_2 = Host.Obj("02_IceWall", map, null, false);
        h.DustCastle_3 = Host.Obj("03_DustCastle", map, null, false);
        foreach (GameObject go in new[] { h.DustWall_1, h.IceWall_2, h.DustCastle_3 }) go.AddComponent<XM_SelectMap>();
        h.LevelLabels = new UILabel[15];
        h.LevelBGs = new UISprite[15];
        for (int i = 0; i < 15; i++)
        {
            GameObject slot = Host.Obj((i + 1).ToString(), map);
            h.LevelBGs[i] = slot.AddComponent<UISprite>();
            h.LevelBGs[i].spriteName = "MiniMap";
            slot.AddComponent<XM_UpdateLevelId>().myXM_HomeBtn = h;
            h.LevelLabels[i] = Label("Label" + (i + 1), slot.transform);
        }

        // More: the links and the HunterWall level mode, with 8 level buttons (XM_LevelButton),
        // each showing its lock sprite and holding a hidden highlight.
        foreach (string name in new[] { "PrivacyBtn", "ShootHunterGunKillerBtn", "DungeonSurviveBtn", "MrSkeletonShootBtn" }) Btn(name, more);
        GameObject hunter = h.HunterWall_3 = Host.Obj("03_HunterWall", more);
        hunter.AddComponent<XM_SelectMap>();
        XM_MapLevelSelect picker = hunter.AddComponent<XM_MapLevelSelect>();
        picker.selectedSound = picker.buttonSound = h.buttonSound;
        Btn("LevelModeBtn", hunter.transform, hunter);
        Btn("DeadModeBtn", hunter.transform, hunter);
        picker.LevelLockedTexture = new GameObject[8];
        picker.LevelSelectedTexture = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject slot = picker.LevelLockedTexture[i] = Host.Obj((i + 1).ToString(), hunter.transform);
            slot.AddComponent<UISprite>().spriteName = "move_lock";
            XM_LevelButton button = slot.AddComponent<XM_LevelButton>();
            button.selectedSound = h.ak47Sound;
            button.warningSound = h.warningSound;
            picker.LevelSelectedTexture[i] = Host.Obj("Selected", slot.transform, null, false);
        }

        // The rate prompt: five stars with their buttons, submit, tips, thanks and close.
        GameObject rate = h.RatePanel = Host.Obj("RatePanel", ui, null, false);
        XM_Rate rater = rate.AddComponent<XM_Rate>();
        rater.buttonSound = h.buttonSound;
        for (int i = 1; i <= 5; i++)
        {
            Set(rater, "Star" + i, Host.Obj("Star" + i, rate.transform, null, false));
            Btn("Star" + i + "Btn", rate.transform, rate);
        }
        rater.SumbitBtn = Btn("SubmitBtn", rate.transform, rate, false);
        rater.TipsLabel = Label("RateTips", rate.transform, false);
        rater.ThanksLabel = Label("RateThanks", rate.transform, false);
        Btn("CloseRateBtn", rate.transform);

        homeObj.SetActive(true);
    }

    static AudioSource Music(string name, string clip)
    {
        AudioSource source = Host.Obj(name).AddComponent<AudioSource>();
        source.clip = Host.Clip(clip, 60);
        source.loop = true;
        return source;
    }
}
