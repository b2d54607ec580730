/*
 * Wraps one table GameObject in the reward distribution view, showing a map name above a grid of
 * ApplyPriceItem rows. UpdateTable reuses cached rows: it hides the extras or adds new ones from a
 * pooled prefab as needed. It then wires each row's button to ChoseDistMemberLogic.Chose with the
 * map id and that row's item id.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using System;

public class PriceItemTable
{
    GameObject tableObj;
    UILabel m_ChaterName;//成员名字
    UIGrid m_ItemContainer;//物品列表容器

    /// <summary>
    /// Row cache reused across updates; rows are added to it but never removed.
    /// </summary>
    private List<ApplyPriceItem> m_ItemList=new List<ApplyPriceItem>();

    public PriceItemTable(GameObject tableItem)
    {
        tableObj = tableItem;
        bindElement();
    }
    private void bindElement()
    {
        m_ChaterName = tableObj.FindCom("DivideLine/PART_DivideLine").GetComponent<UILabel>();
        m_ItemContainer = tableObj.FindCom("Grid").GetComponent<UIGrid>();
        
    }
    string GetPerfabItem()
    {
        return "Assets/UIPrefab/Maincity/groupcopy/Part_Fenpei.prefab";
    }
    public void SetActive(bool p)
    {
        tableObj.SetActive(p);
    }
    public void UpdateTable(GroupCopyAdmin.ChaterItemData data,int time)
    {
        tableObj.SetActive(true);
        // The map name comes from the map config for data.chaterID, so that id must resolve to a
        // config.
        GroupCopyMapCfg mapCfg = GroupCopyMapCfgHelper.instance.GetCfg(data.chaterID);
        m_ChaterName.text = mapCfg.Name;
        // Example: 5 cached rows and 3 items updates rows 0 to 2 and hides rows 3 and 4. 2 cached
        // rows and 4 items updates 2 rows and creates 2. Equal counts take the second branch.
        if (m_ItemList.Count > data.itemData.Count)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (i >= data.itemData.Count)
                {
                    m_ItemList[i].SetActive(false);
                    continue;
                }
                m_ItemList[i].UpdateItem(data.itemData[i],time);
                SetItemBtnClickDelegate(m_ItemList[i],data.chaterID,data.itemData[i].itemID);
            }
        }
        else
        {
            for (int i = 0; i < data.itemData.Count; i++)
            {
                if (i >= m_ItemList.Count)
                {
                    GameObject go = UIUtility.AddChildToTarget(m_ItemContainer.gameObject, UIPoolManager.Instance.GetUIPrefab(GetPerfabItem(), ViewID.GroupCopyRewardDistView));
                    ApplyPriceItem item=go.AddComponent<ApplyPriceItem>();
                    item.UpdateItem(data.itemData[i],time);
                    SetItemBtnClickDelegate(item, data.chaterID, data.itemData[i].itemID);
                    m_ItemList.Add(item);
                    continue;
                }
                m_ItemList[i].UpdateItem(data.itemData[i],time);
                SetItemBtnClickDelegate(m_ItemList[i], data.chaterID, data.itemData[i].itemID);
            }
        }
        m_ItemContainer.Reposition();
    }
    /// <summary>
    /// The click delegate captures chaterID and itemID by value, so each row keeps its own ids even
    /// though the method is called once per row.
    /// </summary>
    private void SetItemBtnClickDelegate(ApplyPriceItem item,string chaterID,int itemID)
    {
        Action onClick = () =>
        {
            ChoseDistMemberLogic.Chose(chaterID,itemID);
        };
        item.SetBtnDistDelegate(onClick);
    }


}
