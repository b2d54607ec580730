/*
 * Holds the state the exchange-detail popup draws: the entry, its name, description and quality,
 * the owned count, the currency id and the chosen count. The logic class sets these fields. Fire
 * then runs the single callback stored by Register, which passes this object to the view.
 */
using System;
using UnityEngine;
using Table;

public class TeamBattleExchangeItemViewData
{
    private ViewDataMonitor m_Monitor;

    private int haveCount;                                      //拥有的数量
    private string itemName;                                    //物品名称
    private string itemDes;                                     //物品描述    
    private int itemQuality;                                    //品质
    private int costId;                                         //积分id
    private int exchangeCount;                                  //兑换数量
    

    /// <summary>
    /// Computed on each read from the current count; for example, 4 times a Score of 25 gives 100.
    /// </summary>
    public int TotalCost { get { return exchangeCount * itemInfo.Score; } }
    public int CostId { get { return costId; } }
    public int ItemQuality { get { return itemQuality; } }

    /// <summary>
    /// Starts as an empty config so that ItemInfo and TotalCost do not hit null before SetViewData
    /// runs.
    /// </summary>
    private TeamStoreCfg itemInfo = new TeamStoreCfg();
    public TeamStoreCfg ItemInfo { get { return itemInfo; } }

    public string ItemName { get { return itemName; } }
    public int HaveCount { get { return haveCount; } }
    public string ItemDes { get { return itemDes; } }

    public int ExchangeCount { get { return exchangeCount; } }

    public void Register(Action<TeamBattleExchangeItemViewData> updateFunc)
    {
        // Each call makes a new monitor and drops the previous registration. Calling Fire before
        // any Register would hit a null monitor.
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(TeamStoreCfg itemData, string itemname, int have,string itemdes,int quality ,int costid)
    {
        costId = costid;
        itemInfo = itemData;
        itemName = itemname;
        haveCount = have;
        itemDes = itemdes;
        itemQuality = quality;
    }

    public void SetCostData(int count)
    {
        // No range check is done here; the callers keep the count between 1 and 99.
        exchangeCount = count;
    }
}
