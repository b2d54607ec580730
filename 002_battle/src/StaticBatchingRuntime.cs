/*
 * In Awake, gathers this object and every descendant marked static, at any depth, and combines
 * them into static batches with this object as root.
 */
using UnityEngine;
using System.Collections.Generic;
public class StaticBatchingRuntime : MonoBehaviour
{
    private List<GameObject> listBombines = new List<GameObject>();

    void Awake()
    {
        FindStaticInChild(transform);
        StaticBatchingUtility.Combine(listBombines.ToArray(), gameObject);
    }

    /// <summary>
    /// Depth-first walk: a node is added before its children, and non-static parents are still
    /// searched.
    /// </summary>
    void FindStaticInChild(Transform child)
    {
        if (child.gameObject.isStatic)
        {
            listBombines.Add(child.gameObject);
        }

        for (int i = 0; i < child.childCount; i++)
        {
            FindStaticInChild(child.GetChild(i));
        }
    }
}
