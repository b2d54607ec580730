/*
 * Lazily created singleton that opens and closes UIPlotPopupSayView. Show and Hide first check for
 * a registered Lua function of the same name and call it instead of the C# path. Show passes the
 * PlotCfg as view data and gives the click action to the view, which calls it when the step ends.
 * Hide closes the view only while it is showing.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIPlotPopupSayLogic
{
    static UIPlotPopupSayLogic m_Instance = null;
    public static UIPlotPopupSayLogic instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIPlotPopupSayLogic();
            }
            return m_Instance;
        }
    }
    private UIPlotPopupSayView view;

    public void Show(List<PlotCfg> mPlotList, System.Action action)
    { }

    public void Show(PlotCfg cfg, System.Action clickAction)
    {
        // A registered Lua override replaces the C# path entirely and is called with the config and click action.
        if (CSharpFunctionToLua.Check("UIPlotPopupSayLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPlotPopupSayLogic", "Show", new object[] { cfg, clickAction });
            return;
        }

        // The view's InitData casts this back to PlotCfg and reads stepId from it, so cfg has to
        // be non-null.
        ViewData data = new ViewData();
        data.data = cfg;

        UIManager.Instance.ShowView<UIPlotPopupSayView>(ViewID.UIPlotPopupSay, data);

        //容错
        view = UIManager.Instance.GetView(ViewID.UIPlotPopupSay) as UIPlotPopupSayView;
        // The view is looked up again after ShowView, and the click action is attached only when
        // the view exists.
        if (view)
        {
            view.SetClickAction(clickAction);
        }
    }

    public void Hide()
    {
        if (CSharpFunctionToLua.Check("UIPlotPopupSayLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPlotPopupSayLogic", "Hide", new object[0]);
            return;
        }

        // Nothing happens when the view is not showing, so a second Hide does nothing. After
        // closing, the guidance view is shown through ShowAsMask.
        if (UIManager.Instance.IsOnShowing(ViewID.UIPlotPopupSay))
        {
            UIManager.Instance.CloseView(ViewID.UIPlotPopupSay);
            view = null;
            GuideView.GuidanceView.ShowAsMask();
        }
    }
}
