using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

partial class CellContainer
{
    /// <summary>
    /// Lays out one row: the first count entries of the list each get a cell (a child made from
    /// the prefab at cellPrefab the first time, reused afterwards), placed in its column, and the
    /// fill action is called with the entry and the cell. Cells beyond count are hidden.
    /// </summary>
    public void AddOrUpdateValueList<DATA, CELL>(List<DATA> dataList, int count, string cellPrefab, Action<DATA, CELL> fill)
        where CELL : MonoBehaviour
    {
        List<CELL> cells = new List<CELL>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            CELL child = transform.GetChild(i).GetComponent<CELL>();
            if (child != null)
            {
                cells.Add(child);
            }
        }

        int total = dataList == null ? 0 : Math.Min(count, dataList.Count);
        for (int i = 0; i < total; ++i)
        {
            CELL cell;
            if (i < cells.Count)
            {
                cell = cells[i];
            }
            else
            {
                GameObject go = gameObject.AddChildToTarget(UIPoolManager.Instance.GetUIPrefab(cellPrefab, ViewID.UIChat));
                if (go == null)
                {
                    return;
                }
                go.name = identity + "_" + i;
                cell = go.GetComponent<CELL>() ?? go.AddComponent<CELL>();
                cells.Add(cell);
            }
            cell.gameObject.SetActive(true);
            cell.transform.localPosition = new Vector3(GetX(i), GetY(), 0f);
            if (fill != null)
            {
                fill(dataList[i], cell);
            }
        }
        for (int i = total; i < cells.Count; ++i)
        {
            cells[i].gameObject.SetActive(false);
        }
    }
}
