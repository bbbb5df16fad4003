using UnityEngine;

/// <summary>
/// AI 射击：从枪口发射 XM_Bullet 子弹（带偏射），并显示枪口火焰。AI 按关卡与距离设定偏射度和射速，
/// the shoot animation's event calls Fire.
/// </summary>
public class XM_AIShooter : MonoBehaviour
{
    public GameObject ProjectilePrefab;         // 子弹预制体（XM_Bullet）
    public Transform ProjectileSpawnPoint;      // 枪口
    public XM_MuzzleFlash MuzzleFlash;          // 枪口火焰
    public float ProjectileSpread = 0f;         // 子弹偏射度（角度）
    public float ProjectileFiringRate = 2f;     // 单发射击间隔（秒）

    /// <summary>
    /// False while the muzzle is blocked: an obstacle stands between the body and the muzzle.
    /// </summary>
    public bool IsCanFire_b()
    {
        return !Physics.Linecast(transform.position, ProjectileSpawnPoint.position, 1 << LayerMask.NameToLayer("Default"));
    }

    public void Fire()
    {
        if (ProjectilePrefab == null || !IsCanFire_b())
        {
            return;
        }
        // Turned off the muzzle's forward by up to ProjectileSpread degrees, in a random direction.
        Vector3 axis = Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.forward) * Vector3.right;
        Quaternion rotation = ProjectileSpawnPoint.rotation * Quaternion.AngleAxis(Random.Range(0f, ProjectileSpread), axis);
        GameObject bullet = XM_Utility.Instantiate(ProjectilePrefab, ProjectileSpawnPoint.position, rotation, null);
        bullet.SendMessage("FireNow");
        if (MuzzleFlash != null)
        {
            MuzzleFlash.Shoot();
        }
    }
}
