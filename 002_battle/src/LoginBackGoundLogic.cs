/*
 * Shows the login background view, created with argument 2, and destroys it on close, unless a Lua
 * override takes either call.
 */
using UnityEngine;
using GameFramework;

/// <summary>
///  登录背景 WIN
/// </summary>
public class LoginBackGoundLogic{
    private static UILoginBackGoundView view;
    public static void show()
    {
        if (CSharpFunctionToLua.Check("LoginBackGoundLogic", "show")) { CSharpFunctionToLua.CallLuaFunction("LoginBackGoundLogic", "show", new object[] { }); return; }
        view = UILoginBackGoundView.Show(2);
        view.ShowInfo();
    }

    /// <summary>
    /// 关闭 连载背景界面
    /// </summary>
    public static void CloseShow()
    {
        if (CSharpFunctionToLua.Check("LoginBackGoundLogic", "CloseShow")) { CSharpFunctionToLua.CallLuaFunction("LoginBackGoundLogic", "CloseShow", new object[] { }); return; }
        if (view)
        {
            // The view is destroyed rather than closed, unlike the other login screens.
            UIManager.Instance.DestroyView(view.ID);
        }
    }
}
