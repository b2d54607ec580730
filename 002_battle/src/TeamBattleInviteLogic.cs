/*
 * Runs the team-battle invite popup. Show builds two candidate lists, friends and group members.
 * It drops anyone already on the team or below the difficulty's level limit, sorts the rest, and
 * opens the view on the friend tab. The tab buttons switch the current invite type and redraw. A
 * world invite posts a message, while ClickInviteBtn invites one user from the friend or group
 * tab. Each successful send updates the view data, redraws the view and shows a tip.
 */
using System;
using UnityEngine;
using teamBattle;
using System.Collections.Generic;
using GameFramework;
using FriendService;
using Table;

public class TeamBattleInviteLogic
{
    private TeamBattleInviteViewData m_ViewData = new TeamBattleInviteViewData();

    public static TeamBattleInviteLogic Instance()
    {
        return SingletonPool.Get<TeamBattleInviteLogic>();
    }

    public static void Show(List<FriendService.FriendInfo> friends, string hardId, string teamId)
    {
        // A registered Lua Show replaces the C# path.
        if (CSharpFunctionToLua.Check("TeamBattleInviteLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleInviteLogic", "Show", new object[] { friends, hardId, teamId });
            return;
        }

        // The lists are built before the view opens, so the first Fire shows the friend tab with
        // its filtered list.
        Instance().SetViewData(friends, hardId, teamId);
        TeamBattleInviteView.show(Instance().InitViewEvent);
    }

    private void InitViewEvent(TeamBattleInviteView view)
    {
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);

            view.SetFriendBtnEvent(ClickFriendBtnEvent);
            view.SetGroupBtnEvent(ClickGroupBtnEvent);
            view.SetWorldBtnEvent(ClickWorldBtnEvent);

            view.SetWorldInviteBtnEvent(ClickWorldInviteBtnEvent);

            // Register replaces any earlier monitor, so the double call from the view's show
            // method leaves one update binding.
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void OnShowViewEvent(TeamBattleInviteView view)
    {

    }

    private void OnHideViewEvent(TeamBattleInviteView view)
    {
        UIManager.Instance.CloseView(view);
    }

    private void ClickFriendBtnEvent()
    {
        // Each tab button only sets the type and redraws; the lists are not rebuilt.
        SetInviteType(TeamBattleInvitType.FirendInvite);
        m_ViewData.Fire();
    }

    private void ClickGroupBtnEvent()
    {
        SetInviteType(TeamBattleInvitType.GroupMemberInvite);
        m_ViewData.Fire();
    }

    private void ClickWorldBtnEvent()
    {
        SetInviteType(TeamBattleInvitType.WorldInvite);
        m_ViewData.Fire();
    }

    private void ClickWorldInviteBtnEvent(string content)
    {
        // World invites are sent only from the world tab; on other tabs a tip is shown and nothing
        // is sent.
        if (m_ViewData.CurInviteType != TeamBattleInvitType.WorldInvite)
        {
            UIMsgTips.Show("错误状态");
            return;
        }
        TeamBattleReqMsg req = new TeamBattleReqMsg();
        req.reqType = TBRequestType.INVITE_PLAYER;
        // Uses type 1 with free text content; the per-user invites below use type 3.
        req.inviteType = 1;
        req.inviteContent = content;
        req.teamID = m_ViewData.TeamID;
        NetMsg_TeamBatlle.SendInvitePlayer(req, () =>
        {
            // Recorded only after the server confirms the invite.
            m_ViewData.SetWorldInviteTime();
            m_ViewData.Fire();
            var teamcount = CodeChineseHelper.instance.GetCfg("739").Text;
            UIMsgTips.Show(teamcount);
        });
    }

