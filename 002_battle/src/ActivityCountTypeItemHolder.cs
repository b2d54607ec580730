/*
 * Keeps the synced list of count-type activity items as a SingletonPool singleton. Syn passes
 * server messages to the list holder, and GetItemList builds the list the activity screen shows:
 * it filters the items with a predicate on a missing Cfg, sorts by the config Sort, then merges
 * items of the same group. Items persist between calls, so merging has to reset their group lists
 * first.
 */
using System;
using System.Collections.Generic;
using DataSyn;

public class ActivityCountTypeItemHolder
{
    SynDataListHolder<ActivityCountTypeItem> dataListHolder = new SynDataListHolder<ActivityCountTypeItem>();
    public static ActivityCountTypeItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityCountTypeItemHolder>();
        }
    }

    public List<ActivityCountTypeItem> GetItemList()
    {
        
        // Orders by ascending Cfg.Sort; List.Sort is not stable, so items with equal Sort may come
        // out in any order.
        Comparison<ActivityCountTypeItem> gComparator = (arg1, arg2) =>
        {
            if (arg1.Cfg.Sort < arg2.Cfg.Sort)
                return -1;
            if (arg1.Cfg.Sort > arg2.Cfg.Sort)
                return 1;
            return 0;
        };
        List<ActivityCountTypeItem> tempList = dataListHolder.getItemList();

        ActivityUtil.AFilter<ActivityCountTypeItem>(tempList, item =>
        {
            return item.Cfg == null;
        });

        tempList.Sort(gComparator);
        List<ActivityCountTypeItem> itemList = MergeSameGroup(tempList);
        
        return itemList;
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool returnValue = dataListHolder.Syn(msgDataSyn);
        return returnValue;
    }


    #region private

    /// <summary>
    /// The first item seen for each nonzero group becomes its head and is kept; later ones join the
    /// head's groupItem and are left out. For sorted [A group 1, B group 0, C group 1] the result
    /// is [A, B] with A.groupItem = [C].
    /// </summary>
    List<ActivityCountTypeItem> MergeSameGroup(List<ActivityCountTypeItem> originalList)
    {
        // Needed because the same item objects come back on every call; without it members would
        // be appended again each time.
        ClearGroupItem(originalList);
        Dictionary<int, ActivityCountTypeItem> groupDict = new Dictionary<int, ActivityCountTypeItem>();
        List<ActivityCountTypeItem> returnValues = new List<ActivityCountTypeItem>();
        foreach (ActivityCountTypeItem item in originalList)
        {
            if (item.Cfg.Group != 0)
            {
                if (!groupDict.ContainsKey(item.Cfg.Group))
                {
                    groupDict.Add(item.Cfg.Group, item);
                    returnValues.Add(item);
                }
                else
                {
                    groupDict[item.Cfg.Group].groupItem.Add(item);
                }
            }
            else
            {
                returnValues.Add(item);
            }
        }
        return returnValues;
    }


    // 清空分组数据
    void ClearGroupItem(List<ActivityCountTypeItem> originalList)
    {
        for (int i = 0; i < originalList.Count; i++)
        {
            originalList[i].groupItem.Clear();
        }
    }

   
    #endregion
}
