/*
 * Singleton that applies sync messages to the TargetSellRecord and passes the result on. The score
 * and next clear time go to PrecisionMarketRefreshData, the open market window is refreshed, and a
 * Sell state event reports whether any offers exist. GetBtnState answers the same question on
 * demand.
 */
using UnityEngine;
using DataSyn;
using GameFramework;
using System.Security.Cryptography;

public class TargetSellRecordHolder
{

    SynDataSingleHolder<TargetSellRecord> dataSingleHolder = new SynDataSingleHolder<TargetSellRecord>();

    public static TargetSellRecordHolder Instance
    {
        get
        {
            return SingletonPool.Get<TargetSellRecordHolder>();
        }
    }

    public int GetVersion()
    {
        return dataSingleHolder.getVersion();
    }

    public TargetSellRecord get()
    {
        return dataSingleHolder.get();
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool bResult = dataSingleHolder.Syn(msgDataSyn);
        // Refresh data is set before UpdateView so the window reads the new score. This and the
        // steps after it run even when Syn returns false.
        if (get() != null)
        {
            PrecisionMarketRefreshData.Instance.SetData(get().BenefitScore, get().NextClearScoreTime);
        }
        PrecisionMarketMainLogic.Instance.UpdateView();
        if (get() == null || get().ItemMap == null || get().ItemMap.Count == 0)
        {
            UIEventSystem.UIEventMgr.Raise(PrecisionMarketState.Sell.ToString(), false);

        }
        else
        {
            UIEventSystem.UIEventMgr.Raise(PrecisionMarketState.Sell.ToString(), true);
        }
        PrecisionMarketMainLogic.Instance.UpdateView();
        return bResult;
    }

    public bool GetBtnState()
    {
        if (get() == null || get().ItemMap == null || get().ItemMap.Count == 0)
        {
            return false;
        }
        return true;
    }
}
