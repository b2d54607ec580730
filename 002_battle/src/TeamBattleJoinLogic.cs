/*
 * Drives the team-battle join page. It asks the server for a stage's team list, opens the join
 * view, and handles creating, quick joining, refreshing and joining a team. State lives in one
 * TeamBattleJoinViewData that the view registers with, and each change is followed by Fire to
 * redraw it. A selected stage id of "-1" means all stages, and CheckIsSingle turns that into a
 * null stage id in requests. Public entry points first ask CSharpFunctionToLua whether a Lua
 * version exists; if one does, they forward their arguments to it and skip the C# body.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 加入组队逻辑
/// </summary>
public class TeamBattleJoinLogic
{
    /// <summary>
    /// 界面数据
    /// </summary>
    TeamBattleJoinViewData m_ViewData = new TeamBattleJoinViewData();

    public static TeamBattleJoinLogic Instance()
    {
        // SingletonPool returns the shared instance, so static Show and the view callbacks all
        // work on the same m_ViewData.
        return SingletonPool.Get<TeamBattleJoinLogic>();
    }

    public static void Show(string hardId)
    {
        if (CSharpFunctionToLua.Check("TeamBattleJoinLogic", "Show")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleJoinLogic", "Show", hardId); return; };
        teamBattle.TeamBattleReqMsg message = new teamBattle.TeamBattleReqMsg();
        message.reqType = teamBattle.TBRequestType.RequestTeamList;
        message.hardID = hardId;
        // The view opens only after the server returns the team list, so the data is set before
        // InitViewEvent registers the view and fires it.
        NetMsg_TeamBatlle.SendRequestJoinTeamList(message, (teams) =>
        {
            Instance().SetViewData(hardId, teams);

            TeamBattleJoinView.show(Instance().InitViewEvent);
        });
    }

    /// <summary>
    /// Runs from TeamBattleJoinView.show; a null view is ignored.
    /// </summary>
    private void InitViewEvent(TeamBattleJoinView view)
    {
        if (null != view)
        {
            //页面关闭事件
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetCreateEvent(ClickCreateBtnEvent);
            view.SetFastJoinEvent(ClickFastJoinBtnEvent);
            view.SetUpdateEvent(ClickUpdateBtnEvent);

            //注册界面更新事件
            m_ViewData.Register(view.UpdateView);
            // Fires at once so the newly opened view draws the stored stage and teams.
            m_ViewData.Fire();
        }
    }

    private void SetViewData(string hardId, List<teamBattle.TeamItem> teams)
    {
        m_ViewData.SetViewData(hardId);
        m_ViewData.SetTeamList(teams);
    }

    /// <summary>
    /// 更新队伍列表
    /// </summary>
    /// <param name="teams"></param>
    public void UpdateTeamList(List<teamBattle.TeamItem> teams)
    {
        if (CSharpFunctionToLua.Check("TeamBattleJoinLogic", "UpdateTeamList")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleJoinLogic", "UpdateTeamList", teams); return; };
        m_ViewData.SetTeamList(teams);
        m_ViewData.Fire();
    }

    private void OnShowViewEvent(TeamBattleJoinView view)
    {

    }

    private void OnHideViewEvent(TeamBattleJoinView view)
    {
        UIManager.Instance.CloseView(view, null);
    }

    private void ClickCreateBtnEvent()
    {
        TeamBattleCreateLogic.Show(m_ViewData.SelectHardID);
    }

    private void ClickFastJoinBtnEvent()
    {
        teamBattle.TeamBattleReqMsg message = new teamBattle.TeamBattleReqMsg();
        message.reqType = teamBattle.TBRequestType.FastEntry;
        // A null stage id asks for any stage when all stages are selected.
        message.hardID = CheckIsSingle() ? m_ViewData.SelectHardID : null;

        NetMsg_TeamBatlle.SendFastJoinTeam(message, () =>
        {
            string hardId = m_ViewData.SelectHardID;
            if (CheckIsSingle())
            {
                // Pairs the stage id with its enemy model id from EnimyMap and opens the challenge
                // page with that pair.
                KeyValuePair<string, string> teamData = new KeyValuePair<string, string>(hardId, UserTeamBattleDataHolder.Instance.get().EnimyMap[hardId]);

                TeamBattleChallengeLogic.Show(teamData, 1);
            }
            else
            {
                // For any stage, the stage comes from the team the server reply updated, not from
                // the view selection; its monster comes from the enemy map, as above.
                string tmpHardId = TBTeamItemHolder.Instance.get().HardID;
                KeyValuePair<string, string> teamData = new KeyValuePair<string, string>(tmpHardId, UserTeamBattleDataHolder.Instance.get().EnimyMap[tmpHardId]);

                TeamBattleChallengeLogic.Show(teamData, 1);
            }
        });
    }

    private void ClickUpdateBtnEvent()
    {
        teamBattle.TeamBattleReqMsg message = new teamBattle.TeamBattleReqMsg();
        message.reqType = teamBattle.TBRequestType.RequestTeamList;
        // Same stage rule as quick join: the selected stage, or null when all stages are selected.
        if (CheckIsSingle())
        {
            message.hardID = m_ViewData.SelectHardID;
        }
        else
        {
            message.hardID = null;
        }

        NetMsg_TeamBatlle.SendRequestJoinTeamList(message, (teams) =>
        {
            UpdateTeamList(teams);
            // After redrawing the list, shows the tip text from config entry 981.
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("981").Text);
        });
    }

    public void SetSelectHardID(string hardId)
    {
        if (CSharpFunctionToLua.Check("TeamBattleJoinLogic", "SetSelectHardID")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleJoinLogic", "SetSelectHardID", hardId); return; };
        m_ViewData.SetViewData(hardId);
        m_ViewData.Fire();
    }

    public void ClickJoinTeam(string hardId, string teamId)
    {
        if (CSharpFunctionToLua.Check("TeamBattleJoinLogic", "ClickJoinTeam")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleJoinLogic", "ClickJoinTeam", hardId, teamId); return; };
        teamBattle.TeamBattleReqMsg message = new teamBattle.TeamBattleReqMsg();
        // The entry type depends on whether one stage or all stages are selected; the stage and
        // team ids come from the clicked row.
        if (CheckIsSingle())
        {
            message.reqType = teamBattle.TBRequestType.SingleTeamEntry;
        }
        else
        {
            message.reqType = teamBattle.TBRequestType.MutilTeamEntry;
        }
        message.hardID = hardId;
        message.teamID = teamId;
        // One callback redraws with a returned team list; the other calls EntryInTeam with the
        // clicked team and stage ids.
        NetMsg_TeamBatlle.SendJoinTeam(message, (teams) =>
        {
            UpdateTeamList(teams);
        }, () =>
        {
            NetMsg_TeamBatlle.EntryInTeam(teamId, hardId);
        });
    }

    private bool CheckIsSingle()
    {
        // Example: SelectHardID "-1" returns false, meaning all stages; "3" or any other value,
        // including null, returns true.
        if (m_ViewData.SelectHardID == (-1).ToString())
        {
            return false;
        }

        return true;
    }
}
