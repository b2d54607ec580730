/*
 * Keeps the one synced retrieve-reward record and parses reward strings. Syn hands a server
 * message to a SynDataSingleHolder, GetSingle and GetItemList read back its current record, and
 * the static GetRewards turns reward text into TagItemInfo entries.
 */
using DataSyn;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityRetrieveRewardDataHolder
{
    public static ActivityRetrieveRewardDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityRetrieveRewardDataHolder>();
        }
    }

    SynDataSingleHolder<ActivityRetrieveRewardSynItem>dataSingletHolder = new SynDataSingleHolder<ActivityRetrieveRewardSynItem>();
    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool syn = dataSingletHolder.Syn(msgDataSyn);
        return syn;
    }

    public ActivityRetrieveRewardSynItem GetSingle()
    {
        return dataSingletHolder.get();
    }

    /// <summary>
    /// Wraps the single record in a new one-element list, and the view reads element 0 of it.
    /// </summary>
    public List<ActivityRetrieveRewardSynItem> GetItemList()
    {
        List<ActivityRetrieveRewardSynItem> items = new List<ActivityRetrieveRewardSynItem>();
        items.Add(GetSingle());
        return items;
    }

    /// <summary>
    /// Example: "1001:5;2:300" gives two entries, (1001, 5) and (2, 300). Each ';' segment must
    /// hold two integers joined by ':', or int.Parse or values[1] throws.
    /// </summary>
    public static List<TagItemInfo> GetRewards(string str)
    {
        List<TagItemInfo> rewards = new List<TagItemInfo>();
        string[] items = str.Split(new char[]{';'});
        foreach (string person in items)
        {
            string[] values = person.Split(new char[] { ':' });
            TagItemInfo info = new TagItemInfo();
            info.itemID =  int.Parse(values[0]);
            info.itemNum = int.Parse(values[1]);
            rewards.Add(info);
        }
        return rewards;
    }
}
