/*
 * Keeps reusable GameObjects so scenes spawn and despawn them without creating and destroying each
 * time. One instance survives scene loads and answers the static Spawn and Despawn calls. Inactive
 * instances are held in lists keyed by prefab name, are preloaded in Start from the Inspector
 * list, and are grown one at a time when a list runs dry. Spawn takes an instance off its list,
 * places and activates it; Despawn deactivates it and returns it under the manager's transform, so
 * it can be spawned again.
 */
using UnityEngine;
using System.Collections.Generic;

// 此类功能： 对象池，负责预制体在关卡场景中的生成与回收。 单例模式。
public class XM_PoolManager : MonoBehaviour {
    /// <summary>
    /// Set by the first Awake; Spawn and Despawn do nothing, or return null, while it is still
    /// unset.
    /// </summary>
    protected static XM_PoolManager m_Instance = null;                                        //保存此类的私有静态实例。 静态变量m_Instance在初始化时确保仅保存此类的一个实例
    protected Transform m_Transform;                                      //Transform组件在perfabs中的值

    /// <summary>
    /// Each entry names a prefab and how many inactive copies Start creates before any Spawn call.
    /// </summary>
    public List<XM_PreloadPrefab> PreloadPrefabs = new List<XM_PreloadPrefab>(); //预加载预制体列表

    /// <summary>
    /// The key is the prefab name, and each list holds only inactive instances ready to spawn.
    /// </summary>
    protected Dictionary<string, List<GameObject>> m_AvailableObjects = new Dictionary<string, List<GameObject>>();
    //typedef    string/key/预制体名字  List<GameObject>/Value/ 预制体列表（也可以实例化，预制对象集）

 
    [System.Serializable] //序列化属性，在Inspector面板显示
    public class XM_PreloadPrefab           //XMPool类，包含2个变量和构造
    {
        public GameObject Prefab;           //预制对象
        public int Amount = 5;              //需要实例化的个数
    }

    public static XM_PoolManager Instance   //为静态变量m_Instance提供公共访问器，这样可以让其他任何类都可以访问此变量。
    {                                    //属性Instance
        get
        {
            return m_Instance;      //返回私有静态变量m_Instance
        }
    }

    protected virtual void Awake ()   //强制对象的初始化（实例化）（Awake - 首先在脚本生命周期）
    {
        if (m_Instance == null)
        {
            m_Instance = this;
            // Keeps the pool and its child instances alive across scene loads.
            DontDestroyOnLoad(gameObject);
        }

        else
        {                                                   // 如果对象实例已经存在，则有更多的实例也会被破坏，以强制执行单例
            // A second manager removes its own GameObject, so the first instance and its lists
            // stay in use.
            Destroy(gameObject);
        }

        // Pooled and despawned objects are parented here, which keeps them under the surviving
        // manager object.
        m_Transform = transform;                                        //赋值变量
    }

    protected virtual void Start ()
    {

        foreach (XM_PreloadPrefab r in PreloadPrefabs)      //循环添加预制体到池
        {
            if (r == null)
            {
                continue;  // 跳过空项
            }

            if (r.Prefab == null)
            {
                continue;  // 如果预制体对象没有拖拽到 Inspector 面板上
            }

            // Entries with no prefab or an Amount below 1 are skipped, so preloading stops for
            // that entry only.
            if (r.Amount < 1)  // 如果赋值到预制体对象的个数小于 1 时
            {
                continue;
            }

            AddToPool(r.Prefab, Vector3.zero, Quaternion.identity, r.Amount);   //加到预制体池
        }
    }//Start

    public virtual  void AddToPool (GameObject prefab, Vector3 position, Quaternion rotation, int amount = 1)   //把预制对象加到池
    {

        if (prefab == null)     // 如果预制对象为空
        {
            return;
        }

        // The first call for a prefab name creates its empty list; later calls add to the same
        // list.
        if (!m_AvailableObjects.ContainsKey(prefab.name))   //如果存放游戏对象所有实例的容器里不包含 prefab 预制对象的名字，则实例化一个新的预制对象
        {
            m_AvailableObjects.Add(prefab.name, new List<GameObject>());    //加了一个预制对象实例（名字），存放此预制对象所有实例
        }                        

        for (int i = 0; i < amount; ++i)
        {
            GameObject availableObject = Instantiate(prefab, position, rotation);     //实例化预制对象

            XM_Utility.Activate(availableObject, false); //激活对象（AvailableObject）为false

            // Instantiate names clones with a "(Clone)" suffix, so the prefab name is restored to
            // match the key that DespawnInternal looks up.
            availableObject.name = prefab.name;          //把预制对象的名字赋值给预制体实例
            availableObject.transform.parent = m_Transform;

            m_AvailableObjects[prefab.name].Add(availableObject);           //把预制体实例添加到与prefab一致的（暂时称为）文件夹内
        }

    }

    public static GameObject Spawn (GameObject original, Vector3 position, Quaternion rotation, Transform parentTransform)  
    {
        if (Instance == null)
        {

            return null;
        }

        return Instance.SpawnInternal(original, position, rotation, parentTransform);

    }//Spawn-静态

    public virtual GameObject SpawnInternal(GameObject prefab, Vector3 position, Quaternion rotation, Transform parentTransform)
    {
        if (prefab == null)
        {
            return null;
        }

        GameObject availableObject = null;
        List<GameObject> objectList = null;

        // The oldest entry at index 0 is taken first.
        if (m_AvailableObjects.TryGetValue(prefab.name, out objectList))
        {
            while (objectList.Count > 0)
            {
                availableObject = objectList[0];

                // A pooled object destroyed elsewhere compares equal to null, so it is removed and
                // the next entry is tried.
                if (availableObject == null)
                {
                    objectList.Remove(availableObject);
                    continue;
                }
                availableObject.transform.position = position;
                availableObject.transform.rotation = rotation;
                availableObject.transform.parent = parentTransform;

                objectList.Remove(availableObject);

                XM_Utility.Activate(availableObject, true);

                return availableObject;
            }

        }


        // With no list or an empty one, one new instance is added and the method runs again, which
        // then finds and returns it.
        AddToPool(prefab, position, rotation, 1);
        return SpawnInternal(prefab, position, rotation, parentTransform);

    }//SpawnInternal

    public static void Despawn (GameObject obj, float delay)
    {
        if (Instance == null)
        {
            return;
        }

        if (delay > 0.0f)
        {
            // With a positive delay the object is returned later through vp_Timer; zero or a
            // negative delay returns it at once.
            vp_Timer.In(delay, delegate () {  // 延时回收
                Instance.DespawnInternal(obj);     //希望延时执行的代码
            });
        }
        else
        {
            Instance.DespawnInternal(obj);
        }
    }// Despawn静态
    
    public static void Despawn(GameObject obj)
    {
        if (Instance == null)
        {
            return;
        }

        Instance.DespawnInternal(obj);
    }// Despawn静态

    protected virtual void DespawnInternal (GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        List<GameObject> objectList = null;
        string objectName = obj.name;

        if (obj.transform.parent == null)
        {
            obj.transform.parent = m_Transform;
        }

        m_AvailableObjects.TryGetValue(objectName, out objectList);

        // An object whose name has no list was not made by this pool, so it is destroyed instead
        // of being kept.
        if (objectList == null)
        {
            Destroy(obj);
            return;
        }
        XM_Utility.Activate(obj, false);

        obj.transform.parent = m_Transform;

        // Logs the name of every object that comes back to the pool.
        print("obj.name : " + obj.name);
        objectList.Add(obj);
    }

}
