/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate in its Awake,
 * so one copy survives.
 */
using UnityEngine;

public class XM_DontDestroy : MonoBehaviour
{
    public static XM_DontDestroy instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void OnDestroyGameObjet()
    {
        Destroy(gameObject);
    }

}
