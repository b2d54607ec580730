/*
 * Controls the team-battle exchange list. Show opens the list view. When the view is wired and
 * each time it becomes active, the logic reloads every store entry and the player's current score
 * into the view data and fires it to the view. UpdateView is called from outside, for example
 * after a purchase, and refreshes only when the list view is found.
 */
using UnityEngine;
using teamBattle;
using System.Collections.Generic;
using GameFramework;
using Table;

public class TeamBattleExchangeLogic
{
    private TeamBattleExchangeViewData m_ViewData = new TeamBattleExchangeViewData();

    public static TeamBattleExchangeLogic Instance()
    {
        return SingletonPool.Get<TeamBattleExchangeLogic>();
    }

    public static void Show()
    {
        // A registered Lua Show replaces the C# path entirely.
        if (CSharpFunctionToLua.Check("TeamBattleExchangeLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleExchangeLogic", "Show", new object[0]);
            return;
        }

        TeamBattleExchangeView.show(Instance().InitViewEvent);
    }
    private void InitViewEvent(TeamBattleExchangeView view)
    {
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetActiveViewEvent(OnActiveViewEvent);
            // The data is loaded before Register and Fire so the first redraw has the full list
            // and the score.
            SetViewData();
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void OnActiveViewEvent(TeamBattleExchangeView view)
    {
        // Reloads the entries and score on every activation of the view.
        SetViewData();
        m_ViewData.Fire();
    }

    private void OnShowViewEvent(TeamBattleExchangeView view)
    {
        
    }

    private void OnHideViewEvent(TeamBattleExchangeView view)
    {
        UIManager.Instance.CloseView(view);
    }

    private void SetViewData()
    {
        //GetItems
        var myInte = UserTeamBattleDataHolder.Instance.get();
        int myIntegral = myInte.Score;
        List<TeamStoreCfg> cfg = TeamStoreCfgHelper.instance.GetAllCfg();
        // The fixed id passed here becomes IntergralId. The view uses it for the currency icon and
        // passes it to each row.
        m_ViewData.SetViewData(cfg, 14, myIntegral);
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("TeamBattleExchangeLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleExchangeLogic", "UpdateView", new object[0]);
            return;
        }

        var view = UIManager.Instance.GetView(ViewID.UI_TeamBattleExchangeView) as TeamBattleExchangeView;
        // Refreshes only when the list view exists; otherwise the call does nothing.
        if (view)
        {
            SetViewData();
            m_ViewData.Fire();
        }
    }
}
