/*
 * Keeps the synced fortune cat activity data and hands out the first entry that has a config row.
 */
using System.Collections.Generic;
using DataSyn;

public class FortuneCatHolder
{
    private SynDataListHolder<FortuneCatItem> dataListHolder = new SynDataListHolder<FortuneCatItem>();
    public static FortuneCatHolder Instance
    {
        get { return SingletonPool.Get<FortuneCatHolder>(); }
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        var syned = dataListHolder.Syn(msgDataSyn);
        return syned;
    }

    public FortuneCatItem GetItem()
    {
        List<FortuneCatItem> itemList = dataListHolder.getItemList();

        // 过滤掉 config为空的项
        ActivityUtil.AFilter(itemList, item => { return item.Cfg == null; });

        // Returns null when nothing is synced or when every entry lacks a config row.
        if (itemList.Count == 0)
        {
            return null;
        }
        return itemList[0];
    }
}
