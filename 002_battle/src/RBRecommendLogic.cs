/*
 * Holds the state behind the random boss invite panel and reacts to its buttons. Show builds
 * sorted friend and group-member lists into the shared RBRecommendViewData, computes the friend
 * cooldown and opens RBRecommendView. InitViewEvent wires the view's buttons to the handlers here
 * and registers view.UpdateView, so every Fire call redraws the panel from m_ViewData. Sending is
 * gated by a 300-second cooldown per tab. That cooldown is read from the boss's own last-invite
 * time and from a per-boss time recorded here in the send callback. Several public entry points
 * first ask CSharpFunctionToLua whether an override exists and, if so, forward their arguments and
 * skip the C# body.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class RBRecommendLogic
{
    /// <summary>
    /// Cooldown length in seconds; server-time differences are divided by 1000 before being
    /// compared with it.
    /// </summary>
    private const int invitCountDown = 300;
    /// <summary>
    /// Single data object shared by every handler; changing it and then calling Fire is how changes
    /// reach the view.
    /// </summary>
    private RBRecommendViewData m_ViewData = new RBRecommendViewData();

    public static RBRecommendLogic Instance()
    {
        // Backed by SingletonPool, so Show, the view callbacks and the item rows all reach the
        // same m_ViewData.
        return SingletonPool.Get<RBRecommendLogic>();
    }

    //显示界面
    public static void Show( List<FriendService.FriendInfo>friends ,RandomBossData bossInfo)
    {
        if (CSharpFunctionToLua.Check("RBRecommendLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("RBRecommendLogic", "Show", new object[] { friends, bossInfo });
            return;
        }
        // SetViewData must run before SetFriendInvitRemain, which reads CurBossInfo from
        // m_ViewData.
        Instance().SetViewData(friends , bossInfo);
        Instance().SetFriendInvitRemain();
        RBRecommendView.show(Instance().InitViewEvent);
    }

    //界面事件
    private void InitViewEvent(RBRecommendView view)
    {
        if (view)
        {
            // Closing goes through UIManager by view id; the view argument only has to be present.
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetFriendBtnEvent(OnClickFriendEvent);
            view.SetGroupBtnEvent(OnClickGroupEvent);
            view.SetInviteAllMemberEvent(OnClickInviteAllMemberEvent);
            view.SetInviteBtnEvent(OnClickInviteBtnEvent);

            // Each opening starts on the friend tab with the invite-all flags set, matching the
            // isInvited = true given to every row in SetViewData.
            m_ViewData.SetInviteState(true);
            m_ViewData.SetInviteAllFriend(true);
            m_ViewData.SetInviteAllGroupMember(true);

            m_ViewData.Register(view.UpdateView);

            m_ViewData.Fire();
        }
    }

    //事件
    private void OnShowViewEvent(RBRecommendView view)
    {
    }

    private void OnHideViewEvent(RBRecommendView view)
    {
        if (view)
        {
            UIManager.Instance.CloseView(ViewID.RBRecommendView, null);
        }
    }

    private void OnClickFriendEvent(RBRecommendView view)
    {
        // Switching to friends recomputes the friend remaining time before the tab flag changes
        // and the view redraws.
        SetFriendInvitRemain();
        m_ViewData.SetInviteState(true);
        m_ViewData.Fire();

    }

    private void OnClickGroupEvent(RBRecommendView view)
    {
        // Without a group, a tip is shown and the tab flag stays on friends; the Fire redraws the
        // toggles, so the group toggle is switched back off.
        if (!m_ViewData.InGroup)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("735").Text);
            m_ViewData.SetInviteState(true);
            m_ViewData.Fire();
            return;
        }
        // The group remaining time is only computed on switching to this tab, so the countdown
        // shown always belongs to the active tab.
        SetGroupInvitRemain();
        m_ViewData.SetInviteState(false);
        m_ViewData.Fire();

    }

    private void OnClickInviteAllMemberEvent(RBRecommendView view)
    {
        if (m_ViewData.IsFriendInvite)
        {
            if (m_ViewData.FriendsInfo == null || m_ViewData.FriendsInfo.Count == 0)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("736").Text);
                return;
            }
            // The old flag is read before it is flipped and decides every row's new value: if all
            // were ticked, all become unticked, otherwise all become ticked. Unticking single rows
            // does not change this flag.
            bool isInvitedAll = m_ViewData.InviteAllFirend;
            m_ViewData.SetInviteAllFriend(!isInvitedAll);
            var friendList = m_ViewData.FriendsInfo;
            if (friendList != null && friendList.Count > 0)
            {
                foreach (var friend in friendList)
                {
                    if (!isInvitedAll)
                    {
                        friend.isInvited = true;
                    }
                    else
                    {
                        friend.isInvited = false;
                    }
                }
            }
        }
        else
        {
            if (m_ViewData.GroupMembers == null || m_ViewData.GroupMembers.Count == 0)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("737").Text);
                return;
            }
            // Same toggle as the friend branch, applied to the group list and its own flag.
            bool isInvitedAll = m_ViewData.InviteAllGroup;
            m_ViewData.SetInviteAllGroupMember(!isInvitedAll);
            var memberList = m_ViewData.GroupMembers;
            if (memberList != null && memberList.Count > 0)
            {
                foreach (var member in memberList)
                {
                    if (!isInvitedAll)
                    {
                        member.isInvited = true;
                    }
                    else
                    {
                        member.isInvited = false;
                    }
                }
            }
        }
        m_ViewData.Fire();
    }

    private void OnClickInviteBtnEvent()
    {
        // Each branch refuses an empty list, then checks both cooldown sources, then sends the
        // ticked user ids.
        if (m_ViewData.IsFriendInvite)
        {
            if (m_ViewData.FriendsInfo == null || m_ViewData.FriendsInfo.Count == 0)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("736").Text);
                return;
            }
            // The first cooldown source is the boss's LastFriendInvitedTime, and the second is the
            // time stored after this client's last friend send for this boss. Example: 120000 ms
            // after the last invite, 120000 / 1000 = 120 < 300, so the send is refused.
            if ((TimeUtil.GetServerTime() - m_ViewData.CurBossInfo.LastFriendInvitedTime)/1000 < invitCountDown)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("738").Text);
                return;
            }
            if (m_ViewData.FriendInviteTime.ContainsKey(m_ViewData.CurBossInfo.Id) && (TimeUtil.GetServerTime() - m_ViewData.FriendInviteTime[m_ViewData.CurBossInfo.Id]) / 1000 < invitCountDown)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("738").Text);
                return;
            }
            // Only rows whose isInvited is set contribute their user ids.
            List<string> acceptPeopleArray = new List<string>();
            foreach (var friend in m_ViewData.FriendsInfo)
            {
                if (friend.isInvited)
                {
                    acceptPeopleArray.Add(friend.friendInfo.userId);
                }
            }

            // The per-boss send time is stored only when the callback passed to SendInviteBattle
            // runs. SetFriendInvitRemain then restarts the friend countdown from that time.
            NetMsg_RandomBoss.SendInviteBattle(m_ViewData.CurBossInfo.Id, acceptPeopleArray, 1,()=>
            {
                if (m_ViewData.FriendInviteTime.ContainsKey(m_ViewData.CurBossInfo.Id))
                {
                    m_ViewData.FriendInviteTime[m_ViewData.CurBossInfo.Id] = TimeUtil.GetServerTime();
                }
                else
                {
                    m_ViewData.FriendInviteTime.Add(m_ViewData.CurBossInfo.Id , TimeUtil.GetServerTime());
                }

                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("739").Text);
                SetFriendInvitRemain();
                m_ViewData.Fire();
            });
        }
        else
        {
            if (m_ViewData.GroupMembers == null || m_ViewData.GroupMembers.Count == 0)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("737").Text);
                return;
            }
            // Group branch mirrors the friend branch, using LastGroupInvitedTime and
            // GroupInviteTime.
            if ((TimeUtil.GetServerTime() - m_ViewData.CurBossInfo.LastGroupInvitedTime) / 1000 < invitCountDown)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("738").Text);
                return;
            }
            if (m_ViewData.GroupInviteTime.ContainsKey(m_ViewData.CurBossInfo.Id) && (TimeUtil.GetServerTime() - m_ViewData.GroupInviteTime[m_ViewData.CurBossInfo.Id] ) / 1000 < invitCountDown)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("738").Text);
                return;
            }
            List<string> acceptPeopleArray = new List<string>();
            foreach (var member in m_ViewData.GroupMembers)
            {
                if (member.isInvited)
                {
                    acceptPeopleArray.Add(member.groupMemberInfo.UserId);
                }
            }
            
            NetMsg_RandomBoss.SendInviteBattle(m_ViewData.CurBossInfo.Id, acceptPeopleArray, 2,()=>
            {
                if (m_ViewData.GroupInviteTime.ContainsKey(m_ViewData.CurBossInfo.Id))
                {
                    m_ViewData.GroupInviteTime[m_ViewData.CurBossInfo.Id] = TimeUtil.GetServerTime();
                }
                else
                {
                    m_ViewData.GroupInviteTime.Add(m_ViewData.CurBossInfo.Id , TimeUtil.GetServerTime());
                }

                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("739").Text);
                SetGroupInvitRemain();
                m_ViewData.Fire();
            });
        }
    }

    public void UpdateFriendState(string userId)
    {
        if (CSharpFunctionToLua.Check("RBRecommendLogic", "UpdateFriendState"))
        {
            CSharpFunctionToLua.CallLuaFunction("RBRecommendLogic", "UpdateFriendState", new object[] { userId });
            return;
        }
        // A new list is built, but its elements are the same objects held in
        // m_ViewData.FriendsInfo, so flipping isInvited changes the shared rows before the list is
        // stored back. Only the first row with a matching userId is flipped. An unknown id changes
        // nothing but still refires.
        var friends = new List<RBInviteFriendDetatilInfo>(m_ViewData.FriendsInfo);
        foreach (var friend in friends)
        {
            if (friend.friendInfo.userId == userId)
            {
                friend.isInvited = !friend.isInvited;
                break;
            }
        }
        m_ViewData.UpdateFriendState(friends);
        m_ViewData.Fire();
    }

    public void UpdateGroupMemberState(string userId)
    {
        if (CSharpFunctionToLua.Check("RBRecommendLogic", "UpdateGroupMemberState"))
        {
            CSharpFunctionToLua.CallLuaFunction("RBRecommendLogic", "UpdateGroupMemberState", new object[] { userId });
            return;
        }
        // Same per-row toggle for group members, matched on UserId.
        var members = new List<RBInviteGroupMemberDetatilInfo>(m_ViewData.GroupMembers);
        foreach (var member in members)
        {
            if (member.groupMemberInfo.UserId == userId)
            {
                member.isInvited = !member.isInvited;
                break;
            }
        }
        m_ViewData.UpdateGroupMemberSate(members);
        m_ViewData.Fire();
    }

    private void SetViewData(List<FriendService.FriendInfo> friends, RandomBossData bossInfo)
    {
        // Counts as being in a group only when the holder returns data with a non-empty GroupId;
        // OnClickGroupEvent relies on this flag to allow the group tab.
        var myGroupId = UserGroupDataHolder.Instance.get();
        bool isInGroup = false;
        if (myGroupId != null && !string.IsNullOrEmpty(myGroupId.GroupId))
        {
            isInGroup = true;
        }
        List<RBInviteFriendDetatilInfo> fs = new List<RBInviteFriendDetatilInfo>();
        if (friends != null && friends.Count > 0)
        {
            for (var i = 0; i < friends.Count; i++)
            {
                // Every friend starts ticked, in line with the invite-all flag set on each
                // opening.
                var temp = new RBInviteFriendDetatilInfo();
                temp.friendInfo = friends[i];
                temp.isInvited = true;
                fs.Add(temp);
            }
        }
        // Ordered by level descending, then by fighting descending. Exact ties return 0, and the
        // order among exact ties is not defined.
        fs.Sort((RBInviteFriendDetatilInfo data1, RBInviteFriendDetatilInfo data2) => {
                if (data1.friendInfo.level > data2.friendInfo.level) {
                    return -1;
                } else if (data1.friendInfo.level == data2.friendInfo.level) {
                    if (data1.friendInfo.fighting > data2.friendInfo.fighting) {
                        return -1;
                    } else if (data1.friendInfo.fighting == data2.friendInfo.fighting) {
                        return 0;
                    } else {
                        return 1;
                    }
                } else {
                    return 1;
                }
            });

        var groupMembers = GroupMemberDataHolder.Instance.GetMemberListByMe();
        List<RBInviteGroupMemberDetatilInfo> gm = new List<RBInviteGroupMemberDetatilInfo>();
        if (groupMembers != null && groupMembers.Count > 0)
        {
            for (var i = 0; i < groupMembers.Count; i++)
            {
                var temp = new RBInviteGroupMemberDetatilInfo();
                temp.groupMemberInfo = groupMembers[i];
                temp.isInvited = true;
                gm.Add(temp);
            }
        }
        // Group members use the same rule as friends: for example, level 30 comes before level 25,
        // and at equal level fighting 9000 comes before 8000.
        gm.Sort((RBInviteGroupMemberDetatilInfo data1, RBInviteGroupMemberDetatilInfo data2) => {
                if (data1.groupMemberInfo.Level > data2.groupMemberInfo.Level) {
                    return -1;
                } else if (data1.groupMemberInfo.Level == data2.groupMemberInfo.Level) {
                    if (data1.groupMemberInfo.Fighting > data2.groupMemberInfo.Fighting) {
                        return -1;
                    } else if (data1.groupMemberInfo.Fighting == data2.groupMemberInfo.Fighting) {
                        return 0;
                    } else {
                        return 1;
                    }
                } else {
                    return 1;
                }
            });
        m_ViewData.SetViewData(bossInfo,fs, gm, isInGroup);
    }

    private void SetFriendInvitRemain()
    {
        // Remaining seconds come from the boss's last friend invite first, and only once that has
        // expired is the stored per-boss send time checked. Example: an invite 45000 ms ago gives
        // 45 seconds elapsed and 255 remaining. If both times are 300 seconds old or more, the
        // remaining time is 0, which leaves the send button ungreyed.
        long dtiem = (TimeUtil.GetServerTime() - m_ViewData.CurBossInfo.LastFriendInvitedTime)/1000;
        if (dtiem < invitCountDown)
        {
            m_ViewData.SetFriendInvitRemain((int)(invitCountDown - dtiem));
        }
        else
        {
            if (m_ViewData.FriendInviteTime.ContainsKey(m_ViewData.CurBossInfo.Id))
            {
                dtiem = (int) (TimeUtil.GetServerTime() - m_ViewData.FriendInviteTime[m_ViewData.CurBossInfo.Id])/1000;
                if (dtiem < invitCountDown)
                {
                    m_ViewData.SetFriendInvitRemain((int)(invitCountDown - dtiem));
                    return;
                }
            }
            m_ViewData.SetFriendInvitRemain(0);
        }
    }

    private void SetGroupInvitRemain()
    {
        // Same calculation for the group tab, using LastGroupInvitedTime and GroupInviteTime.
        long dtiem = (TimeUtil.GetServerTime() - m_ViewData.CurBossInfo.LastGroupInvitedTime)/1000;
        if (dtiem < invitCountDown)
        {
            m_ViewData.SetGroupInvitRemain((int)(invitCountDown - dtiem));
        }
        else
        {
            if (m_ViewData.GroupInviteTime.ContainsKey(m_ViewData.CurBossInfo.Id))
            {
                dtiem = (int) (TimeUtil.GetServerTime() - m_ViewData.GroupInviteTime[m_ViewData.CurBossInfo.Id])/1000;
                if (dtiem < invitCountDown)
                {
                    m_ViewData.SetGroupInvitRemain((int)(invitCountDown - dtiem));
                    return;
                }
            }
            m_ViewData.SetGroupInvitRemain(0);
        }
    }

    /// <summary>
    /// Called by the view when its one-second countdown reaches zero; it only recomputes the tab
    /// that is active.
    /// </summary>
    public void CountDownEnd()
    {
        if (CSharpFunctionToLua.Check("RBRecommendLogic", "CountDownEnd"))
        {
            CSharpFunctionToLua.CallLuaFunction("RBRecommendLogic", "CountDownEnd", new object[0]);
            return;
        }
        if (m_ViewData.IsFriendInvite)
        {
            // Zeroing the boss time makes the first cooldown source read as expired, so the
            // recomputed remaining time depends only on the per-boss send time stored here.
            m_ViewData.CurBossInfo.LastFriendInvitedTime = 0;
            SetFriendInvitRemain();
            m_ViewData.Fire();
        }
        else
        {
            m_ViewData.CurBossInfo.LastGroupInvitedTime = 0;
            SetGroupInvitRemain();
            m_ViewData.Fire();
        }
    }
}
