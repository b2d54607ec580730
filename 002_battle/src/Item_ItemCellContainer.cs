/*
 * Fills one row of up to four item cells in the bag list. Awake takes a pooled cell prefab for
 * each of the child slots Item1 to Item4 and keeps them in order. UpdateContainerItem then maps
 * the given item data onto those cells from the left, hides the unused ones, and sets selection,
 * the unusable background, the new flag, the hot point and click handling. ItemCellComponent sits
 * on each cell object to keep its GoodsCell wrapper and last item data across refreshes.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using ItemBag;
using UIEventSystem;
using UnityEngine;


public class PartItemCellContainer : MonoBehaviour
{
    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/ItemBag/Part_ItemCellContainer.prefab";
    }

    private const int CELL_COUNT_PER_ROW = 4;    // 每行物品cell的数量

    public const string IDENTITY = "Part_ItemCellContainer";
    
    /// <summary>
    /// Index i holds the cell under child Item(i+1); UpdateContainerItem needs all four to have
    /// been added by Awake.
    /// </summary>
    private List<GameObject> itemObjList = new List<GameObject>(CELL_COUNT_PER_ROW);

    private string ITEM_CELL = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";

    void Awake()
    {
        for (int i = 1; i <= CELL_COUNT_PER_ROW; i++)
        {
            GameObject sample = transform.Find("Item" + i).gameObject;

            GameObject cell = UIPoolManager.Instance.GetUIPrefab(ITEM_CELL, ViewID.UIItemBag);
            GameObject item = UIUtility.AddChildToTarget(sample, cell);
            
            itemObjList.Add(item);
        }
    }

    /// <summary>
    /// Entries past the fourth are ignored, and a null or empty list hides every cell. curSelectId
    /// and hotPointIdList are matched against each item's id, not its model id.
    /// </summary>
    public void UpdateContainerItem(
        List<tagItemData> itemDataList,
        Action<tagItemData> itemClickAction,
        string curSelectId,
        List<string> hotPointIdList,
        bool showNewState = true)
    {
        var mainRoleLevel = NSGameData.GameData.MainRole.Level;

        var itemIndex = 0;
        var itemCount = itemDataList == null ? 0 : itemDataList.Count;

        // 该行cell数量（最少1个，最多4个）
        for (int i = 0; i < CELL_COUNT_PER_ROW; i++)
        {
            var objectForItem = itemObjList[i];

            // 无物品数据则隐藏该cell
            if (itemIndex >= itemCount)
            {
                // The active check skips redundant SetActive calls on cells that are already
                // hidden.
                if (objectForItem.activeInHierarchy) objectForItem.SetActive(false);
                continue;
            }

            var itemData = itemDataList[itemIndex];
            var tid = itemData.id;
            itemIndex += 1;

            // sure display
            if (objectForItem.activeInHierarchy == false) objectForItem.SetActive(true);

            objectForItem.name = "Cell_" + itemData.modelId;

            // The GoodsCell wrapper is created once per cell object and kept on the component, so
            // later refreshes reuse it instead of wrapping the object again.
            var itemCellComp = objectForItem.GetComponent<ItemCellComponent>();
            GoodsCell cell;
            if (null == itemCellComp)
            {
                itemCellComp = objectForItem.AddComponent<ItemCellComponent>();
                cell = new GoodsCell(objectForItem);
            }
            else
            {
                cell = itemCellComp.GetCell();
            }
            
            // setupdata
            cell.SetData(itemData);
            itemCellComp.Init(cell, itemData);
                
            // selected
            if (tid.Equals(curSelectId))
            {
                cell.SetSelectStatus(true);
            }
            else
            {
                cell.SetSelectStatus(false);
            }

            // Common items get the unusable background only if their consume config marks them
            // usable and the role is below the use level, e.g. isUse 1, useLevel 20 and role level
            // 15 shows it; other types always clear it.
            if (itemData.type == EItemTypeDef.eCommon)
            {
                var itemCfg = ItemCfgHelper.instance.GetConfig(itemData.modelId) as ConsumeCfg;
                if (itemCfg != null)
                {
                    cell.SetShowUnuseBg(itemCfg.isUse == 1 && mainRoleLevel < itemCfg.useLevel);
                }
            }
            else
            {
                cell.SetShowUnuseBg(false);
            }

            cell.SetShowNewState(showNewState&&itemData.NewState);
            cell.SetHotPointShow(hotPointIdList != null && hotPointIdList.Contains(tid));
            // Assigning onClick replaces the previous handler, so a reused cell fires only with
            // the data captured in this pass.
            UIEventListener.Get(objectForItem).onClick = a =>
            {
                if (itemClickAction == null)
                {
                    return;
                }
                itemClickAction(itemData);
            };
        }
    }
}

/// <summary>
/// Holds the GoodsCell and item data that the row passes to Init on every refresh.
/// </summary>
class ItemCellComponent : MonoBehaviour
{

    private GoodsCell cell;
    private tagItemData itemData;

    public void Init(GoodsCell cell, tagItemData itemData)
    {
        this.cell = cell;
        this.itemData = itemData;
    }

    public GoodsCell GetCell()
    {
        return cell;
    }

    public tagItemData GetItemData()
    {
        return itemData;
    }
}
