/*
 * Lazily created single holder for the current ranking list. UpdateRankingList keeps the caller's
 * list reference, and null is stored as given. InitRankingList resets to a new empty list.
 */
using System.Collections.Generic;

public class RankingDataMgr
{
    static RankingDataMgr m_Instance;

    public static RankingDataMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new RankingDataMgr();
            }

            return m_Instance;
        }
    }

    List<RankService.RankInfo> _rankList = new List<RankService.RankInfo>();
    public void InitRankingList()
    {
        _rankList = new List<RankService.RankInfo>();
    }

    public void UpdateRankingList(List<RankService.RankInfo> list)
    {
        _rankList = list;
    }

    public List<RankService.RankInfo> rankingList
    {
        get
        {
            return _rankList;
        }
    }
}
