// Stands in for the UFPS first-person kit's weapons and player events (vp_Weapon, vp_FPWeapon,
// vp_FPWeaponShooter, vp_FPWeaponReloader, vp_WeaponHandler, vp_FPPlayerEventHandler), written
// from the game's calls. The player's current weapon is its active child vp_Weapon; the rounds a
// weapon holds are in the inventory bank that the weapon's vp_ItemIdentifier names.
using System;
using UnityEngine;

public class vp_Weapon : MonoBehaviour
{
    /// <summary> Plays a clip on the weapon's Animation (on it or a child), if both are there. </summary>
    internal void PlayClip(AnimationClip clip)
    {
        Animation animation = GetComponentInChildren<Animation>();
        if (clip != null && animation != null)
        {
            animation.Play(clip.name);
        }
    }
}

/// <summary> A first-person weapon: plays AnimationWield each time it is drawn (enabled). </summary>
public class vp_FPWeapon : vp_Weapon
{
    public AnimationClip AnimationWield;

    void OnEnable()
    {
        PlayClip(AnimationWield);
    }
}

/// <summary>
/// Fires the weapon: spawns ProjectilePrefab at the weapon, facing its forward, and starts it
/// (message FireNow); plays AnimationFire and, through an AudioSource on the weapon, SoundFire.
/// </summary>
public class vp_FPWeaponShooter : MonoBehaviour
{
    public GameObject ProjectilePrefab;
    public AnimationClip AnimationFire;
    public AudioClip SoundFire;

    internal void Fire()
    {
        if (ProjectilePrefab != null)
        {
            GameObject projectile = (GameObject)Instantiate(ProjectilePrefab, transform.position, transform.rotation);
            projectile.SendMessage("FireNow", SendMessageOptions.DontRequireReceiver);
        }
        vp_Weapon weapon = GetComponent<vp_Weapon>();
        if (weapon != null)
        {
            weapon.PlayClip(AnimationFire);
        }
        AudioSource audioSource = GetComponent<AudioSource>();
        if (SoundFire != null && audioSource != null)
        {
            audioSource.clip = SoundFire;
            audioSource.Play();
        }
    }
}

/// <summary> The weapon's reload: AnimationReload plays on each reload. </summary>
public class vp_FPWeaponReloader : MonoBehaviour
{
    public AnimationClip AnimationReload;
}

/// <summary>
/// The player's weapon settings: how long attacks wait after a reload starts (the reload's
/// length), and whether an emptied weapon reloads on its own.
/// </summary>
public class vp_WeaponHandler : MonoBehaviour
{
    public float ReloadAttackSleepDuration;
    public bool AutoReload = true;
}

/// <summary> Something the player does: TryStart/TryStop start or stop it when its conditions allow. </summary>
public class vp_Activity
{
    public Func<bool> StartConditions;
    public Action StartCallbacks;
    public Action StopCallbacks;
    public bool Active;

    /// <summary> True when it may start; then, if startIfAllowed, it starts. </summary>
    public bool TryStart(bool startIfAllowed = true)
    {
        if (StartConditions != null && !StartConditions())
        {
            return false;
        }
        if (startIfAllowed)
        {
            Active = true;
            if (StartCallbacks != null)
            {
                StartCallbacks();
            }
        }
        return true;
    }

    /// <summary> True when it is going; then, if stopIfAllowed, it stops. </summary>
    public bool TryStop(bool stopIfAllowed = true)
    {
        if (!Active)
        {
            return false;
        }
        if (stopIfAllowed)
        {
            Active = false;
            if (StopCallbacks != null)
            {
                StopCallbacks();
            }
        }
        return true;
    }
}

/// <summary> A value read through the player's events. </summary>
public class vp_Value<T>
{
    public Func<T> Getter;

    public T Get()
    {
        return Getter != null ? Getter() : default(T);
    }
}

