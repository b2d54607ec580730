/*
 * Two fetchers expose the same match fields from different sources. One reads the current match
 * sync; the other reads the audition sync's last-session match type and list plus its start and
 * end times. The manager hands out one fetcher per main view type. Each property rereads its
 * source, so the values follow the holders.
 */
using System.Collections.Generic;

public class GCompCurMatchFetcher : IGCompViewDataFetcher
{    
    public GCompMatchNumType MatchNumType
    {
        get
        {
            // Read fresh on every access; nothing is cached in the fetcher.
            var syn = GCompHolderVisitor.GetMatchSyn();
            return syn.MatchNumType;
        }
    }

    public List<GCompMatchData> GetAllMatchData
    {
        get { var syn = GCompHolderVisitor.GetMatchSyn();
            return syn.Matches;
        }
    }

    public long StartTime
    {
        get
        {
            var syn = GCompHolderVisitor.GetMatchSyn();
            return syn.StartTime;
        }
    }

    public long EndTime
    {
        get
        {
            var syn = GCompHolderVisitor.GetMatchSyn();
            return syn.EndTime;
        }
    }

}

public class GCompLastSessionMatchFetcher : IGCompViewDataFetcher
{

    public GCompMatchNumType MatchNumType
    {
        get
        {
            var syn = GCompAuditionHolder.Instance.GetAuditionSyn();
            return syn.LastMatchNumType;
        }
    }

    public List<GCompMatchData> GetAllMatchData
    {
        get
        {
            var syn = GCompAuditionHolder.Instance.GetAuditionSyn();
            // The list is the previous session's matches, but StartTime and EndTime below use the
            // audition sync's own fields.
            return syn.LastMatches;
        }
    }

    public long StartTime
    {
        get
        {
            var syn = GCompAuditionHolder.Instance.GetAuditionSyn();
            return syn.StartTime;
        }
    }

    public long EndTime
    {
        get
        {
            var syn = GCompAuditionHolder.Instance.GetAuditionSyn();
            return syn.EndTime;
        }
    }
}

public class GCompViewDataFetchMgr
{
    /// <summary>
    /// Caches one fetcher per view type, created on first request.
    /// </summary>
    Dictionary<GCompMainViewType, IGCompViewDataFetcher> classDict = new Dictionary<GCompMainViewType, IGCompViewDataFetcher>();

    public static GCompViewDataFetchMgr Instance {
        get{
            return SingletonPool.Get<GCompViewDataFetchMgr>();
        }
    }

    public IGCompViewDataFetcher GetFetcher(GCompMainViewType mainViewType)
    {
        if (classDict.ContainsKey(mainViewType))
        {
            // Repeat requests return the same instance.
            return classDict[mainViewType];
        }
        IGCompViewDataFetcher fetcher = null;
        switch (mainViewType)
        { 
            case GCompMainViewType.ShowNowMatch:
                fetcher = new GCompCurMatchFetcher();
                break;
            case GCompMainViewType.LastSessionMatch:
                fetcher = new GCompLastSessionMatchFetcher();
                break;
        }

        if (fetcher == null)
        {
            // Types other than ShowNowMatch and LastSessionMatch return null and are not cached.
            return null;
        }

        // Add cannot hit a duplicate key, because ContainsKey was checked first.
        classDict.Add(mainViewType, fetcher);

        return fetcher;
    }
}
