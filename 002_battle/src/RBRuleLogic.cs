/*
 * Opens the rules popup. Show hands off to Lua when CSharpFunctionToLua.Check allows it; otherwise
 * it opens RBRuleView. Once a view exists, it wires the close button, loads the RandomBossRule
 * string into m_ViewData and fires it to the view's UpdateView.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework;
public class RBRuleLogic
{
    RBRuleViewData m_ViewData = new RBRuleViewData();

    public static RBRuleLogic Instance()
    {
        return SingletonPool.Get<RBRuleLogic>();
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("RBRuleLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("RBRuleLogic", "Show");
            return;
        }
        RBRuleView.show(Instance().InitViewEvent);
    }
    void InitViewEvent(RBRuleView view)
    {
        // RBRuleView.show may call this twice; each time the text is reloaded and Register
        // replaces the callback.
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            SetViewData();
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }
    private void OnShowViewEvent(RBRuleView view)
    {

    }
    private void OnHideViewEvent(RBRuleView view)
    {
        if (view)
        {
            UIManager.Instance.CloseView(ViewID.RBRuleView);
        }
    }

    private void SetViewData()
    {


        m_ViewData.SetViewData(ChineseCfgHelper.instance.GetString("RandomBossRule"));



    }


}
