/*
 * Keeps the synced list of exchange activities and returns it ready for display.
 */
using System;
using System.Collections.Generic;
using DataSyn;

public class ActivityExchangeTypeItemHolder
{
    private SynDataListHolder<ActivityExchangeTypeItem> dataListHolder = new SynDataListHolder<ActivityExchangeTypeItem>();

    public static ActivityExchangeTypeItemHolder Instance
    {
        get { return SingletonPool.Get<ActivityExchangeTypeItemHolder>(); }
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        var syned = dataListHolder.Syn(msgDataSyn);
        return syned;
    }

    public List<ActivityExchangeTypeItem> GetItemList()
    {
        List<ActivityExchangeTypeItem> itemList = dataListHolder.getItemList();
        // Items with no config row are removed before sorting, because the comparison reads
        // Cfg.Sort and would fail on a null Cfg. The remaining items sort ascending by Sort.
        ActivityUtil.AFilter(itemList, item => { return item.Cfg == null; });
        Comparison<ActivityExchangeTypeItem> comparison = (arg1, arg2) => SortUtil.CompareAscending(arg1.Cfg.Sort, arg2.Cfg.Sort);
        itemList.Sort(comparison);
        return itemList;
    }
}
