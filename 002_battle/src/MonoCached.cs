/*
 * Caches the Transform on first access and, on destroy, unregisters each added mediator from
 * NotificationCenter.localInstance.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonoCached : MonoBehaviour
{
    /// <summary>
    /// 缓存的Transform组件
    /// </summary>
    protected Transform _transform;
    /// <summary>
    /// new hides rather than overrides, so code typed as Component still reads Unity's own
    /// transform.
    /// </summary>
    public new Transform transform
    {
        get
        {
            // Uses Unity's overloaded ==, so a destroyed cached Transform counts as null and is
            // looked up again.
            if (_transform == null)
            {
                _transform = base.transform;
            }
            return _transform;
        }
    }

    /// <summary>
    /// 一个gameobject中有且仅有一个UIPanel，取父节点可获得
    /// </summary>
    UIPanel uiPanel;

    private List<int> mediators = new List<int>();

    public void AddMediator(int mediatorIndex)
    {
        mediators.Add(mediatorIndex);
    }

    protected virtual void OnDestroy()
    {
        foreach (var m in mediators)
        {
            NotificationCenter.localInstance.Unregister(m);
        }
    }
}
