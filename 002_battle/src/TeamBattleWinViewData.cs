/*
 * Holds the friend list and the victory rows for the win screen, and pushes them to one view
 * callback. SetViewData copies both lists, Register sets the callback, and Fire calls it. Register
 * must come before Fire, and a new Register replaces the earlier callback.
 */
using FriendService;
using System.Collections.Generic;
using UnityEngine;

public class TeamBattleWinViewData
{
    private ViewDataMonitor m_Monitor;

    private List<FriendInfo> firendsInfo = new List<FriendInfo>();

    private List<TeamBattleArmyWinDetail> ownerArmy = new List<TeamBattleArmyWinDetail>();

    public TeamBattleWinViewData()
    {

    }

    public List<FriendInfo> FirendsInfo
    {
        get
        {
            return firendsInfo;
        }
    }

    public List<TeamBattleArmyWinDetail> OwnerArmy
    {
        get
        {
            return ownerArmy;
        }
    }

    /// <summary>
    /// The callback gets this object, so it reads the lists as they are when Fire runs.
    /// </summary>
    public void Register(System.Action<TeamBattleWinViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc.Invoke(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    /// <summary>
    /// Copies the lists but not their entries, so the row objects are shared with the caller's
    /// list.
    /// </summary>
    public void SetViewData(List<FriendInfo> firends, List<TeamBattleArmyWinDetail> army)
    {
        firendsInfo = new List<FriendInfo>(firends);
        ownerArmy = new List<TeamBattleArmyWinDetail>(army);
    }
}

/// <summary>
/// One victory row per team member. The constructor takes userId, army, invite, friend, hurt, self
/// in that order, which is not the field order.
/// </summary>
public class TeamBattleArmyWinDetail
{
    public ArmyInfo curArmy;
    public string userID;
    public bool isMe;
    public bool isInvite;
    public bool isFriend;
    public int hurtValue;

    public TeamBattleArmyWinDetail(string userId, ArmyInfo army, bool invite, bool friend, int hurt, bool self)
    {
        userID = userId;
        isMe = self;
        isInvite = invite;
        curArmy = army;
        isFriend = friend;
        hurtValue = hurt;
    }

    public TeamBattleArmyWinDetail()
    {

    }
}
