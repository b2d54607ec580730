using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// The layout routines behind UpdateContainer: one cell a data entry, under a UITable or UIGrid.
/// </summary>
public static partial class UITableExtension {
    /// <summary>
    /// Cell i is the container's i-th child, made from cellPrefab when the container has fewer children;
    /// each is shown and handed to updateCallback with its data and index. Children past dataCnt are
    /// destroyed when destroy is set, else hidden.
    /// </summary>
    static void UpdateWigetLayout<DATA, CELL>(UIWidgetContainer container, IEnumerable<DATA> dataset, int dataCnt, GameObject cellPrefab, Action<DATA, CELL, int> updateCallback, bool destroy)
        where CELL : MonoBehaviour
    {
        Transform parent = container.transform;
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            children.Add(parent.GetChild(i));
        }

        int index = 0;
        if (dataset != null)
        {
            foreach (DATA data in dataset)
            {
                if (index >= dataCnt)
                    break;
                GameObject go = index < children.Count ? children[index].gameObject : NGUITools.AddChild(container.gameObject, cellPrefab);
                UpdateCell(go, data, index, updateCallback);
                index++;
            }
        }

        for (int i = index; i < children.Count; i++)
        {
            if (destroy)
            {
                children[i].parent = null;
                UnityEngine.Object.Destroy(children[i].gameObject);
            }
            else
            {
                children[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Like UpdateWigetLayout, but only children that already carry a CELL are reused, and the ones
    /// left over are hidden, never destroyed, so the next update can take them again.
    /// </summary>
    static void UpdateWigetLayoutByPrefab<DATA, CELL>(UIWidgetContainer container, IEnumerable<DATA> dataset, int dataCnt, GameObject cellPrefab, Action<DATA, CELL, int> updateCallback, bool destroy)
        where CELL : MonoBehaviour
    {
        Transform parent = container.transform;
        List<GameObject> cells = new List<GameObject>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.GetComponent<CELL>() != null)
                cells.Add(child.gameObject);
        }

        int index = 0;
        if (dataset != null)
        {
            foreach (DATA data in dataset)
            {
                if (index >= dataCnt)
                    break;
                GameObject go = index < cells.Count ? cells[index] : NGUITools.AddChild(container.gameObject, cellPrefab);
                UpdateCell(go, data, index, updateCallback);
                index++;
            }
        }

        for (int i = index; i < cells.Count; i++)
        {
            cells[i].SetActive(false);
        }
    }

    /// <summary>
    /// The cells already in the container are recycled first; then creator makes one cell under it a
    /// data entry, which updateCallback fills.
    /// </summary>
    static void UpdateWigetLayout<DATA, CELL>(UIWidgetContainer container, IEnumerable<DATA> dataset, int dataCnt, Func<GameObject, DATA, CELL> creator, Action<DATA, CELL> updateCallback, bool destroy)
        where CELL : RecycleComponent
    {
        container.ClearRecycleComs<CELL>();
        if (dataset == null)
            return;

        int index = 0;
        foreach (DATA data in dataset)
        {
            if (index >= dataCnt)
                break;
            CELL cell = creator(container.gameObject, data);
            if (cell != null)
            {
                cell.gameObject.SetActive(true);
                updateCallback(data, cell);
            }
            index++;
        }
    }

    static void UpdateCell<DATA, CELL>(GameObject go, DATA data, int index, Action<DATA, CELL, int> updateCallback)
        where CELL : MonoBehaviour
    {
        go.SetActive(true);
        CELL cell = go.GetComponent<CELL>();
        if (cell == null)
            cell = go.AddComponent<CELL>();
        updateCallback(data, cell, index);
    }
}
