/*
 * Singleton store for the current score and next refresh time, written by
 * TargetSellRecordHolder.Syn and read by the market views when they draw.
 */
using UnityEngine;
using GameFramework;

public class PrecisionMarketRefreshData
{
    int m_CurScore;
    long m_NextRefreshTime;
    public int CurScore { get { return m_CurScore; } }
    public long NextRefreshTime { get { return m_NextRefreshTime; } }
    public static PrecisionMarketRefreshData Instance
    {
        get
        {
            return SingletonPool.Get<PrecisionMarketRefreshData>();
        }
    }

    public void SetData(int score,long nextTime)
    {
        m_CurScore = score;
        m_NextRefreshTime = nextTime;
    }
}
