/*
 * Builds and updates the player's weapons and ammo in the vp_PlayerInventory on the same
 * GameObject, using the ownership and ammo counts stored in XM_Data. Start gives the starting
 * loadout, and OnUpdateWeaponList grants any newly owned weapon once per component, tracked by the
 * hasGet flags. For each gun, the stored ammo fills one magazine up to its size and the rest
 * becomes reserve. The Add*Bullet methods add a fixed amount of reserve ammo with a sound and an
 * on-screen tip, and RandomGetBullet picks one of them at random. OnUpdateAmmo writes the live
 * totals back to XM_Data and PlayerPrefs, so the next Start splits them again.
 */
using System;
using UnityEngine;

// 此类功能： 管理玩家背包的物品。
public class XM_PlayerInventory : MonoBehaviour
{
    /// <summary>
    /// Found in Awake on this GameObject; every grant, count and read in this class goes through
    /// it, so the component must sit next to a vp_PlayerInventory.
    /// </summary>
    private vp_PlayerInventory myInventory;

    /// <summary>
    /// Must be assigned in the Inspector, because Awake reads its Animation at once and every
    /// Add*Bullet method writes to it.
    /// </summary>
    public UILabel tipsLabel;
    private Animation tipsAnimation;

    /// <summary>
    /// Although public, Awake replaces any Inspector value with the component found on the object
    /// tagged XM_SoundManager.
    /// </summary>
    public XM_SoundManager myXM_SoundManager;
    /// <summary>
    /// The one pickup clip played by every Add*Bullet method, whichever gun it refills.
    /// </summary>
    public AudioClip gunPickUp;

    /// <summary>
    /// Bank types hand the weapon itself plus a loaded magazine through TryGiveUnitBank, whose
    /// third argument runs 1 to 11 in the order of these fields.
    /// </summary>
    public vp_UnitBankType Deagle;
    public vp_UnitBankType AK47;
    public vp_UnitBankType M4A1;
    public vp_UnitBankType MAC10;
    public vp_UnitBankType P90;
    public vp_UnitBankType AUG;
    public vp_UnitBankType M95;
    public vp_UnitBankType MP5;
    public vp_UnitBankType M3;
    public vp_UnitBankType SG552;
    public vp_UnitBankType AWP;
    public vp_UnitBankType Grenade;
    /// <summary>
    /// Set only by OnUpdateWeaponList after a grant, so each weapon is granted there at most once;
    /// RandomGetBullet also picks only guns whose flag is true.
    /// </summary>
    private bool hasGetDeagle;
    private bool hasGetAK47;
    private bool hasGetM4A1;
    private bool hasGetMAC10;
    private bool hasGetP90;
    private bool hasGetAUG;
    private bool hasGetM95;
    private bool hasGetMP5;
    private bool hasGetM3;
    private bool hasGetSG552;
    private bool hasGetAWP;
    private bool hasGetGrenade;


    /// <summary>
    /// Loose reserve ammo, given through TryGiveUnits and counted by GetItemCount in OnUpdateAmmo.
    /// </summary>
    public vp_UnitType Deagle_Bullet;
    public vp_UnitType AK47_Bullet;
    public vp_UnitType M4A1_Bullet;
    public vp_UnitType MAC10_Bullet;
    public vp_UnitType P90_Bullet;
    public vp_UnitType AUG_Bullet;
    public vp_UnitType M95_Bullet;
    public vp_UnitType MP5_Bullet;
    public vp_UnitType M3_Bullet;
    public vp_UnitType SG552_Bullet;
    public vp_UnitType AWP_Bullet;
    public vp_UnitType Grenade_Bullet;

    /// <summary>
    /// Read by GetAmmoInWeapon in OnUpdateAmmo to count the rounds still loaded in each gun; Deagle
    /// and Grenade have no entry here.
    /// </summary>
    public vp_Weapon AK47_Weapon;
    public vp_Weapon M4A1_Weapon;
    public vp_Weapon MAC10_Weapon;
    public vp_Weapon P90_Weapon;
    public vp_Weapon AUG_Weapon;
    public vp_Weapon M95_Weapon;
    public vp_Weapon MP5_Weapon;
    public vp_Weapon M3_Weapon;
    public vp_Weapon SG552_Weapon;
    public vp_Weapon AWP_Weapon;



