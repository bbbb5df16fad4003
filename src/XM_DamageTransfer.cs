using UnityEngine;

/// <summary>
/// Relay for extra colliders, such as a Head-tagged part. It forwards Damage and HeadShot
/// unchanged, so hits on several colliders reach the one handler on TargetObject.
/// </summary>
public class XM_DamageTransfer : MonoBehaviour
{
    //The object that will receive the damage requests
    public GameObject TargetObject;


    public void Damage(float damage)
    {
        // abort if this component is not enabled
        if (!enabled)
            return;
        // A missing target only logs an error and the hit is dropped.
        if (TargetObject == null)
        {
            Debug.LogError("There is no TargeObject!");
        }
        else
        {
            TargetObject.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void HeadShot(float damage)
    {
        // abort if this component is not enabled
        if (!enabled)
            return;
        if (TargetObject == null)
        {
            Debug.LogError("There is no TargeObject!");
        }
        else
        {
            TargetObject.SendMessage("HeadShot", damage, SendMessageOptions.DontRequireReceiver);
        }
    }
}
