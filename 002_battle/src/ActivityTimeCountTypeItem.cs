/*
 * Models one time-count activity and its tiers on the client, with a singleton holder that serves
 * the active item. Before each lookup the sub items are sorted by config id string. The first
 * untaken one is the current tier and the second untaken one is the next tier. CanTake combines
 * that taken state with ActivityOnlineGiftTimer's remaining count. The holder's Syn passes server
 * data to its list and then resyncs the timer.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using GameFramework;

public class ActivityTimeCountTypeItem : SynItem, IActivityItem
{
    string id;
    string cfgId;
    int count;
    List<ActivityTimeCountTypeSubItem> subItemList = new List<ActivityTimeCountTypeSubItem>();

    #region 基础属性

    public int Count
    {
        get { return count; }
        set { count = value; }
    }

    public List<ActivityTimeCountTypeSubItem> SubItemList
    {
        get
        {
            return subItemList;
        }
    }

    public string Id
    {
        get { return id; }
    }

    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    public ActivityTimeCountTypeCfg Cfg
    {
        get
        {
            var infoDict = ICfgHelper<ActivityTimeCountTypeCfgHelper, ActivityTimeCountTypeCfg>.instance;
            return infoDict.GetCfg(CfgId);
        }
    }

    public string Title
    {
        get
        {
            return Cfg.Title;
        }
    }
    #endregion

    #region 外部接口

    /// <summary>
    /// Returns null when every tier is taken or the list is empty.
    /// </summary>
    public ActivityTimeCountTypeSubItem GetCurrentSubItem()
    {
        SortSubItem();
        for (int i = 0; i < subItemList.Count; i++)
        {
            if (!subItemList[i].Taken)
            {
                return subItemList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Skips the first untaken tier and returns the second one; returns null when fewer than two
    /// tiers remain untaken.
    /// </summary>
    public ActivityTimeCountTypeSubItem GetNextSubItem()
    {
        SortSubItem();
        bool first = false;
        for (int i = 0; i < subItemList.Count; i++)
        {
            if (!subItemList[i].Taken)
            {
                if (!first)
                {
                    first = true;
                }
                else
                {
                    return subItemList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 服务器数据更新后重新排序
    /// </summary>
    public void SortSubItem()
    {
        Comparison<ActivityTimeCountTypeSubItem> sortFunc = ((ActivityTimeCountTypeSubItem arg1, ActivityTimeCountTypeSubItem arg2) =>
        {
            // Sorts by string, not by number, so a config id of "10" sorts before "9".
            return string.Compare(arg1.CfgId, arg2.CfgId);
        });
        subItemList.Sort(sortFunc);
    }

    /// <summary>
    /// 倒计时小于零且没全部领取时可以领取
    /// </summary>
    /// <returns></returns>
    public bool CanTake()
    {
        if (IsAllTaken())
        {
            return false;
        }
        // True only after the countdown has gone below zero; at exactly 0 the reward is not yet
        // claimable.
        return ActivityOnlineGiftTimer.Instance.CountDownLeft < 0;
    }

    public bool IsAllTaken()
    {
        // An empty list falls through to true, so an item with no tiers counts as fully taken.
        for (int i = 0; i < subItemList.Count; i++)
        {
            if (!subItemList[i].Taken)
            {
                return false;
            }
        }
        return true;
    }

    #endregion

    #region 活动接口
    public ActivityMainType MainType
    {
        get { return ActivityMainType.TIME_COUNT_TYPE; }
    }

    public bool Open()
    {
        return true;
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
    #endregion
}

public class ActivityTimeCountTypeItemHolder
{
    ActivityTimeCountTypeItem testItem;
    SynDataListHolder<ActivityTimeCountTypeItem> dataListHolder = new SynDataListHolder<ActivityTimeCountTypeItem>();

    public static ActivityTimeCountTypeItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityTimeCountTypeItemHolder>();
        }
    }

    public ActivityTimeCountTypeItem GetTimeCountItem()
    {
        var itemList = dataListHolder.getItemList();
        // The predicate passed to AFilter matches items whose activity config cannot be found.
        ActivityUtil.AFilter(itemList, item =>
                        {
                            return item.Cfg == null;
                        });
        //注意！ 同时开启了两个及以上活动时只选取第一个
        if (itemList.Count > 0)
        {
            return itemList[0];
        }
        return GetTestItem();
    }


    /// <summary>
    /// Created once and reused; it has no sub items, so IsAllTaken is true for it, which hides the
    /// main icon and closes the popup.
    /// </summary>
    ActivityTimeCountTypeItem GetTestItem()
    {
        if (testItem == null)
        {
            testItem = new ActivityTimeCountTypeItem();
            testItem.CfgId = "401";
            testItem.Count = 82800;
        }
        return testItem;
    }


    public bool Syn(MsgDataSyn msgDataSyn)
    {
        // The timer resync runs after every sync, whatever value the list holder returns.
        bool value = dataListHolder.Syn(msgDataSyn);
        //如果活动到期了，那么立刻重置计时器
        ActivityOnlineGiftTimer.Instance.ServerDataSyn();
        return value;
    }
}
