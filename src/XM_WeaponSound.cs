/*
 * Holds one inspector-assigned AudioClip for each weapon action and exposes one parameterless
 * public method per clip, which plays that clip as a 3D sound at this object's current position.
 * Every method goes through the lazily found XM_SoundManager and passes its SoundVolume, so an
 * object tagged XM_SoundManager must exist before any method runs. The methods share no state
 * except that cached manager reference, so they can be called in any order.
 */
using UnityEngine;

public class XM_WeaponSound : MonoBehaviour
{
	/// <summary>
	/// Clips are grouped by weapon prefix, and each field is read by exactly one Play_ method
	/// below. A field left unassigned is passed to the manager as null.
	/// </summary>
	public AudioClip ak47_boltpull;
	public AudioClip ak47_clipin;
	public AudioClip ak47_clipout;
	
	public AudioClip deagle_clipin;
	public AudioClip deagle_clipout;
	
	public AudioClip m4a1_boltpull;
	public AudioClip m4a1_clipin;
	public AudioClip m4a1_clipout;
	public AudioClip m4a1_deploy;
	public AudioClip m4a1_silencer_off;
	public AudioClip m4a1_silencer_on;
	
	public AudioClip mac10_boltpull;
	public AudioClip mac10_clipin;
	public AudioClip mac10_clipout;
	
	public AudioClip p90_boltpull;
	public AudioClip p90_clipin;
	public AudioClip p90_clipout;
	public AudioClip p90_cliprelease;
	
	public AudioClip aug_clipin;
	public AudioClip aug_clipout;
	public AudioClip aug_forearm;
	public AudioClip aug_boltpull;
	public AudioClip aug_boltslap;
	
	public AudioClip mp5_clipin;
	public AudioClip mp5_clipout;
	public AudioClip mp5_slideback;
	
	public AudioClip m3_pump;
	public AudioClip m3_insertshell;
	
	public AudioClip awp_clipin;
	public AudioClip awp_clipout;
	public AudioClip awp_deploy;
	
	public AudioClip sg552_clipin;
	public AudioClip sg552_clipout;
	public AudioClip sg552_boltpull;
	
	public AudioClip grenade_throw;
	public AudioClip grenade_bounce;
	
	/// <summary>
	/// Backing field for the manager; it stays null until the first Play_ call or the first read of
	/// the property.
	/// </summary>
	private XM_SoundManager xm_SoundManager;
	public XM_SoundManager XM_SoundManager
	{
		get
		{
			// The tag search runs on every read while the field is null, and a found manager is
			// reused after that. If no object carries the tag, FindGameObjectWithTag returns null
			// and GetComponent throws a NullReferenceException.
			if (xm_SoundManager == null)
			{
				xm_SoundManager = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();
			}
			
			return xm_SoundManager;
		}
	}
	
	#region eventcall
	/// <summary>
	/// Each method reads transform.position at call time, so the sound starts where this object is
	/// at that moment. It also reads SoundVolume fresh, so a volume change applies to the next
	/// play.
	/// </summary>
	public void Play_AK47_boltpull()
	{
		XM_SoundManager.Play3DSound(transform.position, ak47_boltpull, XM_SoundManager.SoundVolume);
	}

