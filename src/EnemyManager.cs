/*
 * Pools game objects by prefab name and picks random enemy respawn points at startup. Awake stores
 * the static instance. Start fills the pool from the m_PoolManager entries, then finds every
 * object tagged EnemyRespawnPoint and logs EnemyCount random picks. SpawnObj takes an inactive
 * object from the list for the prefab's name, places it and activates it. If none is left, it adds
 * one object to the pool and tries again. Pooled objects are parented under the manager and
 * renamed to the prefab name, so later lookups by name find them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class EnemyManager : MonoBehaviour
{

    private Transform m_Transform;

    public GameObject[] EnemyRespawnPoints;


    public GameObject enemyPrefab;
    /// <summary>
    /// Set in Awake, so Instance returns null until this component has woken.
    /// </summary>
    protected static EnemyManager m_Instance;

    public static EnemyManager instance = null;

    public List<XM_PoolManager> m_PoolManager = new List<XM_PoolManager>();
    protected Dictionary<string, List<GameObject>> m_AvailableObjects = new Dictionary<string, List<GameObject>>();

    public int EnemyCount = 3;

    public static EnemyManager Instance
    {
        get { return m_Instance; }
    }

    private void Awake()
    {
        m_Instance = this;
        m_Transform = transform;
    }
	// Use this for initialization
	protected virtual void Start ()
	{
	    OnCreatePool();
        EnemyRespawnPoints = GameObject.FindGameObjectsWithTag("EnemyRespawnPoint");
	    for (int i = 0; i < EnemyCount && EnemyRespawnPoints.Length > 0; i++)
	    {
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to Length-1 and any point may be picked. With no respawn point nothing is picked.
            int idx = Random.Range(0, EnemyRespawnPoints.Length);
	        Debug.Log("idx:" + idx);
            Debug.Log("idx:" + EnemyRespawnPoints[idx].transform.position);
	        Debug.Log("i:"+i);
            Debug.Log("enemyRTr:" + EnemyRespawnPoints[idx].transform.position);
	    }
	}

    public virtual GameObject SpawnObj(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        if (prefab == null)
        {
            return null;
        }
        GameObject go = null;
        List<GameObject> objList = null;
        // The key is prefab.name, so two different prefabs with the same name share one list.
        if (m_AvailableObjects.TryGetValue(prefab.name, out objList))
        {
            if (objList.Count >= 1)
            {
                go = objList[0];
                go.transform.position = position;
                go.transform.rotation = rotation;
                // The object leaves the available list here, so the next spawn cannot hand it out
                // again.
                objList.Remove(go);
                vp_Utility.Activate(go, true);
                return go;
            }
        }
        // AddToPool adds exactly one object under this name, so the recursive call finds it and
        // returns.
        AddToPool(prefab, position, rotation, 1);
        return SpawnObj(prefab, position, rotation);
    }

    private void OnCreatePool()
    {
        // Entries that are null, have no prefab or ask for fewer than one object are skipped.
        foreach (XM_PoolManager pm in m_PoolManager)
        {
            if (pm == null)
            {
                continue;
            }
            if (pm.Perfab == null)
            {
                continue;
            }
            if (pm.Amount < 1)
            {
                continue;
            }
            AddToPool(pm.Perfab, Vector3.zero, Quaternion.identity, pm.Amount);
        }
    }

    public virtual void AddToPool(GameObject prefab, Vector3 position, Quaternion rotation, int amount = 1)
    {
        if (prefab == null)
        {
            return;
        }

        if (!m_AvailableObjects.ContainsKey(prefab.name))
        {
            m_AvailableObjects.Add(prefab.name, new List<GameObject>());
        }

        for (int i = 0; i < amount; i++)
        {
            GameObject go = Instantiate(prefab, position, rotation);
            // Instantiate names copies with a "(Clone)" suffix. Resetting the name keeps it equal
            // to the dictionary key.
            go.transform.parent = m_Transform;
            go.name = prefab.name;
            // New objects start inactive and wait in the list until SpawnObj activates them.
            vp_Utility.Activate(go, false);
            m_AvailableObjects[prefab.name].Add(go);
        }
    }

    /// <summary>
    /// Serializable so the entries can be edited in the inspector list.
    /// </summary>
    [Serializable]
    public class XM_PoolManager
    {
        public GameObject Perfab;
        public int Amount = 1;
    }
}
