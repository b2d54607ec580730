/*
 * Drives the team-creation popup from one shared instance taken from SingletonPool. Show stores
 * the chosen difficulty id in m_ViewData and opens the view. InitViewEvent wires the view's
 * buttons back to this object and registers the view's UpdateView with m_ViewData, so a later
 * selection only needs SetSelectHard to store the id and fire a redraw. The create button sends a
 * CREATE_TEAM request for the selected id and, on success, opens the challenge screen. Show and
 * SetSelectHard first ask CSharpFunctionToLua; when it reports a Lua version, the call goes there
 * and the C# body is skipped.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using teamBattle;

public class TeamBattleCreateLogic
{
    TeamBattleCreateViewData m_ViewData = new TeamBattleCreateViewData();

    public TeamBattleCreateLogic()
    {

    }
    public static TeamBattleCreateLogic Instance()
    {
        return SingletonPool.Get<TeamBattleCreateLogic>();
    }

    public static void Show(string hardId)
    {

        if (CSharpFunctionToLua.Check("TeamBattleCreateLogic", "Show")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleCreateLogic", "Show", hardId); return; };

        // The id must be stored before the view opens, because InitViewEvent fires the first
        // redraw with whatever m_ViewData holds.
        Instance().SetViewData(hardId);
        TeamBattleCreateView.show(Instance().InitViewEvent);
    }
    void InitViewEvent(TeamBattleCreateView view)
    {
        // Unity's bool conversion makes this false for a null or destroyed view. Register builds a
        // new monitor on each call, so running this twice rebinds the view instead of adding a
        // second listener.
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetCancelBtnEvent(ClickCancelBtnEvent);
            view.SetCreateBtnEvent(ClickCreateBtnEvent);

            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    void SetViewData(string hardId)
    {
        m_ViewData.SetViewData(hardId);
    }
    #region UI
    void OnShowViewEvent(TeamBattleCreateView view)
    {

    }

    void OnHideViewEvent(TeamBattleCreateView view)
    {
        UIManager.Instance.CloseView(view);
    }

    void ClickCancelBtnEvent(TeamBattleCreateView view)
    {
        UIManager.Instance.CloseView(view);
    }

    void ClickCreateBtnEvent()
    {
        teamBattle.TeamBattleReqMsg reqMsg = new teamBattle.TeamBattleReqMsg();
        reqMsg.reqType = teamBattle.TBRequestType.CREATE_TEAM;
        reqMsg.hardID = m_ViewData.SelectHardID;

        NetMsg_TeamBatlle.SendCreateTeam(reqMsg,
            () =>
            {
                // The dictionary indexer throws if the selected id is missing from EnimyMap.
                KeyValuePair<string, string> cell = new KeyValuePair<string, string>(m_ViewData.SelectHardID, UserTeamBattleDataHolder.Instance.get().EnimyMap[m_ViewData.SelectHardID]);
                UserTeamBattleData battleData = UserTeamBattleDataHolder.Instance.get();
                if (battleData != null && battleData.FinishedLoops != null)
                {
                    // The next loop number is the finished count plus one: with 2 loops finished,
                    // the challenge opens at loop 3.
                    TeamBattleChallengeLogic.Show(cell, battleData.FinishedLoops.Count + 1);
                }
                else
                {
                    TeamBattleChallengeLogic.Show(cell, 1);
                }

            });
    }

    public void SetSelectHard(string hardId)
    {
        if (CSharpFunctionToLua.Check("TeamBattleCreateLogic", "SetSelectHard")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleCreateLogic", "SetSelectHard", hardId); return; };

        // Reselecting the current id skips the redraw.
        if (hardId == m_ViewData.SelectHardID)
        {
            return;
        }
        m_ViewData.SetViewData(hardId);
        m_ViewData.Fire();
    }
    #endregion
}
