/// <summary>
/// Rating
/// </summary>

using UnityEngine;

/// <summary>
/// Runs a one-to-five star rating panel. A star click lights that many stars, sets a tip and shows
/// the submit button. Submit records that the player rated and opens the store page only for five
/// stars.
/// </summary>
public class XM_Rate : MonoBehaviour {

    //================================================================
    //--Component
    public GameObject   Star1               = null;
    public GameObject   Star2               = null;
    public GameObject   Star3               = null;
    public GameObject   Star4               = null;
    public GameObject   Star5               = null;
    public GameObject   SumbitBtn           = null;
    public UILabel      TipsLabel           = null;
    public UILabel      ThanksLabel         = null;
    /// <summary>
    /// Holds the last clicked rating, from 1 to 5, or 0 until a star is clicked.
    /// </summary>
    int                 StarCount           = 0;
    //Sound
    XM_SoundManager     myXM_SoundManager   = null;
    public AudioClip    buttonSound         = null;
    //================================================================
    

    /// <summary> Start Here. </summary>
    void Start () 
    {
        // Found by tag, so the scene needs an object tagged XM_SoundManager that carries this
        // component.
        myXM_SoundManager   = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();
        StarCount           = 0;
	}

    //----------Click Sta-------------------------------------
    /// <summary> OnClick1StarBtn -- ; </summary>
    public void OnClick1StarBtn ()
    {
        // Stars up to the clicked one are shown and the rest hidden, so clicking a lower star
        // after a higher one clears the extra stars.
        XM_Utility.Activate(Star1, true);
        XM_Utility.Activate(Star2, false);
        XM_Utility.Activate(Star3, false);
        XM_Utility.Activate(Star4, false);
        XM_Utility.Activate(Star5, false);

        StarCount = 1;

        // Any star click makes the submit button active.
        XM_Utility.Activate( SumbitBtn, true );

        // Ratings 1 to 4 share this tip and hide the thanks label. Only five stars switch to the
        // other tip and show the thanks label.
        TipsLabel.text = "- Not Like -";
        XM_Utility.Activate( TipsLabel.gameObject, true );

        XM_Utility.Activate( ThanksLabel.gameObject, false );
    }

    /// <summary> OnClick2StarBtn -- ; </summary>
    public void OnClick2StarBtn ()
    {
        XM_Utility.Activate(Star1, true);
        XM_Utility.Activate(Star2, true);
        XM_Utility.Activate(Star3, false);
        XM_Utility.Activate(Star4, false);
        XM_Utility.Activate(Star5, false);

        StarCount = 2;

        XM_Utility.Activate( SumbitBtn, true );

        TipsLabel.text = "- Not Like -";
        XM_Utility.Activate( TipsLabel.gameObject, true );

        XM_Utility.Activate( ThanksLabel.gameObject, false );
    }

    /// <summary> OnClick3StarBtn -- ; </summary>
    public void OnClick3StarBtn ()
    {
        XM_Utility.Activate(Star1, true);
        XM_Utility.Activate(Star2, true);
        XM_Utility.Activate(Star3, true);
        XM_Utility.Activate(Star4, false);
        XM_Utility.Activate(Star5, false);

        StarCount = 3;

        XM_Utility.Activate( SumbitBtn, true );

        TipsLabel.text = "- Not Like -";
        XM_Utility.Activate( TipsLabel.gameObject, true );

        XM_Utility.Activate( ThanksLabel.gameObject, false );
    }

    /// <summary> OnClick4StarBtn -- ; </summary>
    public void OnClick4StarBtn ()
    {
        XM_Utility.Activate(Star1, true);
        XM_Utility.Activate(Star2, true);
        XM_Utility.Activate(Star3, true);
        XM_Utility.Activate(Star4, true);
        XM_Utility.Activate(Star5, false);

        StarCount = 4;

        XM_Utility.Activate( SumbitBtn, true );

        TipsLabel.text = "- Not Like -";
        XM_Utility.Activate( TipsLabel.gameObject, true );

        XM_Utility.Activate( ThanksLabel.gameObject, false );
    }

    /// <summary> OnClick5StarBtn -- ; </summary>
    public void OnClick5StarBtn ()
    {
        XM_Utility.Activate(Star1, true);
        XM_Utility.Activate(Star2, true);
        XM_Utility.Activate(Star3, true);
        XM_Utility.Activate(Star4, true);
        XM_Utility.Activate(Star5, true);

        StarCount = 5;

        XM_Utility.Activate( SumbitBtn, true );

        TipsLabel.text = "- Like -";
        XM_Utility.Activate( TipsLabel.gameObject, true );

        XM_Utility.Activate( ThanksLabel.gameObject, true );
    }

    /// <summary> OnClickSubmitBtn -- ; </summary>
    public void OnClickSubmitBtn ()
    {
         // The click sound is skipped if no manager was found. Otherwise it plays at the shared
         // volume with no delay.
         if ( myXM_SoundManager != null )
        {
            myXM_SoundManager.Play2DSound( buttonSound, XM_SoundManager.SoundVolume, 0.0f );
        }
        

        // For example, after OnClick4StarBtn StarCount is 4, so submitting only records the click
        // below and opens nothing.
        if ( StarCount == 5 )
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.evlerix.gunstrike3d");
        }

        // Recorded on every submit whatever the rating, and also stored in PlayerPrefs under the
        // key hasClickRateBtn.
        XM_Data.hasClickRateBtn = 1;
        PlayerPrefs.SetInt( "hasClickRateBtn", XM_Data.hasClickRateBtn );
    }
}