	public void Play_AK47_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, ak47_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_AK47_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, ak47_clipout, XM_SoundManager.SoundVolume);
	}

	
	/// <summary>
	/// The Deagle clip-in method is named Play_Deagel_clipin, and any caller that binds it by name
	/// must use that exact spelling.
	/// </summary>
	public void Play_Deagel_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, deagle_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_Deagle_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, deagle_clipout, XM_SoundManager.SoundVolume);
	}


	public void Play_M4A1_boltpull()
	{
		XM_SoundManager.Play3DSound(transform.position, m4a1_boltpull, XM_SoundManager.SoundVolume);
	}

	public void Play_M4A1_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, m4a1_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_M4A1_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, m4a1_clipout, XM_SoundManager.SoundVolume);
	}
	
	public void Play_M4A1_deploy()
	{
		XM_SoundManager.Play3DSound(transform.position, m4a1_deploy, XM_SoundManager.SoundVolume);
	}
	
	/// <summary>
	/// Silencer on and off use separate clips and methods; neither method changes anything beyond
	/// playing its sound.
	/// </summary>
	public void Play_M4A1_silencer_off()
	{
		XM_SoundManager.Play3DSound(transform.position, m4a1_silencer_off, XM_SoundManager.SoundVolume);
	}
	
	public void Play_M4A1_silencer_on()
	{
		XM_SoundManager.Play3DSound(transform.position, m4a1_silencer_on, XM_SoundManager.SoundVolume);
	}
	
	
	
	public void Play_MAC10_boltpull()
	{
		XM_SoundManager.Play3DSound(transform.position, mac10_boltpull, XM_SoundManager.SoundVolume);
	}

	public void Play_MAC10_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, mac10_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_MAC10_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, mac10_clipout, XM_SoundManager.SoundVolume);
	}
	
	
	
	public void Play_P90_boltpull()
	{
		XM_SoundManager.Play3DSound(transform.position, p90_boltpull, XM_SoundManager.SoundVolume);
	}

	public void Play_P90_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, p90_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_P90_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, p90_clipout, XM_SoundManager.SoundVolume);
	}
	
	/// <summary>
	/// The P90 group has a fourth clip, the release sound, alongside bolt pull, clip in and clip
	/// out.
	/// </summary>
	public void Play_P90_cliprelease()
	{
		XM_SoundManager.Play3DSound(transform.position, p90_cliprelease, XM_SoundManager.SoundVolume);
	}
	
	
	
	public void Play_AUG_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, aug_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_AUG_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, aug_clipout, XM_SoundManager.SoundVolume);
	}
	
	/// <summary>
	/// The method name Play_AUG_clipforearm differs from its field: it plays aug_forearm.
	/// </summary>
	public void Play_AUG_clipforearm()
	{
		XM_SoundManager.Play3DSound(transform.position, aug_forearm, XM_SoundManager.SoundVolume);
	}
	
	public void Play_AUG_boltpull()
	{
		XM_SoundManager.Play3DSound(transform.position, aug_boltpull, XM_SoundManager.SoundVolume);
	}
	
	public void Play_AUG_boltslap()
	{
		XM_SoundManager.Play3DSound(transform.position, aug_boltslap, XM_SoundManager.SoundVolume);
	}
	
	
	
	public void Play_MP5_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, mp5_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_MP5_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, mp5_clipout, XM_SoundManager.SoundVolume);
	}
	
	public void Play_MP5_slideback()
	{
		XM_SoundManager.Play3DSound(transform.position, mp5_slideback, XM_SoundManager.SoundVolume);
	}
	
	
	
	/// <summary>
	/// The M3 group has pump and insertshell clips rather than clip in and clip out.
	/// </summary>
	public void Play_M3_pump()
	{
		XM_SoundManager.Play3DSound(transform.position, m3_pump, XM_SoundManager.SoundVolume);
	}
	
	public void Play_M3_insertshell()
	{
		XM_SoundManager.Play3DSound(transform.position, m3_insertshell, XM_SoundManager.SoundVolume);
	}
	
	
	
	public void Play_SG552_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, sg552_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_SG552_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, sg552_clipout, XM_SoundManager.SoundVolume);
	}
	
	public void Play_SG552_boltpull()
	{
		XM_SoundManager.Play3DSound(transform.position, sg552_boltpull, XM_SoundManager.SoundVolume);
	}

	
	
	/// <summary>
	/// The AWP methods start with deploy, while the fields are declared clipin, clipout, deploy;
	/// the order has no effect.
	/// </summary>
	public void Play_AWP_deploy()
	{
		XM_SoundManager.Play3DSound(transform.position, awp_deploy, XM_SoundManager.SoundVolume);
	}
	
	public void Play_AWP_clipin()
	{
		XM_SoundManager.Play3DSound(transform.position, awp_clipin, XM_SoundManager.SoundVolume);
	}

	public void Play_AWP_clipout()
	{
		XM_SoundManager.Play3DSound(transform.position, awp_clipout, XM_SoundManager.SoundVolume);
	}
	
	
	
	/// <summary>
	/// Grenade sounds play at this component's position, which is the grenade's position only if
	/// this component sits on the grenade.
	/// </summary>
	public void Play_Grenade_throw()
	{
		XM_SoundManager.Play3DSound(transform.position, grenade_throw, XM_SoundManager.SoundVolume);
	}
	
	/// <summary>
	/// Each call makes its own Play3DSound request, so every bounce needs a separate call.
	/// </summary>
	public void Play_Grenade_bounce()
	{
		XM_SoundManager.Play3DSound(transform.position, grenade_bounce, XM_SoundManager.SoundVolume);
	}
	#endregion
}
