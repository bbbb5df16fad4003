using UnityEngine;

/// <summary>
/// Health holder for a target. It reacts to the Damage and HeadShot messages sent by XM_Bullet and
/// plays sounds. On death it disables colliders and then removes, deactivates or keeps the object
/// according to DestroyMode and XM_Respawner.
/// </summary>
public class XM_DamageHandler : MonoBehaviour
{
   	//Max Health for this Damage Handler
	public float MaxHealth = 100;
    public float CurrentHealth;

    /// <summary>
    /// NowDestroy removes the object at once and DelayDestroy after a random delay.
    /// GameIsOverDestroy does nothing on death and waits for the GameIsOver event.
    /// </summary>
    public enum DestroyMode
    {
        NowDestroy,
        DelayDestroy,
        GameIsOverDestroy
    }

    public DestroyMode myDestroyMode = DestroyMode.DelayDestroy;

    public GameObject[] DeathSpawnObjects;
	
	//The time in seconds before the Damage Handler is Destroyed
	public float MinDestroyDelay;
    public float MaxDestroyDelay;


    public AudioClip[] deathSounds;
    public AudioClip[] damageSounds;
    public AudioClip[] headShotSounds;

    public AudioClip headShotVoice;
    public AudioClip enemyDown;

    protected XM_SoundManager xm_SoundManager;
	
	//we want to use PlaySound from the AudioManager if it exists, so
	//rather than find it every damage dealt, we use this variable :)
	public XM_SoundManager XM_SoundManager
	{
		// The lookup is cached. It needs an object tagged XM_SoundManager in the scene, because
		// GetComponent is called on the FindGameObjectWithTag result.
		get
        {
            if (xm_SoundManager == null){
                xm_SoundManager = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();
            }
			return xm_SoundManager;
		}		
	}

    protected Transform m_Transform;
	//we want to use transform a lot, so for a small speed increase, we have this shortcut :p
	public Transform Transfrom
	{
		get
        {
            if (m_Transform == null){
                m_Transform = transform;
            }
			return m_Transform;
		}		
	}

    protected XM_Respawner xm_Respawner;
    public XM_Respawner XM_Respawner
    {
        get
        {
            if (xm_Respawner == null)
            {
                xm_Respawner = GetComponent<XM_Respawner>();
            }
            return xm_Respawner;
        }
    }


    /// <summary>
    /// The subscription is paired with OnDisable, so inactive objects ignore game over. Health and
    /// colliders are restored so that a respawned object can be hit again after the death path
    /// disabled them.
    /// </summary>
    protected virtual void OnEnable()
    {
        XM_GameControl.GameIsOver += GameIsOver;
        //Reset the Current Health to Max Health every time the Damage Handler is reloaded
        CurrentHealth = MaxHealth;
        //Enable colliders in case they're disabled
        Collider[] cols = gameObject.GetComponentsInChildren<Collider>();
        for (int i = 0; i < cols.Length; i++)
        {
            cols[i].enabled = true;
        }


        
        
        
    }

    protected virtual void OnDisable()
    {
        XM_GameControl.GameIsOver -= GameIsOver;
    }

    /// <summary>
    /// Every enabled handler runs DestroyObj when the game ends, whatever its DestroyMode.
    /// </summary>
    public void GameIsOver()
    {

        DestroyObj();
    }
	
	//deal some damage to this object, if it dies...well, based on its death behaviour it dies! :o
	public void Damage(float damage)
	{
        // abort if this component is not enabled
        if (!enabled)
            return;
        if (!XM_Utility.IsActive(gameObject))
            return;

        // Damage is randomised as an int, and the int Range excludes its upper bound. A damage of
        // 20 becomes 15 to 24.
        damage = UnityEngine.Random.Range((int)(damage-5), (int)(damage+5));

		//deal some damage :)
        CurrentHealth -= damage;

        //if we survived, call OnDamage()
        if (CurrentHealth > 0)
        {
            gameObject.SendMessage("OnDamage", SendMessageOptions.DontRequireReceiver);
            if (damageSounds != null && damageSounds.Length > 0 && XM_SoundManager != null)
            {
                int damageRandom = UnityEngine.Random.Range(0, damageSounds.Length);
                XM_SoundManager.Play2DSound(damageSounds[damageRandom], XM_SoundManager.SoundVolume, 0f);
            }
        }

        //otherwise, call OnDie - and use deathBehaviour if it is DestroyNow
        if (CurrentHealth <= 0f)
        {
            // Health is clamped at 0 so it never reads negative after a kill.
            CurrentHealth = 0;
            gameObject.SendMessage("OnDie", SendMessageOptions.DontRequireReceiver);
            if (deathSounds != null && deathSounds.Length > 0 && XM_SoundManager != null)
            {
                int deathRandom = UnityEngine.Random.Range(0, deathSounds.Length);
                XM_SoundManager.Play3DSound(transform.position, deathSounds[deathRandom], XM_SoundManager.SoundVolume, 0);
            }
            if (enemyDown != null && XM_SoundManager != null)
            {
                XM_SoundManager.Play2DSound(enemyDown, XM_SoundManager.SoundVolume, 1);
            }

            //Disable colliders in case an earlier firing order has gone off
            Collider[] cols = gameObject.GetComponentsInChildren<Collider>();
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].enabled = false;
            }

