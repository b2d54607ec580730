/*
 * Synced state of the fortune cat activity: the draws already made are in times, with one
 * sub-entry per draw number. Cost, payout, permission and affordability all come from the same
 * CurSubItem lookup of the next entry by number.
 */
using System.Collections.Generic;
using DataSyn;
using GameFramework;
using UnityEngine;

public class FortuneCatItem : SynItem, IActivityItem
{
    string id;  //唯一ID
    bool closed;
    string cfgId;
    int times;
    List<FortuneCatSubItem> subItemList;//子项

    public List<FortuneCatSubItem> SubItemList
    {
        get { return subItemList; }
    }

    public string Id
    {
        get { return id; }
    }

    public bool Closed
    {
        get { return closed; }
    }

    public string CfgId
    {
        get { return cfgId; }
    }

    public int Times
    {
        get { return times; }
    }


    public ActivityFortuneCatTypeCfg Cfg
    {
        get
        {
            return ActivityFortuneCatCfgHelper.instance.GetCfg(cfgId);
        }
    }

    public string Title
    {
        get { return Cfg.Title; }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.FORTUNE_CAT; }
    }

    public bool Open()
    {
        long startTime = 0;
        long endTime = 0;
        // A server-side time override for this config id and version takes priority over the
        // configured window. The window is half-open, so the activity is closed at exactly
        // endTime.
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version,out startTime, out endTime))
        {
            startTime = Cfg.StartTime;
            endTime = Cfg.EndTime;
        }
        bool bOpenTime = startTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < endTime;
        bool bOpenLevel = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
        return bOpenTime && bOpenLevel;
    }

    public List<string> GroupItems
    {
        get { return null; }
    }

    public string Icon
    {
        get { return string.Empty; }
    }

    public string Icon2
    {
        get { return string.Empty; }
    }

    //本次可抽卡的子项
    public FortuneCatSubItem CurSubItem()
    {
        // The next draw is the entry whose Num equals times + 1; after 2 draws it looks for Num 3.
        // The first match wins.
        for(int i = 0;i < subItemList.Count; ++i)
        {
            FortuneCatSubItem item = subItemList[i];
            if(item.Num == times + 1)
            {
                return item;
            }
        }
        return null;
    }
    //可抽卡需要的钱数
    public int GetLotteryCost()
    {
        var item = CurSubItem();
        // No next entry gives 0 here. Use IsUseAllTimes to tell that case apart from a real cost
        // of 0.
        return item != null ? item.Cfg.Cost : 0;
    }

    //能抽到的金币数
    public int GetLotteryMax()
    {
        var item = CurSubItem();
        return item != null ? item.Cfg.Max : 0;
    }

    //是否用完权限
    public bool IsUseAllTimes()
    {
        var item = CurSubItem();
        if (item == null)
        {
            return true;
        }
        return false;
    }

    public bool CostEnough()
    {
        var item = CurSubItem();
        if (item == null)
        {
            return false;
        }

        // The draw is affordable when gold is at least the next draw's cost, so 100 gold against a
        // cost of 100 passes.
        return NSGameData.GameData.MainRole.Gold >= item.Cfg.Cost;
    }
}
