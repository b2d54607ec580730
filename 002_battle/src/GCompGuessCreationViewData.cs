/*
 * Holds the state of the bet dialog: the match ID, the group ID the player picked, and the chosen
 * coin amount. Group details and odds are not stored here; each read looks up the current guess
 * for matchId in GCompCanGuessItemHoder and picks side A or B by comparing groupId with GroupA's
 * ID.
 */
using System;

public class GCompGuessCreationViewData
{
    //变化监听
    ViewDataMonitor monitor;
    int matchId;
    string groupId;
    int selectCoin;
    /// <summary>
    /// 订阅数据变化
    /// </summary>
    /// <param name="UpdateFunc">Update func.</param>
    public void Register(Action UpdateFunc)
    {
        // Each call creates a new monitor, so only the callback from the latest Register is kept;
        // Fire throws until Register has run once.
        monitor = new ViewDataMonitor();
        monitor.regAction(UpdateFunc);
    }
    /// <summary>
    /// 通知客户端数据变化
    /// </summary>
    public void Fire()
    {
        monitor.fireUpdate();
    }
    public int SelectCoin
    {
        get {
            return selectCoin;
        }
        set {
            selectCoin = value;
        }
    }
	//获取需要的竞猜信息
	public int MatchId {
		get{ return matchId;}
		set{ matchId = value;}
	}
	public string GroupId {
		get{ return groupId;}
		set{ groupId = value;}
	}
	//--服务器数据， 根据参数从本地取本次竞猜的本方信息--------
    public GCompGuessGroupInfo GetGuessGroupInfo
    {
        get
        {
            GCompGuessBaseInfoSyn baseInfo = GetGuessBaseInfo();
            // The comparison calls Equals on GroupA.GroupId, so that ID must be non-null; any
            // groupId that does not match, null included, gives GroupB.
            if (baseInfo.GroupA.GroupId.Equals(groupId))
            {
                return baseInfo.GroupA;
            }

            return baseInfo.GroupB;
        }
    }
    public GCompGuessBaseInfoSyn GetGuessBaseInfo() 
    {
        GCompGuessBaseInfoSyn baseInfo = GCompCanGuessItemHoder.Instance.GetGurrentGuessByMatchId(matchId);
        return baseInfo;
    }


    /// <summary>
    /// Uses the same A-or-B rule as GetGuessGroupInfo, so the odds always belong to the group that
    /// is shown.
    /// </summary>
    public double GetBetRate()
    {
        GCompGuessBaseInfoSyn baseInfo = GCompCanGuessItemHoder.Instance.GetGurrentGuessByMatchId(matchId);
        if (baseInfo.GroupA.GroupId.Equals(groupId))
        {
            return baseInfo.BetRateA;
        }

        return baseInfo.BetRateB;
    }
}
