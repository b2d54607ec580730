/*
 * Holds the state of the invite popup: the friend and group lists, the selected stage and team,
 * the active tab, and when each player and the whole server were last invited. A logic object
 * registers an update callback, changes the data through the setters and calls Fire to push it to
 * the view. The first recorded invite starts a timer, and its TimerUpdate fires the view again
 * once a 10-second cooldown has passed.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 组队挑战邀请数据
/// </summary>
public class TeamBattleInviteViewData : ITimerBehaviour
{
    private ViewDataMonitor m_Monitor;

    /// <summary>
    /// 好友列表
    /// </summary>
    List<FriendService.FriendInfo> firendsInfo = new List<FriendService.FriendInfo>();
    /// <summary>
    /// 组队成员列表
    /// </summary>
    List<GroupMemberData> groupMembers = new List<GroupMemberData>();
    /// <summary>
    /// 选中的关卡ID
    /// </summary>
    string hardID;
    /// <summary>
    /// 选中的队伍ID
    /// </summary>
    string teamID;

    /// <summary>
    /// 每一个userId邀请的时间（个人、好友、组队）
    /// </summary>
    Dictionary<string, float> inviteLastTime = new Dictionary<string, float>();
    /// <summary>
    /// 当前邀请的类型
    /// </summary>
    TeamBattleInvitType m_CurInviteType;
    /// <summary>
    /// 全服邀请时间
    /// </summary>
    float m_WorldInviteTime;

    TimerInfo m_TimeInfo;

    public float WorldInviteTime { get { return m_WorldInviteTime; } }
    public TeamBattleInvitType CurInviteType { get { return m_CurInviteType; } }

    public List<FriendService.FriendInfo> FirendsInfo { get { return firendsInfo; } }

    public List<GroupMemberData> GroupMembers { get { return groupMembers; } }

    public string HardID { get { return hardID; } }

    public string TeamID { get { return teamID; } }

    public Dictionary<string, float> InviteLastTime { get { return inviteLastTime; } }

    public void TimerUpdate()
    {
        // Fires the view once any recorded invite is over 10 seconds old, so rows leave the
        // cooldown state. Entries are not removed here, so from then on every tick fires again.
        foreach (var item in inviteLastTime)
        {
            if (Time.realtimeSinceStartup - item.Value > 10)
            {
                TeamBattleInviteLogic.Instance().FireView();
                return;
            }
        }

        // m_WorldInviteTime starts at 0, so when no world invite was sent this holds once the game
        // has run for more than 10 seconds.
        if (Time.realtimeSinceStartup - m_WorldInviteTime > 10)
        {
            TeamBattleInviteLogic.Instance().FireView();
            return;
        }
    }

    public void InitEvent()
    {
        // Only reached while m_TimeInfo is null, so each data object registers a single timer.
        m_TimeInfo = new TimerInfo(this, 5, 0, false);
        m_TimeInfo.stop = false;
        TimerManager.Instance.AddTimerEvent(m_TimeInfo);
    }

    public void Register(Action<TeamBattleInviteViewData> updateFunc)
    {
        // Each call makes a new monitor and drops the old callback. Register must run before Fire,
        // which uses this monitor.
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    /// <summary>
    /// 设置显示界面的数据
    /// </summary>
    /// <param name="friends"></param>
    /// <param name="group"></param>
    public void SetViewData(List<FriendService.FriendInfo> friends, List<GroupMemberData> group, string hardId, string teamId)
    {
        hardID = hardId;
        teamID = teamId;
        // The lists are cleared and refilled, not replaced, so the list objects returned by
        // FirendsInfo and GroupMembers stay the same across calls.
        firendsInfo.Clear();
        firendsInfo.AddRange(friends);
        groupMembers.Clear();
        groupMembers.AddRange(group);
    }

    /// <summary>
    /// 添加邀请倒计时的数据
    /// </summary>
    /// <param name="userId"></param>
    public void AddSelectFriend(string userId)
    {
        // Inviting a player again overwrites the old time, which restarts that player's 10-second
        // cooldown.
        if (inviteLastTime.ContainsKey(userId))
        {
            inviteLastTime[userId] = Time.realtimeSinceStartup;
        }
        else
        {
            inviteLastTime.Add(userId, Time.realtimeSinceStartup);
        }

        if (null == m_TimeInfo)
        {
            InitEvent();
        }
    }

    /// <summary>
    /// 设置当前的邀请类型
    /// </summary>
    /// <param name="type"></param>
    public void SetCurInviteType(TeamBattleInvitType type)
    {
        m_CurInviteType = type;
    }

    public TeamBattleInviteViewData GetCurData()
    {
        return this;
    }

    public void SetWorldInviteTime()
    {
        // Also restarts the world cooldown that the view checks against 10 seconds.
        m_WorldInviteTime = Time.realtimeSinceStartup;
        if (null == m_TimeInfo)
        {
            InitEvent();
        }
    }
}
