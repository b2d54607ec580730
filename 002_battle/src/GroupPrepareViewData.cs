/*
 * Caches per-group scores fetched from the server for the current match, and returns the player's
 * own group and the opposing group with those scores filled in, along with a sorted mixed ranking
 * list. ReqGroupScoreData asks the server for the current match's scores and, on success, merges
 * them into scoreDict before calling the caller's callback. GetMyGroupInfo and GetEnemyGroupInfo
 * read scoreDict and fall back to 0 for groups not yet received. GetMixRankByIndex and
 * GetRankCount reflect the holder's latest list only after ReBuildMixRankData has reloaded it,
 * sorted it, numbered the ranks and located the player's own row.
 */
using System.Collections.Generic;
using groupCompetition;
using UnityEngine;
using System;

public class GroupPrepareViewData
{
    public static GroupPrepareViewData Instance
    {
        get { return SingletonPool.Get<GroupPrepareViewData>(); }
    }

    /// <summary>
    /// Returns without sending when there is no current match. succAction runs only when the result
    /// is SUCCESS, so a failed response invokes nothing.
    /// </summary>
    public void ReqGroupScoreData(Action succAction)
    {
        GCompMatchData groupCompetitionMathesData = GCompMatchHolder.Instance.GetMyMatch();
        if (groupCompetitionMathesData == null)
        {
            return;
        }
        CommonGetDataReqMsg req = new CommonGetDataReqMsg();
        req.reqType = GCRequestType.REQ_TYPE_GROUP_SCORE_ON_PREPARE_DATA;
        req.matchId = (uint)groupCompetitionMathesData.MatchId;
        Action<int, int, CommonGetDataRspMsg> onRsp = (arg1, arg2, rsp) =>
        {
            if (rsp.rstType == GCResultType.SUCCESS)
            {
                // Scores are stored before succAction runs, so code in the callback that calls
                // GetMyGroupInfo or GetEnemyGroupInfo already sees the new values.
                ServerDataStore(rsp.groupScoreData);
                succAction();
            }
        };
        RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>
            (MsgDef.Command.CGET_COMMON_DATA_REQ,
             req,
             onRsp,
             null,
             true
             );
    }

    //缓存持久化服务器数据
    private void ServerDataStore(List<GroupScoreData> scoreData)
    {
        // Groups in the response overwrite or add their entry, and each score is cast to int.
        // Groups missing from this response keep whatever score an earlier response stored.
        for(int i=0;i<scoreData.Count;i++)
        {
            GroupScoreData data = scoreData[i];
            if (scoreDict.ContainsKey(data.groupId))
            {
                scoreDict[data.groupId] = (int)data.score; ;
            }
            else
            {
                scoreDict.Add(data.groupId,(int)data.score);
            }
        }
    }

    /// <summary>
    /// Keyed by group id, and kept across requests for as long as this instance lives.
    /// </summary>
    private Dictionary<string, int> scoreDict = new Dictionary<string, int>();

    private int GetScore(string groupId)
    {
        if (scoreDict.ContainsKey(groupId))
        {
            return scoreDict[groupId];
        }
        return 0; 
    }

    public GCompGroupInfo GetMyGroupInfo()
    {
        GCompGroupInfo myGroup = FindMyGroupInfo();

        if (myGroup == null)
        {
            return null;
        }
        // Score is set on the object returned by Clone rather than directly on the match data's
        // group.
        GCompGroupInfo res = myGroup.Clone();
        res.Score = GetScore(res.GroupId);
        return res;
    }

    public GCompGroupInfo GetEnemyGroupInfo()
    {
        GCompGroupInfo enemyGroupInfo = FindEnemyGroupInfo();

        if (enemyGroupInfo == null)
        {
            return null;
        }
        GCompGroupInfo res = enemyGroupInfo.Clone();
        res.Score = GetScore(res.GroupId);
        return res;
    }