/// <summary>
/// The player's events. Attack fires the current weapon once when it has a round loaded (one
/// round fewer; an emptied weapon then reloads when the handler says so), not while reloading.
/// Reload moves spare units into the current weapon up to its capacity and lasts the handler's
/// ReloadAttackSleepDuration (else the reload clip's length). Zoom is on between TryStart and
/// TryStop. CurrentWeaponAmmoCount is the rounds loaded, CurrentWeaponClipCount the spare units.
/// </summary>
public class vp_FPPlayerEventHandler : MonoBehaviour
{
    public vp_Activity Attack = new vp_Activity();
    public vp_Activity Reload = new vp_Activity();
    public vp_Activity Zoom = new vp_Activity();
    public vp_Value<int> CurrentWeaponAmmoCount = new vp_Value<int>();
    public vp_Value<int> CurrentWeaponClipCount = new vp_Value<int>();
    float m_ReloadEndTime;

    vp_PlayerInventory Inventory { get { return GetComponent<vp_PlayerInventory>(); } }
    vp_WeaponHandler WeaponHandler { get { return GetComponent<vp_WeaponHandler>(); } }

    /// <summary> The player's active child weapon, or null. </summary>
    public vp_Weapon CurrentWeapon
    {
        get
        {
            foreach (vp_Weapon weapon in GetComponentsInChildren<vp_Weapon>())
            {
                if (weapon.gameObject.activeInHierarchy)
                {
                    return weapon;
                }
            }
            return null;
        }
    }

    vp_PlayerInventory.UnitBank CurrentBank
    {
        get { return Inventory != null ? Inventory.GetBank(CurrentWeapon) : null; }
    }

    void Awake()
    {
        Attack.StartConditions = () => !Reload.Active && CurrentBank != null && CurrentBank.Count > 0;
        Attack.StartCallbacks = Fire;
        Reload.StartConditions = CanReload;
        Reload.StartCallbacks = StartReload;
        Zoom.StartConditions = () => !Zoom.Active;
        CurrentWeaponAmmoCount.Getter = () => CurrentBank != null ? CurrentBank.Count : 0;
        CurrentWeaponClipCount.Getter = () =>
        {
            vp_PlayerInventory.UnitBank bank = CurrentBank;
            return bank != null && bank.Type.Unit != null ? Inventory.GetItemCount(bank.Type.Unit) : 0;
        };
    }

    void Update()
    {
        if (Reload.Active && Time.time >= m_ReloadEndTime)
        {
            Reload.Active = false;
        }
    }

    void Fire()
    {
        Attack.Active = false;
        vp_Weapon weapon = CurrentWeapon;
        vp_PlayerInventory.UnitBank bank = CurrentBank;
        bank.Count--;
        vp_FPWeaponShooter shooter = weapon.GetComponent<vp_FPWeaponShooter>();
        if (shooter != null)
        {
            shooter.Fire();
        }
        if (bank.Count == 0 && WeaponHandler != null && WeaponHandler.AutoReload)
        {
            Reload.TryStart(true);
        }
    }

    bool CanReload()
    {
        vp_PlayerInventory.UnitBank bank = CurrentBank;
        if (Reload.Active || bank == null || bank.Type.Unit == null || Inventory.GetItemCount(bank.Type.Unit) == 0)
        {
            return false;
        }
        return bank.Type.Capacity <= 0 || bank.Count < bank.Type.Capacity;
    }

    void StartReload()
    {
        vp_Weapon weapon = CurrentWeapon;
        Inventory.Refill(CurrentBank);
        vp_FPWeaponReloader reloader = weapon.GetComponent<vp_FPWeaponReloader>();
        float duration = WeaponHandler != null ? WeaponHandler.ReloadAttackSleepDuration : 0f;
        if (reloader != null)
        {
            weapon.PlayClip(reloader.AnimationReload);
            if (duration <= 0f && reloader.AnimationReload != null)
            {
                duration = reloader.AnimationReload.length;
            }
        }
        m_ReloadEndTime = Time.time + duration;
        Reload.Active = duration > 0f;
    }
}
