/*
 * Read-only betting data for one match: the two groups, the base coin amount, the winning group
 * once decided, the session, the fight number and the event type. GCompSelfGuessItemHolder caches
 * these and finds one by MatchId.
 */
using System;
using groupCompetition;

public class GCompGuessBaseInfoSyn : SynItem
{
    private string id;
    private int matchId;
    private GCompGuessGroupInfo groupA;
    private GCompGuessGroupInfo groupB;
    private int baseCoin;
    private string winGroupId;
    private int sessionId;
    private int fightNum;
    private string eventsType;
    public string EventsType 
    {get { return eventsType; }}
    public int SessionId { get { return sessionId; } }
    public int FightNum { get { return fightNum; } }
    /// <summary>
    /// Rates are rounded to two decimals, so a raw rate of 1.8372 reads as 1.84; both groups must
    /// be set before these are read.
    /// </summary>
    public double BetRateA { get { return Math.Round(groupA.Rate, 2); } }
    public double BetRateB { get { return Math.Round(groupB.Rate, 2); } }
    //为了判定玩家下注不能低于1.1;
    private double minRate = 1.1;

    public int MatchId
    {
        get
        {
            return matchId;
        }
    }

    public GCompGuessGroupInfo GroupA
    {
        get
        {
            return groupA;
        }
    }

    public GCompGuessGroupInfo GroupB
    {
        get
        {
            return groupB;
        }
    }

    public int BaseCoin
    {
        get
        {
            return baseCoin;
        }
    }

    public string WinGroupId
    {
        get
        {
            return winGroupId;
        }
    }

    /// <summary>
    /// Id is built from MatchId and ignores the id field, e.g. match 57 yields "57".
    /// </summary>
    public string Id
    {
        get
        {
            return MatchId.ToString();
        }
    }

}
