/*
 * Read-only snapshot of one match round: its match list and match-count type, a match id, the
 * session number and the round's start and end times. Id returns the id field rather than matchId,
 * so the two values are independent of each other.
 */
using NSGameData;
using System.Collections.Generic;
using groupCompetition;
using LuaInterface;

public class GCompMatchSyn : SynItem
{
    private string id;
    private List<GCompMatchData> matches;
    private GCompMatchNumType matchNumType;
    private int matchId;
    private long startTime;
    private long endTime;
    private int session;

    public int Session
    {
        get
        {
            return session;
        }
    }

    public long StartTime
    {
        get
        {
            return startTime;
        }
    }

    public long EndTime
    {
        get
        {
            return endTime;
        }
    }

    public int MatchId
    {
        get
        {
            return matchId;
        }
    }

    public List<GCompMatchData> Matches
    {
        get
        {
            return matches;
        }
    }

    public GCompMatchNumType MatchNumType
    {
        get
        {
            return matchNumType;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }
}