    public void ClickInviteBtn(string userId)
    {
        if (CSharpFunctionToLua.Check("TeamBattleInviteLogic", "ClickInviteBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleInviteLogic", "ClickInviteBtn", new object[] { userId });
            return;
        }

        TeamBattleReqMsg req = new TeamBattleReqMsg();
        req.reqType = TBRequestType.INVITE_PLAYER;
        // The friend and group tabs send the same invite type. Any other tab, including world, is
        // refused with a tip.
        if (m_ViewData.CurInviteType == TeamBattleInvitType.FirendInvite)
        {
            req.inviteType = 3;
        }
        else if (m_ViewData.CurInviteType == TeamBattleInvitType.GroupMemberInvite)
        {
            req.inviteType = 3;
        }
        else
        {
            UIMsgTips.Show("错误状态");
            return;
        }

        req.teamID = m_ViewData.TeamID;
        // The request carries exactly one target user.
        req.inviteUsers.Clear();
        req.inviteUsers.Add(userId);
        NetMsg_TeamBatlle.SendInvitePlayer(req, () =>
        {
            // AddSelectFriend gets the id only on success, so a failed send changes nothing in the
            // view data.
            m_ViewData.AddSelectFriend(userId);

            m_ViewData.Fire();
            var teamcount = CodeChineseHelper.instance.GetCfg("739").Text;
            UIMsgTips.Show(teamcount);
        });
    }

    private void SetInviteType(TeamBattleInvitType type)
    {
        m_ViewData.SetCurInviteType(type);
    }

    private void SetViewData(List<FriendService.FriendInfo> friends, string hardId, string teamId)
    {
        var teamItems = TBTeamItemHolder.Instance.get();

        List<string> curTeamUserId = new List<string>();
        // Team members are read from the holder. With no team data, the exclusion list is empty
        // and nobody is skipped for membership.
        if (teamItems != null && teamItems.TeamMembers != null)
        {
            foreach (var item in teamItems.TeamMembers)
            {
                curTeamUserId.Add(item.UserID);
            }
        }

        //Friends
        var cfg = TeamBattleTeamCfgHelper.instance.GetCfg(hardId);
        List<FriendService.FriendInfo> friendList = new List<FriendService.FriendInfo>();
        if (friends != null && friends.Count > 0)
        {
            for(int i = 0;i<friends.Count;i++)
            {
                if (curTeamUserId.Contains(friends[i].userId))
                    continue;
                // With no team config for hardId, the level limit is skipped and only team members
                // are filtered out.
                if (cfg != null && friends[i].level < cfg.LimitLevel)
                    continue;
                friendList.Add(friends[i]);
            }
        }
        // Sorts by level descending, with ties broken by fighting power descending. For example,
        // levels 30 and 25 put 30 first, and at equal level a power of 5000 comes before 4000.
        friendList.Sort((FriendService.FriendInfo data1, FriendService.FriendInfo data2) =>
        {
            return data1.level == data2.level ? (data1.fighting == data2.fighting ? 0 : data2.fighting - data1.fighting) : data2.level - data1.level;
        });

        //GroupMembers
        List<GroupMemberData> members = new List<GroupMemberData>();
        // Group members go through the same membership and level filter and the same ordering as
        // friends.
        var membersData = GroupMemberDataHolder.Instance.GetMemberListByMe();

        if (membersData != null && membersData.Count > 0)
        {
            for (int i = 0; i < membersData.Count; i++)
            {
                if (curTeamUserId.Contains(membersData[i].UserId))
                    continue;
                if (cfg != null && membersData[i].Level < cfg.LimitLevel)
                    continue;
                members.Add(membersData[i]);
            }
        }
        members.Sort((GroupMemberData data1, GroupMemberData data2) =>
        {
            return data1.Level == data2.Level ? (data1.Fighting == data2.Fighting ? 0 : data2.Fighting - data1.Fighting) : data2.Level - data1.Level;
        });

        m_ViewData.SetViewData(friendList, members, hardId, teamId);
        // Every Show starts on the friend tab, whatever tab was open before.
        SetInviteType(TeamBattleInvitType.FirendInvite);
    }

    public Dictionary<string, float> GetInviteTimes()
    {
        // Exposes the view data's InviteLastTime map directly.
        return m_ViewData.InviteLastTime;
    }

    public void FireView()
    {
        if (CSharpFunctionToLua.Check("TeamBattleInviteLogic", "FireView"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleInviteLogic", "FireView", new object[0]);
            return;
        }

        var view = UIManager.Instance.GetView(ViewID.UI_TeamBattleInviteFirendView) as TeamBattleInviteView;
        // Redraws only while the invite view exists and is showing.
        if (null != view && view.IsOnShowing)
        {
            m_ViewData.Fire();
        }
    }
}
