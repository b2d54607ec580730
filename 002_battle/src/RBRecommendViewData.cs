/*
 * Data for the invite screen. It holds friends and guild members, each wrapped with an isInvited
 * flag, plus guild membership, invite-all flags for each list, per-key invite times, the wait
 * before the next friend or guild invite, and the target boss. Setters replace values, and Fire
 * pushes the object to the one callback given to Register. Lists are copied when set, but the
 * wrappers inside are shared with the caller, so a changed isInvited flag shows through both
 * lists.
 */
using System;
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
/// <summary>
/// Friend entry paired with whether it has been marked as invited.
/// </summary>
public class RBInviteFriendDetatilInfo
{
    public FriendService.FriendInfo friendInfo;
    public bool isInvited = false;
}
/// <summary>
/// Guild member entry paired with whether it has been marked as invited.
/// </summary>
public class RBInviteGroupMemberDetatilInfo
{
    public GroupMemberData groupMemberInfo;
    public bool isInvited = false;
}
public class RBRecommendViewData
{
    ViewDataMonitor m_Monitor;
    private List<RBInviteFriendDetatilInfo> friendsInfo = new List<RBInviteFriendDetatilInfo>();
    private List<RBInviteGroupMemberDetatilInfo> groupMembers = new List<RBInviteGroupMemberDetatilInfo>();
    private bool inGroup;
    private bool inviteAllFirend = false;
    private bool inviteAllGroup = false;
    /// <summary>
    /// Invite times per key; the property setters keep the given dictionary instance rather than
    /// copying it.
    /// </summary>
    private Dictionary<string, long> friendInviteTime = new Dictionary<string, long>();
    private Dictionary<string, long> groupInviteTime = new Dictionary<string, long>();
    private RandomBossData curBossInfo;
    private bool isFriendInvite;
    private int friendNextInvitRemain ;
    private int groupNextInvitRemain;

    public int GroupNextInvitRemain
    {
        get
        {
            return groupNextInvitRemain;
        }


    }
    public int FriendNextInvitRemain
    {
        get
        {
            return friendNextInvitRemain;
        }


    }
    public Dictionary<string, long> FriendInviteTime
    {

        set
        {
            friendInviteTime = value;
        }
        get
        {
            return friendInviteTime;
        }

    }
    public Dictionary<string, long> GroupInviteTime
    {

        set
        {
            groupInviteTime = value;
        }
        get
        {
            return groupInviteTime;
        }
    }

    public RandomBossData CurBossInfo
    {
        get
        {

            return curBossInfo;
        }
    }
    public List<RBInviteGroupMemberDetatilInfo> GroupMembers
    {
        get
        {

            return groupMembers;
        }
    }

    public List<RBInviteFriendDetatilInfo> FriendsInfo
    {
        get
        {

            return friendsInfo;
        }
    }

    public bool InGroup
    {
        get
        {
            return inGroup;
        }
    }
    public bool InviteAllFirend
    {
        get
        {
            return inviteAllFirend;
        }
    }

    public bool InviteAllGroup
    {
        get
        {
            return inviteAllGroup;
        }
    }

    public bool IsFriendInvite
    {
        get
        {
            return isFriendInvite;
        }
    }
    /// <summary>
    /// A new monitor per call means only the latest callback receives Fire.
    /// </summary>
    public void Register(Action<RBRecommendViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); });
    }
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }
    public void SetViewData(RandomBossData bossInfo, List<RBInviteFriendDetatilInfo> friends, List<RBInviteGroupMemberDetatilInfo> groups, bool isMember)
    {
        // Shallow copies: later adds or removes on the caller's lists do not affect these, but the
        // entries are the same objects.
        friendsInfo = new List<RBInviteFriendDetatilInfo>(friends);
        groupMembers = new List<RBInviteGroupMemberDetatilInfo>(groups);
        inGroup = isMember;
        curBossInfo = bossInfo;
    }
    public void SetInviteState(bool invite)
    {

        isFriendInvite = invite;
    }
    public void SetInviteAllFriend(bool state)
    {
        inviteAllFirend = state;
    }
    public void SetInviteAllGroupMember(bool state)
    {
        inviteAllGroup = state;
    }
    /// <summary>
    /// Same shallow copy as SetViewData, replacing the current friend list.
    /// </summary>
    public void UpdateFriendState(List<RBInviteFriendDetatilInfo> friend)
    {

        friendsInfo = new List<RBInviteFriendDetatilInfo>(friend);
    }
    public void UpdateGroupMemberSate(List<RBInviteGroupMemberDetatilInfo> group)
    {
        groupMembers = new List<RBInviteGroupMemberDetatilInfo>(group);
    }
    public void SetFriendInvitRemain(int remain)
    {

        friendNextInvitRemain = remain;
    }
    public void SetGroupInvitRemain(int remain)
    {

        groupNextInvitRemain = remain;
    }
    /// <summary>
    /// Returns this same instance, not a snapshot.
    /// </summary>
    public RBRecommendViewData GetCurData()
    {

        return this;
    }
}
