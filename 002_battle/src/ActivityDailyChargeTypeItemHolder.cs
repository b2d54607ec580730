/*
 * Singleton store of the player's daily-recharge activity items. Syn fills it from server
 * data-sync messages, and the view and sub-item components query it. Both lookups scan the list
 * linearly and stop at the first match.
 */
using System.Collections.Generic;
using GameFramework;

public class ActivityDailyChargeTypeItemHolder
{
    SynDataListHolder<ActivityDailyChargeTypeItem> dataListHolder = new SynDataListHolder<ActivityDailyChargeTypeItem>();

    public static ActivityDailyChargeTypeItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityDailyChargeTypeItemHolder>();
        }
    }

    public List<ActivityDailyChargeTypeItem> GetItemList()
    {
        return dataListHolder.getItemList();
    }

    /// <summary>
    /// Returns the finish count of the first item whose CfgId equals activityID. It returns 0 when
    /// the list is null or nothing matches, so a missing activity reads as nothing charged yet.
    /// </summary>
    public int GetChargeCount(string activityID)
    {
        int count = 0;
        List<ActivityDailyChargeTypeItem> curList = dataListHolder.getItemList();
        if(curList != null)
        {
            foreach(ActivityDailyChargeTypeItem item in curList)
            {
                if(item.CfgId == activityID)
                {
                    count = item.FinishCount;
                    return count;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Searches every item's sub-items and returns the owning activity's CfgId for the first
    /// sub-item with that CfgId, or null if none matches.
    /// </summary>
    public string GetActivityIDBySubID(string subID)
    {
        string activityId = null;
        List<ActivityDailyChargeTypeItem> curList = dataListHolder.getItemList();
        if (curList != null)
        {
            foreach (ActivityDailyChargeTypeItem item in curList)
            {
                if (item.SubItemList != null)
                {
                    foreach (ActivityDailyChargeTypeSubItem curItem in item.SubItemList)
                    {
                        if (curItem.CfgId == subID)
                            return item.CfgId;
                    }
                }
            }
        }
        return activityId;
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool ret = dataListHolder.Syn(msgDataSyn);
        return ret;
    }
}
