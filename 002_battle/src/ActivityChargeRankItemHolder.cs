/*
 * Singleton from SingletonPool wrapping a sync list of charge-rank items. Syn applies a server
 * sync message and reports whether anything changed, and GetItemList returns the holder's list.
 */
using System.Collections.Generic;

public class ActivityChargeRankItemHolder
{
    SynDataListHolder<ActivityChargeRankItem> dataListHolder = new SynDataListHolder<ActivityChargeRankItem>();

    public static ActivityChargeRankItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityChargeRankItemHolder>();
        }
    }

    public List<ActivityChargeRankItem> GetItemList()
    {
        List<ActivityChargeRankItem> list = dataListHolder.getItemList();
        return list;
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool blnUpdated = dataListHolder.Syn(msgDataSyn);
        return blnUpdated;
    }
}
