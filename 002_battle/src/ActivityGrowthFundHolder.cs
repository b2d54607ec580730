/*
 * Keeps the synced list of growth fund activity items and a purchase count taken from that list.
 * Syn passes the server message to the list holder and then rescans the items, so the count
 * follows the latest data. GetCurDataByID finds an item in that list by its config id. The single
 * shared instance comes from SingletonPool.
 */
using DataSyn;
using System;
using System.Collections.Generic;

public class ActivityGrowthFundHolder
{
    public int GrowthFundBoughtCount
    {
        get
        {
            return m_GrowthFundBoughtCount;
        }
    }
    private int m_GrowthFundBoughtCount = new int();
    private SynDataListHolder<ActivityGrowthFundItem> dataListHolder = new SynDataListHolder<ActivityGrowthFundItem>();

    public static ActivityGrowthFundHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityGrowthFundHolder>();
        }
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool result = this.dataListHolder.Syn(msgDataSyn);
        this.SetBoughtCount();
        return result;
    }

    public void SetBoughtCount(int count)
    {
        this.m_GrowthFundBoughtCount = count;
    }

    /// <summary>
    /// Takes BoughtCount from items whose basic config Type is 2. If several items match, the last
    /// one in the list wins; if none match, the previous count stays.
    /// </summary>
    private void SetBoughtCount()
    {
        List<ActivityGrowthFundItem> itemList = this.GetItemList();
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].m_CurCfg.Type == 2)
                {
                    this.SetBoughtCount(itemList[i].BoughtCount);
                }
            }
        }
    }

    public List<ActivityGrowthFundItem> GetItemList()
    {
        return this.dataListHolder.getItemList();
    }

    public ActivityGrowthFundItem GetCurDataByID(string cfgId)
    {
        List<ActivityGrowthFundItem> itemList = this.GetItemList();
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].CfgId == cfgId)
            {
                return itemList[i];
            }
        }
        return null;
    }
}