            //Destroy now if desired
            if (myDestroyMode == DestroyMode.NowDestroy)
            {
                DestroyObj();
            }

            if (myDestroyMode == DestroyMode.DelayDestroy)
            {
                // The delay is a float between MinDestroyDelay and MaxDestroyDelay, for example
                // anywhere from 2 to 5 seconds.
                vp_Timer.In(UnityEngine.Random.Range(MinDestroyDelay,MaxDestroyDelay), DestroyObj);
            }
            if (myDestroyMode == DestroyMode.GameIsOverDestroy)
            {

            }
        }
    }

    /// <summary>
    /// Death spawns are created at the current pose first. The object is then destroyed when there
    /// is no respawner or the mode is DontRespawn. With SamePosition it is only deactivated, and
    /// with any other mode it is left as it is.
    /// </summary>
    public void DestroyObj()
    {
        foreach (GameObject g in this.DeathSpawnObjects)
        {
            if (g != null)
            {
                XM_Utility.Instantiate(g, transform.position, transform.rotation, null);
            }
        }

        if (XM_Respawner == null || XM_Respawner.respawnMode == XM_Respawner.RespawnMode.DontRespawn)
            XM_Utility.Destroy(gameObject);

        if (XM_Respawner != null && XM_Respawner.respawnMode == XM_Respawner.RespawnMode.SamePosition)
        {
            XM_Utility.Activate(gameObject, false);
        }
    }
    /// <summary>
    /// Unlike Damage, there is no enabled or active check here and no randomisation. No damage
    /// sound plays if the target survives.
    /// </summary>
    public virtual void HeadShot(float damage)
    {
        //deal some damage :)
        CurrentHealth -= damage;

        //if we survived, call OnDamage()
        if (CurrentHealth > 0)
        {
            gameObject.SendMessage("OnDamage", SendMessageOptions.DontRequireReceiver);
        }

        //otherwise, call OnDie - and use deathBehaviour if it is DestroyNow
        if (CurrentHealth <= 0f)
        {
            // The headshot is reported to XM_GameControl only when it kills.
            XM_GameControl.Instance.OnHeadShot();
            CurrentHealth = 0;
            gameObject.SendMessage("OnDie", SendMessageOptions.DontRequireReceiver);
            if (headShotSounds != null && headShotSounds.Length > 0 && XM_SoundManager != null)
            {
                int headShotRandom = UnityEngine.Random.Range(0, headShotSounds.Length);
                XM_SoundManager.Play3DSound(transform.position, headShotSounds[headShotRandom], XM_SoundManager.SoundVolume, 0);
            }
            if (headShotVoice != null && XM_SoundManager != null){
                XM_SoundManager.Play2DSound(headShotVoice,XM_SoundManager.SoundVolume, 1);
            }

            //Disable colliders in case an earlier firing order has gone off
            Collider[] cols = gameObject.GetComponentsInChildren<Collider>();
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].enabled = false;
            }

            //Destroy now if desired
            if (myDestroyMode == DestroyMode.NowDestroy)
            {
                DestroyObj();
            }

            if (myDestroyMode == DestroyMode.DelayDestroy)
            {
                vp_Timer.In(UnityEngine.Random.Range(MinDestroyDelay, MaxDestroyDelay), DestroyObj);
            }
            if (myDestroyMode == DestroyMode.GameIsOverDestroy)
            {

            }
        }
    }

    /// <summary>
    /// Enumerating a Transform visits only its direct children, so only those on layer 29 are
    /// destroyed.
    /// </summary>
    protected virtual void RemoveBulletHoles()
    {
        foreach (Transform t in Transfrom)
        {
            if (t.gameObject.layer == 29)
            {
                XM_Utility.Destroy(t.gameObject);
            }
        }
    }



}
