/// <summary>
/// Handle M4A1's Switch btn.
/// </summary>
using UnityEngine;

/// <summary>
/// Keeps the M4A1's reload, fire and wield animations and its fire sound in step with the silencer
/// flag stored in XM_Data. It shows the toggle button only while this weapon is active.
/// </summary>
public class XM_M4A1Set : MonoBehaviour {

    //===========================================\\
    // Conpnent
    //===========================================\\
    public GameObject M4A1SliBtn;   
    public vp_FPWeaponReloader  my_VP_FPWeaponReloader  = null;
    public vp_FPWeaponShooter   my_VP_FPWeaponShoot     = null;

    public vp_FPWeapon          my_VP_FPWeapon          = null;

    
    //
    // M4A1's Animation
    //
    public AnimationClip        reload                  = null;
    public AnimationClip        reload_unsil            = null;
    public AnimationClip        shoot                   = null;
    public AnimationClip        shoot_unsil             = null;
    public AnimationClip        draw_unsil              = null;
    public AnimationClip        draw                    = null;
    /// <summary>
    /// Found among the children, not assigned in the Inspector, and used by the click handler to
    /// play the attach and detach clips.
    /// </summary>
    Animation                   M4A1Animation           = null;

    //
    // Sound
    //
    public AudioClip            m4a1_unsil_shoot        = null;
    public AudioClip            m4a1_shoot              = null;

	
    /// <summary> Start -- Apply the animations and sounds of the current silencer state; </summary>
    void Start () {

        M4A1Animation = gameObject.GetComponentInChildren<Animation>();

        // Start only applies the stored state. The else-if branch covers every remaining case, so
        // one of the two clip sets is always assigned.
        if ( !XM_Data.hasSliencer_b )
        {   //--原来没有消音，则附加无消音的动画、声音
            my_VP_FPWeaponReloader.AnimationReload  = reload_unsil;
            my_VP_FPWeaponShoot.AnimationFire       = shoot_unsil;
            my_VP_FPWeaponShoot.SoundFire           = m4a1_unsil_shoot;
            my_VP_FPWeapon.AnimationWield           = draw_unsil;
        }
        else if ( XM_Data.hasSliencer_b )
        {   //--原来有消音，则附加有消音的动画，声音
            my_VP_FPWeaponReloader.AnimationReload  = reload;
            my_VP_FPWeaponShoot.AnimationFire       = shoot;
            my_VP_FPWeaponShoot.SoundFire           = m4a1_shoot;
            my_VP_FPWeapon.AnimationWield           = draw;
        }
    }

    /// <summary> OnEnable -- Show the silencer button; </summary>
    void OnEnable ()
    {
        // OnEnable runs before Start on the first activation, so fetching it here makes the
        // Animation ready for the click handler as soon as the button appears.
        M4A1Animation = gameObject.GetComponentInChildren<Animation>();
        XM_Utility.Activate( M4A1SliBtn, true );

        // Set here and cleared in OnDisable, so the shared flag follows this component's enabled
        // state.
        XM_Data.currentGunIsM4A1 = true;
    }

    /// <summary> OnDisable -- Hide the silencer button; </summary>
    void OnDisable ()
    {
        XM_Utility.Activate( M4A1SliBtn, false ); 

        XM_Data.currentGunIsM4A1 = false;
    }

    /// <summary> OnClickM4A1SliBtn -- ; </summary>
    public void OnClickM4A1SliBtn ()
    {
        
        if ( !XM_Data.hasSliencer_b )
        {   //--原来没有消音，则附加有消音的动画，声音
            // Clip names are looked up as strings on the child Animation, so they must match clips
            // on that component.
            M4A1Animation.Play("add_silencer");
            my_VP_FPWeaponReloader.AnimationReload  = reload;
            my_VP_FPWeaponShoot.AnimationFire       = shoot;
            my_VP_FPWeaponShoot.SoundFire           = m4a1_shoot;
            my_VP_FPWeapon.AnimationWield           = draw;
            // The stored flag is flipped last, so it matches the clips just assigned, and the
            // Start of a later instance applies the same state again.
            XM_Data.hasSliencer_b = true;
        }
        else if ( XM_Data.hasSliencer_b )
        {   //--原来有消音，则附加无消音的动画、声音
            M4A1Animation.Play("detach_silencer");
            my_VP_FPWeaponReloader.AnimationReload  = reload_unsil;
            my_VP_FPWeaponShoot.AnimationFire       = shoot_unsil;
            my_VP_FPWeaponShoot.SoundFire           = m4a1_unsil_shoot;
            my_VP_FPWeapon.AnimationWield           = draw_unsil;
            XM_Data.hasSliencer_b = false;
        }
        
    }

	
}
