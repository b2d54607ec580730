/*
 * Builds the same name-to-Transform index for a plain MonoBehaviour, but in Awake. A subclass that
 * overrides AwakeBase must call the base version, or the index stays empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBaseModel : MonoBehaviour
{
    Dictionary<string, Transform> dicTransforms = new Dictionary<string, Transform>();
    private void Awake()
    {
        AwakeBase();
    }
    protected virtual void AwakeBase()
    {
        SetTransformDic(this.transform);
    }

    /// <summary>
    /// A parent is added before its children, so with duplicate names the node reached first in the
    /// depth-first walk wins.
    /// </summary>
    void SetTransformDic(Transform parent)
    {
        if (dicTransforms.ContainsKey(parent.name) == false)
        {
            dicTransforms.Add(parent.name, parent);
        }

        for (int i = 0; i < parent.childCount; i++)
        {
            SetTransformDic(parent.GetChild(i));
        }
    }

    /// <summary>
    /// Logs an error and returns null both for unknown names and for nodes destroyed after
    /// indexing.
    /// </summary>
    protected Transform FindTransform(string name)
    {
        if (dicTransforms.ContainsKey(name) && dicTransforms[name] != null)
            return dicTransforms[name];
    
        Debug.LogError("name transform not found " + name);
        return null;
    }
}
