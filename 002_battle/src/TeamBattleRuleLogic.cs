/*
 * Opens the team-battle rule popup with a rule text. Show hands off to a Lua function when one is
 * registered; otherwise it stores the text in the shared view data and shows the view. On the view
 * callback it binds the hide handler, registers UpdateView and fires it once so the text appears.
 * Hiding closes the view through UIManager.
 */
using GameFramework;

public class TeamBattleRuleLogic
{
    private TeamBattleRuleViewData m_ViewData = new TeamBattleRuleViewData();

    public static TeamBattleRuleLogic Instance()
    {
        return SingletonPool.Get<TeamBattleRuleLogic>();
    }

    public static void Show(string rule)
    {
         if (CSharpFunctionToLua.Check("TeamBattleRuleLogic", "Show"))
         {
             CSharpFunctionToLua.CallLuaFunction("TeamBattleRuleLogic", "Show", rule);
         }
         else
         {
             Instance().SetViewData(rule);
             TeamBattleRuleView.show(Instance().InitViewEvent);
         }
    }

    private void InitViewEvent(TeamBattleRuleView view)
    {
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void SetViewData(string rule)
    {
        m_ViewData.SetViewData(rule);
    }

    private void OnShowViewEvent(TeamBattleRuleView view)
    {
    }

    private void OnHideViewEvent(TeamBattleRuleView view)
    {
        UIManager.Instance.CloseView(view);
    }
}
