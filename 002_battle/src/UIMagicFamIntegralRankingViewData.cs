/*
 * Holds the ranking list and own rank and notifies one view: Register builds a new ViewDataMonitor
 * around the callback, replacing any earlier one, and Fire runs it, so Register must come first.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using magicSecret;

public class UIMagicFamIntegralRankingViewData
{
    ViewDataMonitor m_Monitor;
    public int myRanking;
    public List<MSScoreRankItem> rankInfos;

    public void Register(Action<UIMagicFamIntegralRankingViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void refreshData(List<MSScoreRankItem> datas, int ranking)
    {
        rankInfos = datas;
        myRanking = ranking;
    }
}
