/*
 * One of the player's own bets: which match, which group, how many coins and whether the reward
 * was taken. Its helpers look up the match's betting data in GCompSelfGuessItemHolder by matchId,
 * then compare groupId with the group ids there to work out the outcome, the current rate and the
 * possible payout.
 */
using System;
using groupCompetition;

public class GCompGuessTotalInfoSyn : SynItem
{
    private string id;
    private string userID;
    private int matchId;
    private int coinCount;
    private string groupId;
    private bool isGetReward;
    private int sessionId;

    public string UserID
    {
        get
        {
            return userID;
        }
    }

    public int MatchId
    {
        get
        {
            return matchId;
        }
    }

    public int CoinCount
    {
        get
        {
            return coinCount;
        }
    }

    public string GroupId
    {
        get
        {
            return groupId;
        }
    }

    public bool IsGetReward
    {
        get
        {
            return isGetReward;
        }
    }

    public int SessionId
    {
        get
        {
            return sessionId;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }

    public GCompGuessBaseInfoSyn GetBaseInfo()
    {
        // Returns null when no betting data for this match is cached; the members below rely on it
        // being present.
        return GCompSelfGuessItemHolder.Instance.GetMyGuessBaseInfo(matchId);
    }

    /// <summary>
    /// 胜败结果
    /// </summary>
    public GCompMatchGuessResult GetGuessResult
    {
        get
        {
            GCompGuessBaseInfoSyn infoSyn = GetBaseInfo();
            // A null or empty WinGroupId means the match is not settled; otherwise the comparison
            // with groupId is exact, so only an identical id counts as a win.
            if (string.IsNullOrEmpty(infoSyn.WinGroupId))
            {
                return GCompMatchGuessResult.NotFinish;
            }
            else
            {
                if (infoSyn.WinGroupId.Equals(groupId))
                {
                    return GCompMatchGuessResult.Win;
                }
                else
                {
                    return GCompMatchGuessResult.Lose;
                }
            }
        }
    }

    /// <summary>
    /// 竞猜获得的最大金币数
    /// </summary>
    /// <returns></returns>
    public double MyGuessMayGetCoin()
    {
        GCompGuessBaseInfoSyn infoSyn = GetBaseInfo();
        if (groupId.Equals(infoSyn.GroupA.GroupId))
        {
            // The payout is coins times the rounded rate, e.g. 100 coins on a 1.85 rate give 185;
            // a groupId that matches neither group gives 0.
            return coinCount * infoSyn.BetRateA;
        }
        else if (groupId.Equals(infoSyn.GroupB.GroupId))
        {
            return coinCount * infoSyn.BetRateB;
        }
        return 0;
    }

    /// <summary>
    /// 下注的队伍的目前赔率
    /// </summary>
    /// <returns></returns>
    public double MyBetRate()
    {
        GCompGuessBaseInfoSyn infoSyn = GetBaseInfo();
        if (groupId.Equals(infoSyn.GroupA.GroupId))
        {
            return infoSyn.BetRateA;
        }
        else if (groupId.Equals(infoSyn.GroupB.GroupId))
        {
            return infoSyn.BetRateB;
        }
        return 0;
    }
}
