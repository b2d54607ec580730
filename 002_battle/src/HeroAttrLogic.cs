/*
 * Opens the hero attribute window and pushes data into it. Show and FireData each hand off to a
 * Lua version when CSharpFunctionToLua reports one, and otherwise take the C# path. On that path
 * Show opens the view, and InitView wires closing, registers the view's UpdateView, sets the
 * current role, then fires an update.
 */
using UnityEngine;
public class HeroAttrLogic
{
    private HeroAttrViewData viewData = new HeroAttrViewData();

    public HeroAttrViewData ViewData
    {
        get { return viewData; }
    }

    public static HeroAttrLogic Instance
    {
        get { return SingletonPool.Get<HeroAttrLogic>(); }
    }

    public void Show()
    {
        if (CSharpFunctionToLua.Check("HeroAttrLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("HeroAttrLogic", "Show");
            return;
        }
        HeroAttrView.ShowView(InitView);
    }

    private void InitView(HeroAttrView view)
    {
        view.BtnCloseClick(() =>
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });
        // Register must come before FireData, because Fire uses the monitor that Register creates.
        viewData.Register(view.UpdateView);
        viewData.CurRole = RoleLogic.GetCurRoleData();
        FireData();
    }

    public void FireData()
    {
        if (CSharpFunctionToLua.Check("HeroAttrLogic", "FireData"))
        {
            CSharpFunctionToLua.CallLuaFunction("HeroAttrLogic", "FireData");
            return;
        }
        viewData.Fire();
    }
}
