/*
 * Indexes every Transform under the view by name once its elements are bound, so subclasses can
 * look up nodes with FindTransform instead of walking paths.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public class UIBaseModeFramework : UIBaseView
{
    Dictionary<string, Transform> dicTransforms = new Dictionary<string, Transform>();

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        
        SetTransformDic(this.transform);
    }

    /// <summary>
    /// Walks depth-first, adding each parent before its children. When names repeat, the first node
    /// visited keeps the name and later ones cannot be found by it.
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
    /// An unknown name returns null silently. Only a registered node that has since been destroyed
    /// logs an error.
    /// </summary>
    protected Transform FindTransform(string name)
    {
        if (dicTransforms.ContainsKey(name) == false)
        {
            return null;
        }
        
        if (dicTransforms[name] != null)
            return dicTransforms[name];

        Debug.LogError("name transform not found " + name);
        return null;
    }
}
