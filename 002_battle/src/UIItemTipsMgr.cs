/*
 * Holds an item id for tip requests and a lazily created singleton whose AddItemTip forwards a
 * game object and an item id to the common tips view.
 */
using System;

using UnityEngine;
using GameFramework;


public class ItemTipsData
{
    public string itemId;
    public ItemTipsData(string mItemId="")
    {
        this.itemId = mItemId;
    }
}
/// <summary>  装备Tips管理器
/// 
/// </summary>
public class UIItemTipsMgr
{
        #region  单例
    private static UIItemTipsMgr m_Instance;

    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
    public static UIItemTipsMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIItemTipsMgr();
            }
            return m_Instance;
        }
    }
    #endregion

    #region  外部接口
    /// <summary>
    /// 增加TipsUI响应
    /// </summary>
    public void AddItemTip(GameObject itemGo, ItemTipsData itemData)
    {
        // A null or destroyed object, or null data, does nothing.
        if (!itemGo  || null == itemData)
        {
            return;
        }
        string itemId = itemData.itemId;
        // A non-numeric id keeps only the part before the first underscore; "1001_3" becomes
        // "1001".
        if (!StringUtils.IsNumeric(itemId))
        {
            itemId = itemId.Split('_')[0];
        }
        CommonTipsLogic.ShowCommonTipsView(itemGo, itemId);

    }

    /// <summary>
    /// TipsUI响应事件
    /// </summary>
    private void OnPressHandler(GameObject go, bool isPress)
    {
    }
    #endregion

    public void ClearNull()
    {
      }
}
