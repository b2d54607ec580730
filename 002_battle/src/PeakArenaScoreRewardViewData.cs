/*
 * Holds the player's current score and claimed reward IDs for the reward view. It calls back
 * registered listeners through a ViewDataMonitor. Register must come before Fire, and each
 * Register replaces the earlier monitor.
 */
using System.Collections.Generic;

public class PeakArenaScoreRewardViewData  
{
    private ViewDataMonitor m_Monitor;
    private uint m_CurScore;
    /// <summary>
    /// Filled by copying in SetViewData and SetGeted; Geted hands out this live list.
    /// </summary>
    private List<uint> m_Geted = new List<uint>();

    public List<uint> Geted
    {
        get
        {
            return m_Geted;
        }
    }

    public uint CurScore
    {
        get
        {
            return m_CurScore;
        }
    }


    public void Register(System.Action<PeakArenaScoreRewardViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            // Passes this object, so the callback reads the values current at Fire time.
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(List<uint> geted,uint cur)
    {
        m_Geted.Clear();
        // A null or empty input leaves the list cleared.
        if (geted != null && geted.Count > 0)
        {
            m_Geted.AddRange(geted);
        }
        m_CurScore = cur;
    }

    public void SetGeted(List<uint> geted)
    {
        m_Geted.Clear();
        // Replaces only the claimed list; the score is kept.
        m_Geted.AddRange(geted);
    }
}
