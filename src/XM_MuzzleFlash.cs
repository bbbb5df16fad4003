/*
 * Shows a muzzle flash mesh for 0.1 seconds per shot, each time rolled to a random angle about its
 * local Z axis.
 */
using UnityEngine;

public class XM_MuzzleFlash : MonoBehaviour
{

    protected Transform m_Transform;
    protected Renderer m_Renderer;

    void Awake()
    {
        m_Transform = transform;
        m_Renderer = gameObject.GetComponent<MeshRenderer>();
        m_Renderer.enabled = false;
    }


    void Start()
    {
        GameObject WeaponCamObj = GameObject.Find("WeaponCamera");
        if (WeaponCamObj != null)
        {
            // If the weapon camera shares this flash's parent, the flash is moved to layer 31 and
            // hidden.
            if (WeaponCamObj.transform.parent == m_Transform.parent)
            {
                gameObject.layer = 31;
                m_Renderer.enabled = false;
            }
        }
    }

    public void Shoot()
    {
        ShootInternal(true);
    }

    public void ShootInternal(bool showMesh)
    {
        if (showMesh)
        {
            m_Transform.Rotate(0, 0, Random.Range(0, 360));
            m_Renderer.enabled = true;
            // Pending hides are not cancelled, so an earlier shot's hide can end a newer flash
            // early.
            Invoke("HideMuzzleFlash", 0.1f);
        }
    }

    protected void HideMuzzleFlash()
    {
        m_Renderer.enabled = false;
    }
}
