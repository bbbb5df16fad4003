/*
 * Each time this component is enabled, it copies the length of the sibling reloader's reload
 * animation into the weapon handler, so the handler waits that long after a reload before allowing
 * attacks.
 */
using UnityEngine;

public class XM_SetReloadTime : MonoBehaviour
{
	private vp_WeaponHandler myWeaponHandler;
	private vp_WeaponHandler WeaponHandler
	{
		get
		{
			if (myWeaponHandler == null)
			{
				// The handler sits on the grandparent transform, and it is looked up again only
				// while the cached field is null.
				myWeaponHandler = transform.parent.parent.GetComponent<vp_WeaponHandler>();
			}
			
			return myWeaponHandler;
		}
	}

	private vp_FPWeaponReloader myFPWeaponReloader;
	private vp_FPWeaponReloader FPWeaponReloader
	{
		get
		{
			if (myFPWeaponReloader == null)
			{
				myFPWeaponReloader = transform.GetComponent<vp_FPWeaponReloader>();
			}
			
			return myFPWeaponReloader;
		}
	}

	private void OnEnable()
	{
		WeaponHandler.ReloadAttackSleepDuration = FPWeaponReloader.AnimationReload.length;
	}
}
