/*
 * Extension methods that refresh NGUI UITable and UIGrid contents from a data sequence. Overloads
 * taking a two-argument callback wrap it into the three-argument form and drop the index. Each
 * overload passes its arguments to UpdateWigetLayout or UpdateWigetLayoutByPrefab, then sets
 * repositionNow so the container lays out its children again. ClearRecycleComs detaches and
 * recycles every component of a given RecycleComponent type under a container.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 对UITable的扩展方法
/// </summary>
public static partial class UITableExtension {
    /// <summary>
    /// 更新UITable容器中的节点
    /// 要求想要更新的对象的UIWidget约束和Prefab里的UIWidget一致
    /// </summary>
    /// <param name="dataset">所有的节点数据</param>
    /// <param name="dataCnt">节点数量</param>
    /// <param name="cellPrefab">节点Prefab</param>
    /// <param name="updateCallback">单个节点的更新回调</param>
    /// <param name="destroy">是否释放节点占用的资源(_destroyOnHide)</param>
    public static void UpdateContainer<DATA, CELL>(this UITable table, IEnumerable<DATA> dataset, int dataCnt, GameObject cellPrefab, Action<DATA, CELL> updateCallback, bool destroy = true)
        where CELL : MonoBehaviour
    {
        UITableExtension.UpdateWigetLayout<DATA, CELL>(table, dataset, dataCnt, cellPrefab, (partData, part, index) => updateCallback(partData, part), destroy);
        // Set after the cells are updated so the new layout includes the added and changed
        // children.
        table.repositionNow = true;
    }

    public static void UpdateContainer<DATA, CELL>(this UIGrid grid, IEnumerable<DATA> dataset, int dataCnt, GameObject cellPrefab, Action<DATA, CELL> updateCallback, bool destroy = true)
        where CELL : MonoBehaviour
    {
        UITableExtension.UpdateWigetLayout<DATA, CELL>(grid, dataset, dataCnt, cellPrefab, (partData, part, index) => updateCallback(partData, part), destroy);
        grid.repositionNow = true;
    }
   
    /// <summary>
    /// The three-argument callback also receives the cell's index and is passed straight through.
    /// </summary>
    public static void UpdateContainer<DATA, CELL>(this UITable table, IEnumerable<DATA> dataset, int dataCnt, GameObject cellPrefab, Action<DATA, CELL, int> updateCallback, bool destroy = true)
        where CELL : MonoBehaviour
    {
        UpdateWigetLayout(table, dataset, dataCnt, cellPrefab, updateCallback, destroy);
        table.repositionNow = true;
    }

    //所有Cells里面反复销毁克隆是不稳定，而且效率不高，增加一个恢复接口，使得Cells可复用
    public static void UpdateContainerWithPrefab<DATA, CELL>(this UITable table, IEnumerable<DATA> dataset, int dataCnt, GameObject cellPrefab, Action<DATA, CELL, int> updateCallback, bool destroy = true)
        where CELL : MonoBehaviour
    {
        // Uses the ByPrefab layout routine instead of UpdateWigetLayout; the other arguments are
        // passed on unchanged.
        UpdateWigetLayoutByPrefab(table, dataset, dataCnt, cellPrefab, updateCallback, destroy);
        table.repositionNow = true;
    }

    public static void UpdateContainer<DATA, CELL>(this UIGrid grid, IEnumerable<DATA> dataset, int dataCnt, GameObject cellPrefab, Action<DATA, CELL, int> updateCallback, bool destroy = true)
        where CELL : MonoBehaviour
    {
        UpdateWigetLayout(grid, dataset, dataCnt, cellPrefab, updateCallback, destroy);
        grid.repositionNow = true;
    }

    //回收Cell 并parent置空
    public static void ClearRecycleComs<CELL>(this UIWidgetContainer widget) where CELL : RecycleComponent
    {
        // A null container is ignored.
        if (widget == null) return;

        List<CELL> chLst = new List<CELL>();
        // Matches are collected first and only detached afterwards, so the hierarchy is not
        // changed while Tranverse walks it; the callback returns false for every node.
        widget.transform.Tranverse((tt) =>
        {
            CELL cell = tt.GetComponent<CELL>();
            if (null != cell)
            {
                chLst.Add(cell);
            }
            return false;
        });

        foreach (var data in chLst)
        {
            // Clearing the parent before Recycle takes the cell out of the container, so later
            // layouts and traversals no longer see it.
            data.transform.parent = null;
            data.Recycle();
        }
    }


    /// <summary>
    /// 更新 UIGrid 容器中的节点
    /// 要求想要更新的对象的 UIWidget 约束和 Prefab 里的 UIWidget 一致
    /// </summary>
    /// <param name="dataset">所有的节点数据</param>
    /// <param name="dataCnt">节点数量</param>
    /// <param name="cellPrefab">节点Prefab</param>
    /// <param name="updateCallback">单个节点的更新回调</param>
    /// <param name="destroy">是否释放节点占用的资源(_destroyOnHide)</param>
    public static void UpdateContainer<DATA, CELL>(this UIGrid grid, IEnumerable<DATA> dataset, int dataCnt, Func<GameObject, DATA, CELL> creator, Action<DATA, CELL> updateCallback, bool destroy = true)
        where CELL : RecycleComponent
    {
        // Cells come from the creator, given a GameObject and the data item, rather than from a
        // prefab argument; CELL must be a RecycleComponent.
        UpdateWigetLayout(grid, dataset, dataCnt, creator, updateCallback, destroy);
        grid.repositionNow = true;
    }

    public static void UpdateContainer<DATA, CELL>(this UITable table, IEnumerable<DATA> dataset, int dataCnt, Func<GameObject, DATA, CELL> creator, Action<DATA, CELL> updateCallback, bool destroy = true)
        where CELL : RecycleComponent
    {
        // UITable counterpart of the creator overload above.
        UpdateWigetLayout(table, dataset, dataCnt, creator, updateCallback, destroy);
        table.repositionNow = true;
    }

}
