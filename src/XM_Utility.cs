/*
 * Activation, spawning and removal: while XM_PoolManager.Instance exists, spawns and removals go
 * through the pool; otherwise the engine creates or destroys the object directly.
 */
using UnityEngine;

/// <summary>
/// 通用工具：激活、生成与回收。生成与回收在关卡有对象池（XM_PoolManager）时经过对象池，否则直接由引擎完成。
/// Activate is also an extension method, as in BulletSprite.Activate(true).
/// </summary>
public static class XM_Utility
{
    public static void Activate(this GameObject obj, bool activate = true)
    {
        obj.SetActive(activate);
    }

    public static bool IsActive(GameObject obj)
    {
        // activeInHierarchy is false whenever a parent is inactive, even if obj itself is set
        // active.
        return obj.activeInHierarchy;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        if (XM_PoolManager.Instance != null)
        {
            return XM_PoolManager.Spawn(original, position, rotation, parent);
        }
        GameObject obj = Object.Instantiate(original, position, rotation);
        // The parent is set after instantiation, and setting transform.parent keeps the world
        // position; a null parent leaves the object at the scene root.
        obj.transform.parent = parent;
        return obj;
    }

    public static void Destroy(GameObject obj)
    {
        if (XM_PoolManager.Instance != null)
        {
            XM_PoolManager.Despawn(obj);
            return;
        }
        Object.Destroy(obj);
    }
}

// XM_Crosshair 与 XM_Shop 引用的命名空间
namespace XM.XM_Extentions { }
