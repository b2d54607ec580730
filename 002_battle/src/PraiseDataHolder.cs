/*
 * Keeps the user ids already praised, as a singleton fed by data sync. syn applies a sync message
 * to a shared static holder and, on success, adopts the synced list. HasPraiseSomeone and
 * AddPraise then read and extend that list locally.
 */
using System;
using System.Collections.Generic;
using DataSyn;

class PraiseDataHolder
{
    private List<string> praiseIdList = new List<string>();

    private static SynDataSingleHolder<PraiseData> synHolder = new SynDataSingleHolder<PraiseData>();

    public static PraiseDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<PraiseDataHolder>();
        }
    }

    public bool syn(DataSyn.MsgDataSyn synData)
    {
        bool result = synHolder.Syn(synData);
        if (result)
        {
            PraiseData data = synHolder.get();
            if (data != null)
            {
                List<string> temp = data.PraiseIdList;
                if (temp != null)
                {
                    // Adopts the synced list object itself, so later AddPraise calls add to that
                    // same list.
                    praiseIdList = temp;
                }
                else
                {
                    praiseIdList.Clear();
                }
            }
        }
        return result;
    }

    public bool HasPraiseSomeone(string userId)
    {
        return praiseIdList.Contains(userId);
    }

    public void AddPraise(string userId)
    {
        praiseIdList.Add(userId);
    }
}
