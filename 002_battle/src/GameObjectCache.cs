using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// gameobject pool creator
/// </summary>
public class GameObjectCache
{
    GameObject prefabObject = null;

    Queue<GameObject> itemPool = new Queue<GameObject>();

    /// <summary>
    /// Upper bound on pooled items; returns past it are destroyed, not kept.
    /// </summary>
    int cacheLength = 10;

    GameObjectCache()
    {
        return;
    }

    /// <summary>
    /// Returns null for a null prefab, so callers must check the result.
    /// </summary>
    public static GameObjectCache CreateGameObjectCache(GameObject prefab, int length = 10)
    {
        if(null == prefab)
        {
            return null;
        }
        GameObjectCache pool = new GameObjectCache();
        pool.prefabObject = prefab;
        pool.cacheLength = length;
        return pool;
    }

    /// <summary>
    /// get gameobject from pool
    /// </summary>
    public GameObject GetItemFromPool()
    {
        GameObject obj;
        // An empty pool hands out a new copy of the prefab, which the caller then activates and
        // holds.
        if (itemPool.Count <= 0)
        {
            obj = GameObject.Instantiate(prefabObject) as GameObject;
        }
        else
        {
            obj = itemPool.Dequeue();
        }
        obj.SetActive(true);
        return obj;
    }

    /// <summary>
    /// put gameobject into pool
    /// </summary>
    /// <param name="item"></param>
    public void PutItemToPool(GameObject item)
    {
        // At capacity the item is destroyed at once instead of queued.
        if (itemPool.Count >= cacheLength)
        {
            GameObject.DestroyImmediate(item);
            return;
        }
        item.SetActive(false);
        itemPool.Enqueue(item);
        return;
    }

    public void Clear()
    {
        // Only forgets pooled items; they are not destroyed and stay in the scene, inactive.
        itemPool.Clear();
        return;
    }
};
