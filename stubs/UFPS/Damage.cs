// Stands in for the UFPS first-person kit's damage and impact effects (vp_DamageHandler,
// vp_FPPlayerDamageHandler, vp_SurfaceManager, vp_ImpactEvent), written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Health that the Damage message (a float) takes away; CurrentHealth starts at MaxHealth and
/// stops at 0, where the object is dead (Die) and takes no more damage.
/// </summary>
public class vp_DamageHandler : MonoBehaviour
{
    public float MaxHealth = 100f;
    public float CurrentHealth;

    protected virtual void Awake()
    {
        CurrentHealth = MaxHealth;
    }

    public virtual void Damage(float damage)
    {
        if (!enabled || CurrentHealth <= 0f)
        {
            return;
        }
        CurrentHealth = Mathf.Max(0f, CurrentHealth - damage);
        if (CurrentHealth <= 0f)
        {
            Die();
        }
    }

    protected virtual void Die()
    {
    }
}

/// <summary> The player's health: its death raises the static OnPlayerDie. </summary>
public class vp_FPPlayerDamageHandler : vp_DamageHandler
{
    public static event System.Action OnPlayerDie;

    protected override void Die()
    {
        if (OnPlayerDie != null)
        {
            OnPlayerDie();
        }
    }
}

/// <summary> A kind of impact (a bullet hit, say), an asset the surface manager lists effects for. </summary>
public class vp_ImpactEvent : ScriptableObject
{
}

/// <summary>
/// The scene's list of impact effects: for each vp_ImpactEvent, the prefab spawned where it hits
/// (and a sound, played through the caller's AudioSource when it gives one).
/// </summary>
public class vp_SurfaceManager : MonoBehaviour
{
    [System.Serializable]
    public class ImpactEffect
    {
        public vp_ImpactEvent ImpactEvent;
        public GameObject Prefab;
        public AudioClip Sound;
    }

    public List<ImpactEffect> Effects = new List<ImpactEffect>();
    static vp_SurfaceManager s_Instance;

    void OnEnable()
    {
        s_Instance = this;
    }

    void OnDisable()
    {
        if (s_Instance == this)
        {
            s_Instance = null;
        }
    }

    /// <summary>
    /// Spawns the effect that the active surface manager lists for impactEvent at hit.point, facing
    /// hit.normal. False when there is no manager or no effect for that event.
    /// </summary>
    public static bool SpawnEffect(RaycastHit hit, vp_ImpactEvent impactEvent, AudioSource audioSource)
    {
        if (s_Instance == null || impactEvent == null)
        {
            return false;
        }
        ImpactEffect effect = s_Instance.Effects.Find(e => e != null && e.ImpactEvent == impactEvent);
        if (effect == null)
        {
            return false;
        }
        if (effect.Prefab != null)
        {
            Instantiate(effect.Prefab, hit.point, Quaternion.LookRotation(hit.normal));
        }
        if (effect.Sound != null && audioSource != null)
        {
            audioSource.clip = effect.Sound;
            audioSource.Play();
        }
        return true;
    }
}
