/*
 * Holds the synced reward-distribution log and hands out copies of it sorted by capture time. Syn
 * and getVersion pass straight through to the SynDataListHolder. getRewardRecord copies the item
 * list into a new list before sorting, so the order inside the holder is not changed by callers.
 */
using System;
using System.Collections.Generic;

public class GroupCopyDistRewardLogHolder
{
    private class ItemComparator : IComparer<DistRewRecordItem>
    {
        public int Compare(DistRewRecordItem x, DistRewRecordItem y)
        {
            // Sorts ascending by CaptureTime, so an entry captured at 100 comes before one
            // captured at 250.
            if (x.CaptureTime < y.CaptureTime) return -1;
            return 1;
        }
    }

    ItemComparator comparator = new ItemComparator();
    private SynDataListHolder<DistRewRecordItem> dataHolder = new SynDataListHolder<DistRewRecordItem>();

    private static GroupCopyDistRewardLogHolder _instance = null;

    public static GroupCopyDistRewardLogHolder Instance
    {
        get
        {
            return SingletonPool.Get<GroupCopyDistRewardLogHolder>();
        }
    }
    
    public List<DistRewRecordItem> getRewardRecord()
    {
        List<DistRewRecordItem> retorList = new List<DistRewRecordItem>();
        retorList.AddRange(dataHolder.getItemList());
        retorList.Sort(comparator);
        return retorList;
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        return dataHolder.Syn(msgDataSyn);
    }
    public int getVersion()
    {
        return dataHolder.getVersion();
    }
    
}