    void Awake()
    {
        // Awake runs before any Start, so these references exist by the time Start and the public
        // methods use them.
        myInventory = gameObject.GetComponent<vp_PlayerInventory>();
        tipsAnimation = tipsLabel.GetComponent<Animation>();
        // FindGameObjectWithTag returns null when no object carries the tag, and GetComponent is
        // then called on null, so a tagged sound manager must exist in the scene before this
        // Awake.
        myXM_SoundManager = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();
    }

    void Start()
    {
        //玩家初始拥有的弹药数，
        myInventory.TryGiveUnitBank(Deagle, 12, 1);    //给玩家Deagle，弹夹里12发子弹，武器编号为1.
        // The Deagle is given without any check of XM_Data, so every player starts with it and a
        // 720-round reserve.
        myInventory.TryGiveUnits(Deagle_Bullet, 720);  //给弹药数720发

        // A nonzero count means the gun is owned; its stored ammo is then split between the
        // magazine and the reserve.
        if (XM_Data.has_AK47_Count != 0)
        {
            // The threshold is the magazine size: with 75 stored rounds the bank gets 30 and the
            // reserve 75 - 30 = 45.
            if (XM_Data.has_AK47Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(AK47, 30, 2);
                myInventory.TryGiveUnits(AK47_Bullet, XM_Data.has_AK47Bullet_Count - 30);
            }
            else
            {
                // With fewer rounds than a full magazine, all of them go into the magazine and no
                // reserve is given; a count of 0 gives an empty gun.
                myInventory.TryGiveUnitBank(AK47, XM_Data.has_AK47Bullet_Count, 2);
            }
        }
        if (XM_Data.has_M4A1_Count != 0)
        {
            if (XM_Data.has_M4A1Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(M4A1, 30, 3);
                myInventory.TryGiveUnits(M4A1_Bullet, XM_Data.has_M4A1Bullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(M4A1, XM_Data.has_M4A1Bullet_Count, 3);
            }
        }
        if (XM_Data.has_MAC10_Count != 0)
        {
            if (XM_Data.has_MAC10Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(MAC10, 30, 4);
                myInventory.TryGiveUnits(MAC10_Bullet, XM_Data.has_MAC10Bullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(MAC10, XM_Data.has_MAC10Bullet_Count, 4);
            }
        }
        if (XM_Data.has_P90_Count != 0)
        {
            // The P90 uses a 50-round magazine, so 120 stored rounds become 50 loaded and 70 in
            // reserve.
            if (XM_Data.has_P90Bullet_Count >= 50)
            {
                myInventory.TryGiveUnitBank(P90, 50, 5);
                myInventory.TryGiveUnits(P90_Bullet, XM_Data.has_P90Bullet_Count - 50);
            }
            else
            {
                myInventory.TryGiveUnitBank(P90, XM_Data.has_P90Bullet_Count, 5);
            }
        }
        if (XM_Data.has_AUG_Count != 0)
        {
            if (XM_Data.has_AUGBullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(AUG, 30, 6);
                myInventory.TryGiveUnits(AUG_Bullet, XM_Data.has_AUGBullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(AUG, XM_Data.has_AUGBullet_Count, 6);
            }
        }
        if (XM_Data.has_M95_Count != 0)
        {
        }
        if (XM_Data.has_MP5_Count != 0)
        {
            if (XM_Data.has_MP5Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(MP5, 30, 7);
                myInventory.TryGiveUnits(MP5_Bullet, XM_Data.has_MP5Bullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(MP5, XM_Data.has_MP5Bullet_Count, 7);
            }
        }
        if (XM_Data.has_M3_Count != 0)
        {
            // In Start the M3 magazine holds 7 rounds: 20 stored rounds give 7 loaded and 13 in
            // reserve.
            if (XM_Data.has_M3Bullet_Count >= 7)
            {
                myInventory.TryGiveUnitBank(M3, 7, 8);
                myInventory.TryGiveUnits(M3_Bullet, XM_Data.has_M3Bullet_Count - 7);
            }
            else
            {
                myInventory.TryGiveUnitBank(M3, XM_Data.has_M3Bullet_Count, 8);
            }
        }
        if (XM_Data.has_SG552_Count != 0)
        {
            if (XM_Data.has_SG552Bullet_Count >= 50)
            {
                myInventory.TryGiveUnitBank(SG552, 50, 9);
                myInventory.TryGiveUnits(SG552_Bullet, XM_Data.has_SG552Bullet_Count - 50);
            }
            else
            {
                myInventory.TryGiveUnitBank(SG552, XM_Data.has_SG552Bullet_Count, 9);
            }
        }
        if (XM_Data.has_AWP_Count != 0)
        {
            // The AWP magazine here holds 10 rounds.
            if (XM_Data.has_AWPBullet_Count >= 10)
            {
                myInventory.TryGiveUnitBank(AWP, 10, 10);
                myInventory.TryGiveUnits(AWP_Bullet, XM_Data.has_AWPBullet_Count - 10);
            }
            else
            {
                myInventory.TryGiveUnitBank(AWP, XM_Data.has_AWPBullet_Count, 10);
            }

        }
        // One grenade goes into the bank and the rest into the reserve: a stored count of 3 gives
        // 1 plus 2. The check uses has_Grenade_Count, while the amount comes from
        // has_GrenadeBullet_Count.
        if (XM_Data.has_Grenade_Count != 0)
        {
            myInventory.TryGiveUnitBank(Grenade, 1, 11);
            myInventory.TryGiveUnits(Grenade_Bullet, XM_Data.has_GrenadeBullet_Count - 1);
        }

    }



    //更新武器，并获得手雷
    public void OnUpdateWeaponList()
    {
        // Each block runs only when the gun is owned and not yet granted by this component. The
        // Deagle gets a full 12-round magazine plus its whole stored count as reserve, with no 12
        // taken off.
        if (XM_Data.has_Deagle_Count != 0 && !hasGetDeagle)
        {
            myInventory.TryGiveUnitBank(Deagle, 12, 1);
            myInventory.TryGiveUnits(Deagle_Bullet, XM_Data.has_DeagleBullet_Count);
            hasGetDeagle = true;
        }

        // The flag is set after either branch, so a later call skips this gun even if its stored
        // ammo has changed since.
        if (XM_Data.has_AK47_Count != 0 && !hasGetAK47)
        {
            if (XM_Data.has_AK47Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(AK47, 30, 2);
                myInventory.TryGiveUnits(AK47_Bullet, XM_Data.has_AK47Bullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(AK47, XM_Data.has_AK47Bullet_Count, 2);
            }
            hasGetAK47 = true;
        }
        if (XM_Data.has_M4A1_Count != 0 && !hasGetM4A1)
        {
            if (XM_Data.has_M4A1Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(M4A1, 30, 3);
                myInventory.TryGiveUnits(M4A1_Bullet, XM_Data.has_M4A1Bullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(M4A1, XM_Data.has_M4A1Bullet_Count, 3);
            }

            hasGetM4A1 = true;
        }
        if (XM_Data.has_MAC10_Count != 0 && !hasGetMAC10)
        {
            if (XM_Data.has_MAC10Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(MAC10, 30, 4);
                myInventory.TryGiveUnits(MAC10_Bullet, XM_Data.has_MAC10Bullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(MAC10, XM_Data.has_MAC10Bullet_Count, 4);
            }

            hasGetMAC10 = true;


        }
        if (XM_Data.has_P90_Count != 0 && !hasGetP90)
        {
            if (XM_Data.has_P90Bullet_Count >= 50)
            {
                myInventory.TryGiveUnitBank(P90, 50, 5);
                myInventory.TryGiveUnits(P90_Bullet, XM_Data.has_P90Bullet_Count - 50);
            }
            else
            {
                myInventory.TryGiveUnitBank(P90, XM_Data.has_P90Bullet_Count, 5);
            }

            hasGetP90 = true;


        }
        if (XM_Data.has_AUG_Count != 0 && !hasGetAUG)
        {
            if (XM_Data.has_AUGBullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(AUG, 30, 6);
                myInventory.TryGiveUnits(AUG_Bullet, XM_Data.has_AUGBullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(AUG, XM_Data.has_AUGBullet_Count, 6);
            }
            
            hasGetAUG = true;
           
        }
        if (XM_Data.has_MP5_Count != 0 && !hasGetMP5)
        {
            if (XM_Data.has_MP5Bullet_Count >= 30)
            {
                myInventory.TryGiveUnitBank(MP5, 30, 7);
                myInventory.TryGiveUnits(MP5_Bullet, XM_Data.has_MP5Bullet_Count - 30);
            }
            else
            {
                myInventory.TryGiveUnitBank(MP5, XM_Data.has_MP5Bullet_Count, 7);
            }
        
            hasGetMP5 = true;
          

        }
        if (XM_Data.has_M3_Count != 0 && !hasGetM3)
        {
            // Here the M3 magazine holds 5 rounds, so 20 stored rounds give 5 loaded and 15 in
            // reserve.
            if (XM_Data.has_M3Bullet_Count >= 5)
            {
                myInventory.TryGiveUnitBank(M3, 5, 8);
                myInventory.TryGiveUnits(M3_Bullet, XM_Data.has_M3Bullet_Count - 5);
            }
            else
            {
                myInventory.TryGiveUnitBank(M3, XM_Data.has_M3Bullet_Count, 8);
            }
   
            hasGetM3 = true;
           
        }
        if (XM_Data.has_SG552_Count != 0 && !hasGetSG552)
        {
            if (XM_Data.has_SG552Bullet_Count >= 50)
            {
                myInventory.TryGiveUnitBank(SG552, 50, 9);
                myInventory.TryGiveUnits(SG552_Bullet, XM_Data.has_SG552Bullet_Count - 50);
            }
            else
            {
                myInventory.TryGiveUnitBank(SG552, XM_Data.has_SG552Bullet_Count, 9);
            }
   
            hasGetSG552 = true;
           
        }
        if (XM_Data.has_AWP_Count != 0 && !hasGetAWP)
        {
            // Here the AWP magazine holds 5 rounds.
            if (XM_Data.has_AWPBullet_Count >= 5)
            {
                myInventory.TryGiveUnitBank(AWP, 5, 10);
                myInventory.TryGiveUnits(AWP_Bullet, XM_Data.has_AWPBullet_Count - 5);
            }
            else
            {
                myInventory.TryGiveUnitBank(AWP, XM_Data.has_AWPBullet_Count, 10);
            }

            hasGetAWP = true;


        }
        // The grenade bank gets the whole has_Grenade_Count and no reserve is given, unlike in
        // Start.
        if (XM_Data.has_Grenade_Count != 0 && !hasGetGrenade)
        {
            myInventory.TryGiveUnitBank(Grenade, XM_Data.has_Grenade_Count, 11);
            hasGetGrenade = true;
        }
    }

    //添加Deagle子弹
    public void AddDeagleBullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            // The sound plays before the ownership check, so it is heard even when no ammo is
            // added.
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有Deagle这把枪则补充24颗子弹
        if (XM_Data.has_Deagle_Count != 0)
        {
            // Adds 24 rounds to the reserve only, leaving the loaded magazine as it is; the tip
            // below is shown only when this happens.
            myInventory.TryGiveUnits(Deagle_Bullet, 24);

            // The label is activated, tinted, given its text and then animated; each Add*Bullet
            // method repeats these four steps.
            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add Deagle Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }


    //添加AK47子弹
    public void AddAK47Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }



        //如果有AK47这把枪则补充30颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_AK47_Count != 0)
        {
            // AK47, M4A1, MAC10, AUG and MP5 each get 30 reserve rounds per call.
            myInventory.TryGiveUnits(AK47_Bullet, 30);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add AK47 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }

    //添加M4A1子弹
    public void AddM4A1Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }

        //如果有M4A1这把枪则补充30颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_M4A1_Count != 0)
        {
            myInventory.TryGiveUnits(M4A1_Bullet, 30);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add M4A1 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }


    //添加MAC10子弹
    public void AddMAC10Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }

        //如果有MAC10这把枪则补充30颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_MAC10_Count != 0)
        {
            myInventory.TryGiveUnits(MAC10_Bullet, 30);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add MAC10 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }



    //添加P90子弹
    public void AddP90Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有P90这把枪则补充50颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_P90_Count != 0)
        {
            // The P90 refill is 50, the same as its magazine size.
            myInventory.TryGiveUnits(P90_Bullet, 50);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add P90 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }



    //添加AUG子弹
    public void AddAUGBullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有AUG这把枪则补充30颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_AUG_Count != 0)
        {
            myInventory.TryGiveUnits(AUG_Bullet, 30);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add AUG Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }



    //添加M95子弹
    public void AddM95Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有M95这把枪则补充5颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_M95_Count != 0)
        {
            // The M95 gets 5 rounds; it has no bank grant in this class, so only the reserve count
            // changes.
            myInventory.TryGiveUnits(M95_Bullet, 5);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add M95 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }


    //添加MP5子弹
    public void AddMP5Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有MP5这把枪则补充30颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_MP5_Count != 0)
        {
            myInventory.TryGiveUnits(MP5_Bullet, 30);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add MP5 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }




    //添加M3子弹
    public void AddM3Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有M3这把枪则补充5颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_M3_Count != 0)
        {
            // The M3 gets 5 reserve rounds per call.
            myInventory.TryGiveUnits(M3_Bullet, 5);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add M3 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }




