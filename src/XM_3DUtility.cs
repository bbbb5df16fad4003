using UnityEngine;

/// <summary>
/// 3D 计算工具
/// </summary>
public static class XM_3DUtility
{
    /// <summary>
    /// The signed angle in degrees, on the ground plane, from forward to the direction from
    /// position to target: positive when the target is to the right.
    /// </summary>
    public static float LookAtAngleHorizontal(Vector3 position, Vector3 forward, Vector3 target)
    {
        Vector3 direction = target - position;
        return Mathf.Atan2(forward.z * direction.x - forward.x * direction.z, forward.x * direction.x + forward.z * direction.z) * Mathf.Rad2Deg;
    }
}
