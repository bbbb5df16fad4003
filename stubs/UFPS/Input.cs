// Stands in for the UFPS first-person kit's mobile touch controls (vp_NGUITouchController,
// vp_FPInputMobile, vp_UITouchLook), written from the game's calls. There are no touches here:
// they keep the settings the game gives them.
using UnityEngine;

/// <summary> The move stick: touches inside Deadzone do not move the player. </summary>
public class vp_NGUITouchController : MonoBehaviour
{
    public Vector2 Deadzone = new Vector2(0.2f, 0.2f);
}

/// <summary> Mobile input: how much look movement is smoothed. </summary>
public class vp_FPInputMobile : MonoBehaviour
{
    public float MouseLookSmoothWeight = 0.5f;
}

/// <summary> The touch look area: OnUpdateSensitivity takes the game's XM_Data.LookSensitivity. </summary>
public class vp_UITouchLook : MonoBehaviour
{
    public float Sensitivity = 0.5f;

    public void OnUpdateSensitivity()
    {
        Sensitivity = XM_Data.LookSensitivity;
    }
}