    //添加SG552子弹
    public void AddSG552Bullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有SG552这把枪则补充5颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_SG552_Count != 0)
        {
            // The SG552 gets 5 rounds, not the 50-round magazine size used when the gun is
            // granted.
            myInventory.TryGiveUnits(SG552_Bullet, 5);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add SG552 Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }



    //添加AWP子弹
    public void AddAWPBullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有AWP这把枪则补充5颗子弹（等价于纵队枪战中的装一次弹）
        if (XM_Data.has_AWP_Count != 0)
        {
            myInventory.TryGiveUnits(AWP_Bullet, 5);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add AWP Bullets";
            tipsAnimation.Play("TipsShow");
        }
    }




    //添加手雷
    public void AddGrenadeBullet()
    {
        // 如果脚本“XM_SoundManager” 拖拽到 Inspector 面板上时
        if (myXM_SoundManager != null)
        {
            myXM_SoundManager.Play2DSound(gunPickUp, XM_SoundManager.SoundVolume, 0);
        }


        //如果有手雷则补充5颗手雷
        if (XM_Data.has_Grenade_Count != 0)
        {
            // Adds 5 grenades to the reserve, which in Start was filled from
            // has_GrenadeBullet_Count.
            myInventory.TryGiveUnits(Grenade_Bullet, 5);

            XM_Utility.Activate(tipsLabel.gameObject, true);
            tipsLabel.effectColor = Color.green;
            tipsLabel.text = "Add Grenades";
            tipsAnimation.Play("TipsShow");
        }
    }



    //随机获得子弹,播放Tips显示
    public void RandomGetBullet()
    {
        //一把可补充的枪都没有时不再随机
        if (!hasGetDeagle && !hasGetAK47 && !hasGetM4A1 && !hasGetMAC10 && !hasGetP90 && !hasGetAUG && !hasGetM95)
        {
            // Returns when none of the first seven guns has its flag set; MP5, M3, SG552, AWP and
            // grenades take no part in the random pick.
            return;
        }

        while (true)
        {
            //随机获得子弹，播放Tips显示
            int randomItemNumber = UnityEngine.Random.Range(1, 8);//随机读取[1,8）之间的整数

            //如果随机到1
            if (randomItemNumber == 1)
            {
                if (hasGetDeagle == true)
                {
                    AddDeagleBullet();
                }
                else
                {
                    // A draw for a gun that has not been granted is dropped and a new number is
                    // drawn; with only the AK47 granted, every draw but 2 repeats.
                    continue; //回头重新随机子弹数量
                }
            }
            //如果随机到2
            else if (randomItemNumber == 2)
            {
                if (hasGetAK47 == true)
                {
                    AddAK47Bullet();
                }
                else
                {
                    continue; //回头重新随机子弹数量
                }
            }
            //如果随机到3
            else if (randomItemNumber == 3)
            {
                if (hasGetM4A1 == true)
                {
                    AddM4A1Bullet();
                }
                else
                {
                    continue; //回头重新随机子弹数量
                }
            }
            //如果随机到4
            else if (randomItemNumber == 4)
            {
                if (hasGetMAC10 == true)
                {
                    AddMAC10Bullet();
                }
                else
                {
                    continue; //回头重新随机子弹数量
                }
            }
            //如果随机到5
            else if (randomItemNumber == 5)
            {
                if (hasGetP90 == true)
                {
                    AddP90Bullet();
                }
                else
                {
                    continue; //回头重新随机子弹数量
                }
            }
            //如果随机到6
            else if(randomItemNumber == 6)             
            {
                if (hasGetAUG == true)
                {
                    AddAUGBullet();
                }
                else
                {
                    continue; //回头重新随机子弹数量
                }
            }
            //如果随机到7
            else if (randomItemNumber == 7)
            {
                if (hasGetM95 == true)
                {
                    AddM95Bullet();
                }
                else
                {
                    continue; //回头重新随机子弹数量
                }
            }

            // Reached only after one Add*Bullet call, so each call refills exactly one gun.
            break;
        }

    }



    //刷新武器里面的当前子弹数量
    public void OnUpdateAmmo()
    {
        // The stored total is reserve plus loaded rounds: 45 in reserve and 12 in the gun give 57,
        // which Start later splits again into magazine and reserve.
        XM_Data.has_AK47Bullet_Count = myInventory.GetItemCount(AK47_Bullet) + myInventory.GetAmmoInWeapon(AK47_Weapon);
        // Saved under a key spelled like the XM_Data field; Deagle, M95 and grenade counts are not
        // written by this method.
        PlayerPrefs.SetInt("has_AK47Bullet_Count", XM_Data.has_AK47Bullet_Count);
        XM_Data.has_M4A1Bullet_Count = myInventory.GetItemCount(M4A1_Bullet) + myInventory.GetAmmoInWeapon(M4A1_Weapon);
        PlayerPrefs.SetInt("has_M4A1Bullet_Count", XM_Data.has_M4A1Bullet_Count);
        XM_Data.has_MAC10Bullet_Count = myInventory.GetItemCount(MAC10_Bullet) + myInventory.GetAmmoInWeapon(MAC10_Weapon);
        PlayerPrefs.SetInt("has_MAC10Bullet_Count", XM_Data.has_MAC10Bullet_Count);

        XM_Data.has_P90Bullet_Count = myInventory.GetItemCount(P90_Bullet) + myInventory.GetAmmoInWeapon(P90_Weapon);
        PlayerPrefs.SetInt("has_P90Bullet_Count", XM_Data.has_P90Bullet_Count);
        XM_Data.has_AUGBullet_Count = myInventory.GetItemCount(AUG_Bullet) + myInventory.GetAmmoInWeapon(AUG_Weapon);
        PlayerPrefs.SetInt("has_AUGBullet_Count", XM_Data.has_AUGBullet_Count);

      

        XM_Data.has_MP5Bullet_Count = myInventory.GetItemCount(MP5_Bullet) + myInventory.GetAmmoInWeapon(MP5_Weapon);
        PlayerPrefs.SetInt("has_MP5Bullet_Count", XM_Data.has_MP5Bullet_Count);
        XM_Data.has_M3Bullet_Count = myInventory.GetItemCount(M3_Bullet) + myInventory.GetAmmoInWeapon(M3_Weapon);
        PlayerPrefs.SetInt("has_M3Bullet_Count", XM_Data.has_M3Bullet_Count);
        XM_Data.has_SG552Bullet_Count = myInventory.GetItemCount(SG552_Bullet) + myInventory.GetAmmoInWeapon(SG552_Weapon);
        PlayerPrefs.SetInt("has_SG552Bullet_Count", XM_Data.has_SG552Bullet_Count);
        XM_Data.has_AWPBullet_Count = myInventory.GetItemCount(AWP_Bullet) + myInventory.GetAmmoInWeapon(AWP_Weapon);
        PlayerPrefs.SetInt("has_AWPBullet_Count", XM_Data.has_AWPBullet_Count);
    }
}