    private GCompGroupInfo FindMyGroupInfo()
    {
        GCompMatchData groupCompetitionMathesData = GCompMatchHolder.Instance.GetMyMatch();
        if (groupCompetitionMathesData == null)
        {
            return null;
        }
        string myGroupId = UserGroupDataHolder.Instance.GetGroupId();
        // Any id other than GroupA's is treated as GroupB, without checking GroupB's id.
        // FindEnemyGroupInfo applies the same test the other way round.
        if (groupCompetitionMathesData.GroupA.GroupId.Equals(myGroupId))
        {
            return groupCompetitionMathesData.GroupA;
        }
        return groupCompetitionMathesData.GroupB;
    }

    private GCompGroupInfo FindEnemyGroupInfo()
    {
        GCompMatchData groupCompetitionMathesData = GCompMatchHolder.Instance.GetMyMatch();
        if (groupCompetitionMathesData == null)
        {
            return null;
        }
        string myGroupId = UserGroupDataHolder.Instance.GetGroupId();
        if (groupCompetitionMathesData.GroupA.GroupId.Equals(myGroupId))
        {
            return groupCompetitionMathesData.GroupB;
        }
        return groupCompetitionMathesData.GroupA;
    }

    private List<GCompMixRankSyn> rankItemList = new List<GCompMixRankSyn>();
    /// <summary>
    /// Starts from GCompUtil's value. ReBuildMixRankData replaces it only when a row's UserId
    /// matches the main role, so otherwise the previous value stays.
    /// </summary>
    private GCompMixRankSyn myRankSyn = GCompUtil.GetMyRankSyn();

    public void ReBuildMixRankData()
    {
        rankItemList = GCompMixRankHolder.Instance.GetMixRankList();
        // After sorting, Rank is numbered from 1 in sorted order, so the first entry gets rank 1.
        rankItemList.Sort(SortRank);
        for (int i = 0; i < rankItemList.Count; i++)
        {
            GCompMixRankSyn rankSyn = rankItemList[i];
            rankSyn.Rank = i + 1;
            if (rankSyn.UserId.Equals(NSGameData.GameData.MainRole.UserId))
            {
                myRankSyn = rankSyn;
            }
        }
    }

    /// <summary>
    /// Orders by higher Score first, then more Kill, then higher ContinueWin, then UserId. Example:
    /// two rows with score 10 and kills 5 and 3 place the 5-kill row first.
    /// </summary>
    private int SortRank(GCompMixRankSyn rank1, GCompMixRankSyn rank2)
    {
        if (rank1.Score > rank2.Score)
        {
            return -1;
        }
        else if (rank1.Score < rank2.Score)
        {
            return 1;
        }

        if (rank1.Kill > rank2.Kill)
        {
            return -1;
        }
        else if (rank1.Kill < rank2.Kill)
        {
            return 1;
        }
        if (rank1.ContinueWin > rank2.ContinueWin)
        {
            return -1;
        }
        else if (rank1.ContinueWin < rank2.ContinueWin)
        {
            return 1;
        }
        // Final tie-break on UserId keeps the order fixed for rows with equal stats but different
        // ids.
        return string.Compare(rank1.UserId, rank2.UserId);
    }

    /// <summary>
    /// Index 0 is the player's own row pinned at the top, and index n maps to list entry n-1. When
    /// myRankSyn is null there is no pinned row and index n maps to list entry n.
    /// </summary>
    public GCompMixRankSyn GetMixRankByIndex(int index)
    {
        if (myRankSyn == null)
        {
            return rankItemList[index];
        }
        if (index == 0)
        {
            return myRankSyn;
        }
        return rankItemList[index - 1];
    }


    /// <summary>
    /// Counts the pinned row on top of the list. Example: 3 list entries with myRankSyn set gives
    /// 4, and index 3 maps to list entry 2. The player's row also stays inside the list.
    /// </summary>
    public int GetRankCount()
    {
        if (myRankSyn == null)
        {
            return rankItemList.Count;
        }
        return rankItemList.Count + 1;
    }




}
