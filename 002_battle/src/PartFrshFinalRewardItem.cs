/*
 * Shows one final-reward row: a progress label, a received marker and a table of item cells.
 * SetData fills the table by reusing the table's existing children in order and taking new cells
 * from the UI pool when there are more rewards than children. Children left over from an earlier,
 * longer reward list are hidden, then the table is laid out again.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class PartFrshFinalRewardItem : MonoBehaviour
{
    private Transform tItem;
    private Transform tIsReceive;
    private UILabel lblprogress;
    private UITable rewardItemTable;
    private PartItemIcon m_Goods;
    
    private string itemCell = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";
    
    private static GameObject m_Prefab = null;
    public static string GetIconPrefab()
    {
        return "Assets/UIPrefab/MainCity/FrshAct/Part_FinalRewardItems.prefab";
    }
    
    private GameObject isReceive;
    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Init runs at most once, because tItem doubles as the "already bound" flag. This lets SetData
    /// call it safely even before Awake has run.
    /// </summary>
    public void Init()
    {
        if (tItem != null)
            return;

        tItem = transform;
        lblprogress = tItem.Find("progress").GetComponent<UILabel>();
        tIsReceive = tItem.Find("IsReceive");
        rewardItemTable = tItem.Find("Table").GetComponent<UITable>();
        isReceive= tItem.Find("IsReceive").gameObject;
    }

    public void SetData(FrshActFinalRewardCfg cfg, FrshActDataMgr.FrshActFinalReward currentReward)
    {
        Init();
        FrshActDataMgr.RewardItemInfo[] itemInfos = FrshActDataMgr.ParseReward(cfg.reward);
        // Config text "452" is used as the format string, with cfg.progress as {0}.
        lblprogress.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("452").Text,cfg.progress);
        List<Transform> itemlist = rewardItemTable.GetChildList();
        Transform tabbleTran = rewardItemTable.transform;
        // The child count is taken once, before the loop. Indices below it reuse children; indices
        // at or above it take pooled cells. Example: with 2 children and 3 rewards, children 0 and
        // 1 are reused and the third cell comes from the pool, named "Cell_" plus its model id.
        int itemListCount = tabbleTran.childCount;
        // The marker is turned on once the current progress reaches this row's threshold. Equal
        // values count as reached.
        if (currentReward.fCurProgressPercent >= cfg.progress)
        {
            isReceive.SetActive(true);
        }


        int i = 0;
        foreach (FrshActDataMgr.RewardItemInfo itemMetaData in itemInfos)
        {
            
            GameObject item;
            GoodsCell goodsCell;
            if (itemListCount > i)
            {
                Transform itemChild = tabbleTran.GetChild(i);
                if (itemChild == null)
                {
                    item =
                        UIPoolManager.Instance.GetUIPrefab(itemCell,ViewID.FrshAct);

                    GameUtil.AddChild(rewardItemTable.gameObject, item);
                    item.name = "Cell_" + itemMetaData._itemModelId;
                }
                else
                {
                    item = itemChild.gameObject;
                    item.SetActive(true);
                }
                // A reused child is set active again here, so a cell hidden by an earlier call
                // with fewer rewards shows again.
                goodsCell = new GoodsCell(item);
            }
            else
            {
                item = UIPoolManager.Instance.GetUIPrefab(itemCell,ViewID.FrshAct);
                GameUtil.AddChild(rewardItemTable.gameObject, item);
                item.name = "Cell_" + itemMetaData._itemModelId;
                goodsCell = new GoodsCell(item);
             
            }

            tagItemData itemdata = new tagItemData();
            itemdata.init(itemMetaData._itemModelId);
            itemdata.count = itemMetaData._itemCount;
            goodsCell.SetData(itemdata);
            goodsCell.SetPressShowTips(true, itemMetaData._itemModelId);
            goodsCell.SetSelectStatus(false);
            i++;
        }

        // Hides the surplus children without removing them, so a later call can reuse them.
        // Example: with 5 children and 3 rewards, children 3 and 4 are hidden.
        if (i < itemListCount)
        {
            for (int j = i; j < itemListCount; j++)
            {
                tabbleTran.GetChild(j).gameObject.SetActive(false);
            }
        }

        // Runs last, after cells have been activated, added or hidden, so the layout reflects the
        // final set.
        rewardItemTable.Reposition();

    }
}
