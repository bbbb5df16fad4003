/*
 * Holds game-wide state as static fields on a MonoBehaviour, so every script shares one copy for
 * the life of the process whether or not an instance exists, and nothing in this class saves or
 * loads it. Each map keeps a Last, Current and Max level number that XM_LevelButton and
 * XM_MapLevelSelect read and update when a level is picked; the other fields hold settings, owned
 * items, starting ammunition and running totals.
 */
using UnityEngine;

public class XM_Data : MonoBehaviour
{
    /// <summary>
    /// Level numbers here are 1-based and must stay at least 1: XM_LevelButton only sets Current to
    /// a level at or below Max and copies the old Current into Last, while XM_MapLevelSelect
    /// subtracts 1 from Max, Last and Current to index its texture arrays.
    /// </summary>
    public static int DustWall_LastLevelCount = 1;
    public static int DustWall_CurrentLevelCount = 1;
    public static int DustWall_MaxLevelCount = 1;

    public static int IceWall_LastLevelCount = 1;
    public static int IceWall_CurrentLevelCount = 1;
    public static int IceWall_MaxLevelCount = 1;
    
    public static int DustCastle_LastLevelCount = 1;
    public static int DustCastle_CurrentLevelCount = 1;
    public static int DustCastle_MaxLevelCount = 1;


    public static int HunterWall_LastLevelCount = 1;
    public static int HunterWall_CurrentLevelCount = 1;
    public static int HunterWall_MaxLevelCount = 1;


    public static int CurrentSelectId = 0;
    public static int CurrentSelectLevelCount = 0;


    public static bool isSniperGunNow_b = false;  //是否是狙击枪模式

    public static bool isInSniperZoomView = false;  //是否进入狙击枪模式
    public static bool isInCameraZoomView = false;  //是否进入狙击枪模式

    public static float LookSensitivity = 0.5f;                // 垂直转动的灵敏度
    public static float SmoothSensitivity = 0.5f;                   // 水平转动的灵敏度


    /// <summary>
    /// These counters and flags are plain ints starting at 0; nothing in this class bounds or
    /// checks them.
    /// </summary>
    public static int CoinCount = 0;
    public static int hasClickRateBtn = 0;                      // 已经点击评价按钮
    public static int NumberOfPlayTime = 0;                     // 总的游戏的次数

    /// <summary>
    /// Play starts with one each of three weapons and zero of every other item.
    /// </summary>
    public static int has_Deagle_Count = 1;                      // Deagle枪的数量
    public static int has_M4A1_Count = 0;                        // M4A1枪的数量
    public static int has_AK47_Count = 1;                        // AK47枪的数量
    public static int has_MAC10_Count = 0;                      // MAC10枪的数量
    public static int has_P90_Count = 0;                      // P90枪的数量
    public static int has_AUG_Count = 0;                      // AUG枪的数量
    public static int has_M95_Count = 0;                      // M95枪的数量
    public static int has_MP5_Count = 0;                      // MP5枪的数量
    public static int has_M3_Count = 0;                      // M3枪的数量
    public static int has_SG552_Count = 0;                      // SG552枪的数量
    public static int has_AWP_Count = 1;                      // AWP枪的数量
    public static int has_Grenade_Count = 0;                      // 手雷的数量
    public static int has_BodyArmor_Count = 0;                      // 防弹衣的数量

    /// <summary>
    /// Starting ammunition is nonzero only for the three weapons owned at start, matching the
    /// counts above.
    /// </summary>
    public static int has_DeagleBullet_Count = 1000;                      // 德意格手枪子弹的数量
    public static int has_M4A1Bullet_Count = 0;                         // M4A1突击步枪子弹的数量
    public static int has_AK47Bullet_Count = 360;                      // AK47突击步枪子弹的数量
    public static int has_MAC10Bullet_Count = 0;                      // MAC10突击步枪子弹的数量
    public static int has_P90Bullet_Count = 0;                      // P90突击步枪子弹的数量
    public static int has_AUGBullet_Count = 0;                      // AUG突击步枪子弹的数量
    public static int has_M95Bullet_Count = 0;                      // M95突击步枪子弹的数量
    public static int has_MP5Bullet_Count = 0;                      // MP5突击步枪子弹的数量
    public static int has_M3Bullet_Count = 0;                      // M3突击步枪子弹的数量
    public static int has_SG552Bullet_Count = 0;                      // SG552突击步枪子弹的数量
    public static int has_AWPBullet_Count = 15;                      // AWP狙击枪子弹的数量
    public static int has_GrenadeBullet_Count = 0;                      // 手雷子弹的数量

    /// <summary>
    /// TotalScore is a separate field; nothing here keeps it equal to the sum of the per-map
    /// totals.
    /// </summary>
    public static int TotalScore = 0;                             // 当前获得的总得分
    public static int TotalScore_DustWall = 0;                  // DustWall地图获得的总得分
    public static int TotalScore_IceWall = 0;                  // IceWall地图获得的总得分
    public static int TotalScore_DustCastle = 0;                  // DustCastle地图获得的总得分

    public static int TotalNumberOfHeadshot = 0;                  // 当前玩家爆头总数
    public static int TotalNumberOfKillEnemies = 0;               // 当前玩家杀死敌人总数
    public static int TotalNumberOfDie = 0;                       // 当前玩家死亡次数

    public static int has_ShowGuidePanel_b = 0;

    public static bool currentGunIsM4A1 = false;				//是否是开M4A1卡枪
    public static bool hasSliencer_b = false;				//是否装了枪上了消音器

    public static bool is_AutoLogin_b = true;             // 是否自动登录Facebook

    //当前选择的枪的类型
    public enum MyGun
    {
        /// <summary>
        /// Underlying values follow declaration order, so BodyArmor is 0 and the default Deagle is
        /// 1; inserting or reordering members shifts every later value wherever these are cast to
        /// or from int.
        /// </summary>
        BodyArmor,
        Deagle,
        AK47,
        M4A1,
        MAC10,
        P90,
        AUG,
        MP5,
        M3,
        SG552,
        AWP,
        Grenade
    };
    public static MyGun CurrentSelectedGun = MyGun.Deagle;

    //当前选择的地图枪的类型
    public enum MyMap
    {
        /// <summary>
        /// Values run from DustWall at 0 to HunterWall at 3; XM_LevelButton handles only DustWall
        /// and HunterWall, and XM_MapLevelSelect only HunterWall.
        /// </summary>
        DustWall,
        IceWall,
        DustCastle,
        HunterWall
    };
    /// <summary>
    /// With this default DustWall, XM_MapLevelSelect changes nothing until HunterWall is selected.
    /// </summary>
    public static MyMap CurrentSelectedMap = MyMap.DustWall;

}
