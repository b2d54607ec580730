/*
 * Wraps a data fetcher chosen by the main view type and answers match, champion and time queries
 * from it, plus a monitor that holds an update callback.
 */
using System;
using System.Collections.Generic;

public class GCompMainViewData
{
    private GCompMainViewType mainViewType;

    /// <summary>
    /// Looked up on every access, so setting MainViewType switches the data source at once.
    /// </summary>
    private IGCompViewDataFetcher DataFetcher
    {
        get
        {
            return GCompViewDataFetchMgr.Instance.GetFetcher(mainViewType);
        }
    }

    public void Register(Action UpdateFunc)
    {
        // A new monitor replaces the old one, so only the action from the latest Register call is
        // kept.
        this.monitor = new ViewDataMonitor();
        this.monitor.regAction(UpdateFunc);
    }

    public void Fire()
    {
        this.monitor.fireUpdate();
    }

    public GCompMainViewType MainViewType
    {
        get
        {
            return this.mainViewType;
        }
        set
        {
            this.mainViewType = value;
        }
    }

    public GCompMatchNumType MatchNumType
    {
        get
        {
            return this.DataFetcher.MatchNumType;
        }
    }

    private ViewDataMonitor monitor = new ViewDataMonitor();

    /// <summary>
    /// Linear scan that returns the first match with that position, or null if there is none.
    /// </summary>
    public GCompMatchData GetMatchByPosition(int pos)
    {
        List<GCompMatchData> dataList = GetAllMatchData();

        for (int i = 0; i < dataList.Count; i++)
        {
            GCompMatchData matchData = dataList[i];
            if (pos == matchData.Position)
            {
                return matchData;
            }
        }
        return null;
    }

    public List<GCompMatchData> GetAllMatchData()
    {
        return this.DataFetcher.GetAllMatchData;
    }

    public GCompGroupInfo GetChampionGroup()
    {
        List<GCompMatchData> dataList = GetAllMatchData();

        for (int i = 0; i < dataList.Count; i++)
        {
            GCompMatchData matchData = dataList[i];
            // The first Top2 match decides the champion. If there is no Top2 match, the method
            // returns null.
            if (matchData.TopType == GCompMatchTopType.Top2)
            {
                return matchData.WinnerGroup();
            }
        }

        return null;
    }

    public long StartTime
    {
        get
        {
            return this.DataFetcher.StartTime;
        }
    }

    public long EndTime
    {
        get
        {
            return this.DataFetcher.EndTime;
        }
    }
}
