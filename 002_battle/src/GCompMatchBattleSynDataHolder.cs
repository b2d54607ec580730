/*
 * Caches the current matchup: the synced battle data with both teams, the matched guilds' basic
 * info and the pushed team battle scores. Syn skips messages whose version equals the cached one
 * and raises MATCH_ENEMY_FINISH after a successful update. UpdateResult then writes per-slot
 * results into both teams, mirrored for the enemy. Closing the matching view clears the guild info
 * and team result, but the synced battle data stays. TeamA and TeamB pick between the synced teams
 * and local data, depending on whether GCompMatchingMgr is waiting for a result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DataSyn;
using UnityEngine;

/// <summary>
/// 对战详情holder
/// </summary>
class GCompMatchBattleSynDataHolder
{
    //保存最新的同步数据
    private SynDataSingleHolder<GCompMatchBattleSynData> holder = new SynDataSingleHolder<GCompMatchBattleSynData>();

    private MatchGroupInfo info;

    private groupCompetition.GCPushMemberScoreRspMsg teamBattleResult;

    public GCompMatchBattleSynDataHolder()
    {
        // The handler ignores the event name and payload; closing the matching view only resets
        // info and teamBattleResult.
        UIEventSystem.UIEventMgr.Register(MatchEvent.ON_MATCHING_VIEW_CLOSE.ToString(), (string eve, object obj) =>
        {
            ClearCacheData();
        });
    }

    public static GCompMatchBattleSynDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompMatchBattleSynDataHolder>();
        }
    }

    /// <summary>
    /// 同步数据
    /// </summary>
    /// <returns></returns>
    public bool Syn(MsgDataSyn datas)
    {
        int localVersion = holder.getVersion();
        int serVersion = datas.version;

        //本地缓存数据为最新数据
        //可能的情形:MatchSelfView节点二创建时，本地缓存为最新匹配的双方公会信息，但因为上线未持有该节点，未收到匹配成功的同步消息
        if (localVersion == serVersion)
        {
            // Returning early raises no MATCH_ENEMY_FINISH, so listeners are not notified again
            // for data they already hold.
            return true;
        }

        // Any differing version, lower or higher than the local one, is passed on to holder.Syn.
        bool result = holder.Syn(datas);
        if (result == true)
        {
            UIEventSystem.UIEventMgr.Raise(MatchEvent.MATCH_ENEMY_FINISH.ToString(), null);
        }
        return result;
    }

    /// <summary>
    /// 获取对战公会信息
    /// </summary>
    /// <returns></returns>
    public GCompMatchBattleSynData GetMatchBattleData()
    {
        return holder.get();
    }
    /// <summary>
    /// 更新最新战斗结果
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateResult(groupCompetition.GCPushBattleResultRspMsg msg)
    {
        if(msg == null)
        { 
            return;
        }
        
        GCompMatchBattleSynData data = holder.get();
        if (data == null)
        {
            return;
        }
        GCompTeamSyn teamSyn = data.GetMyTeam(); 
        if (teamSyn == null)
        {
            return;
        }
        int teamCount = 0;
        List<GCompTeamInfo> teamInfos = teamSyn.Members;
        // The assignment inside the condition captures the member count for the bounds check
        // below; a null or empty member list stops here.
        if (teamInfos == null || (teamCount = teamInfos.Count) <= 0)
        {
            return;
        }

        // Slot index from the push; an index at or past the own team's size is ignored. For
        // example, index 3 with 3 members returns here.
        int index = msg.index;
        if (index >= teamCount)
        {
            return;
        }
   
        groupCompetition.GCBattleResult battleRes = msg.result;
        // The own slot takes the pushed result and the enemy slot at the same index takes the
        // mirror. WIN gives the enemy LOSE, LOSE gives WIN, and any other value gives DRAW.
        teamInfos[index].BattleResult = battleRes;
        if (battleRes == groupCompetition.GCBattleResult.WIN)
        {
            data.GetEnemyTeam().Members[index].BattleResult = groupCompetition.GCBattleResult.LOSE;
        }
        else if (battleRes == groupCompetition.GCBattleResult.LOSE)
        {
            data.GetEnemyTeam().Members[index].BattleResult = groupCompetition.GCBattleResult.WIN;
        }
        else 
        {
            data.GetEnemyTeam().Members[index].BattleResult = groupCompetition.GCBattleResult.DRAW;
        }
    }

    public void UpdateTeamBattleResult(groupCompetition.GCPushMemberScoreRspMsg msg)
    {
        if (msg == null)
        {
            return;
        }
        // Goes through the property setter so that TEAM_BATTLE_RESULT is raised with the message.
        TeamBattleResult = msg;
    }
    /// <summary>
    /// 清除缓存数据
    /// </summary>
    private void ClearCacheData()
    {
        // Writes the fields directly because the setters ignore null and would raise events.
        info = null;
        teamBattleResult = null;
    }
    /// <summary>
    /// 匹配的公会基本信息
    /// </summary>
    public MatchGroupInfo GroupInfo
    {
        get
        {
            return info;
        }
        set
        {
            // Null is ignored, so only ClearCacheData resets info; a non-null value raises
            // GROUP_SCORE_CHANGE carrying the new info.
            if (value == null)
            {
                return;
            }
            info = value;
            UIEventSystem.UIEventMgr.Raise(MatchEvent.GROUP_SCORE_CHANGE.ToString(), info);
        }
    }
    /// <summary>
    /// 组队赛对战结果
    /// </summary>
    public groupCompetition.GCPushMemberScoreRspMsg TeamBattleResult
    {
        get
        {
            return teamBattleResult;
        }
        set 
        {
            if (value == null)
            {
                return;
            }
            teamBattleResult = value;
            UIEventSystem.UIEventMgr.Raise(MatchEvent.TEAM_BATTLE_RESULT.ToString(), teamBattleResult);
        }
    }
    /// <summary>
    /// 我的队伍信息
    /// </summary>
    public List<GCompTeamInfo> TeamA 
    {
        get 
        {
            // Before the wait for a result starts, the own team is built locally.
            // IndividualAudition gets one entry from EmbattleToTeamInfo(true), PersonalMatch gets
            // one entry from EmbattleToTeamInfo(false), and every other type uses the team
            // holder's list. Once waiting, the synced own team is returned.
            if (!GCompMatchingMgr.Instance.WaitingResult)
            {
                //匹配开始前，我的队伍信息应该使用数据源
                List<GCompTeamInfo> myTeam = new List<GCompTeamInfo>();
                if (GCompMatchingMgr.Instance.MatchingType == GCompMatchingType.IndividualAudition)
                {
                    myTeam.Add(GCompUtil.EmbattleToTeamInfo(true));
                }
                else if (GCompMatchingMgr.Instance.MatchingType == GCompMatchingType.PersonalMatch)
                {
                    myTeam.Add(GCompUtil.EmbattleToTeamInfo(false));
                }
                else
                {
                    myTeam = GCompTeamHolder.Instance.GetTeamInfo();
                }
                return myTeam;
            }
            return GetMatchBattleData().GetMyTeam().Members;
        }
    }
    /// <summary>
    /// 对方队伍信息
    /// </summary>
    public List<GCompTeamInfo> TeamB
    {
        get 
        {
            if (!GCompMatchingMgr.Instance.WaitingResult)
            {
                // No opponent is known before waiting starts, so a new empty list is returned on
                // each read.
                return new List<GCompTeamInfo>();
            }
            return GetMatchBattleData().GetEnemyTeam().Members;
        }
    }
}
