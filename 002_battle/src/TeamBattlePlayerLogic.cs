/*
 * Opens the team-battle player popup for one team member. Show hands off to a Lua function when
 * one is registered for this class and method; otherwise it stores the member info in the shared
 * view data and shows the view. The view callback binds close, add-friend and private-chat
 * handlers, registers view.UpdateView and fires it so the view draws. The friend and chat handlers
 * read the UserID of whichever member was stored last.
 */
using GameFramework;
using UnityEngine;

/// <summary>
/// 组队战人物信息界面逻辑
/// </summary>
public class TeamBattlePlayerLogic
{
    private TeamBattlePlayerViewData m_ViewData = new TeamBattlePlayerViewData();

    public static TeamBattlePlayerLogic Instance()
    {
        return SingletonPool.Get<TeamBattlePlayerLogic>();
    }

    public static void Show(StaticMemberTeamInfo teamInfo)
    {
        if (CSharpFunctionToLua.Check("TeamBattlePlayerLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattlePlayerLogic", "Show", teamInfo);
        }
        else
        {
            Instance().SetViewData(teamInfo);
            TeamBattlePlayerView.show(Instance().InitViewEvent);
        }
    }

    /// <summary>
    /// The view's show method may call this with null, which the check skips.
    /// </summary>
    private void InitViewEvent(TeamBattlePlayerView view)
    {
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetAddFriendEvent(OnClickAddFriend);
            view.SetPrivateChatEvent(OnClickPrivateChat);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void OnShowViewEvent(TeamBattlePlayerView view)
    {
    }

    private void OnHideViewEvent(TeamBattlePlayerView view)
    {
        if (view)
        {
            UIManager.Instance.CloseView(view);
        }
    }

    private void OnClickAddFriend()
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REQUEST_ADD_FRIEND, m_ViewData.TeamData.UserID);
    }

    /// <summary>
    /// The main view is opened first, and the chat request is scheduled through AsynUITask instead
    /// of being called directly.
    /// </summary>
    private void OnClickPrivateChat()
    {
        MainViewNewLogic.Instance.ShowMainView(MainViewNewOpenStateEnum.Normal);
        MultiTasks.AsynUITask.ScheduleOnceEndFrame(() =>
        {
            ChatMgr.instance.PrivateChat(m_ViewData.TeamData.UserID, m_ViewData.TeamData.UserStaticTeam.PlayerName);
        }, 9);
    }


    private void SetViewData(StaticMemberTeamInfo teamInfo)
    {
        m_ViewData.SetViewData(teamInfo);
    }
}
