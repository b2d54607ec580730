/*
 * Controller singleton for the mail list view. Each public entry point defers to a Lua override
 * when one exists. Show only requests the mail list from the server. The view itself is opened or
 * refreshed by UpdateEmailList, which EmailDataMgr calls after each sort.
 */
using UnityEngine;

public class UIEmailLogic 
{
    private static UIEmailLogic m_Instance;
    private UIEmailView view;
    /// <summary>
    /// 获取实例对象
    /// </summary>
    public static UIEmailLogic instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new UIEmailLogic();
            return m_Instance;
        }
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void Show()
    {
        if (CSharpFunctionToLua.Check("UIEmailLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIEmailLogic", "Show");
            return;
        }
        // If the mail system is not yet open for the player, nothing is requested.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.EMAIL))
        {
            return;
        }
        if (!IsShow)
        {
            NetMsg_Email.SendEmailMsg(EmailProtos.EmailRequestType.Email_List, string.Empty);
        }

    }

    /// <summary>
    /// 刷新邮件信息（打开邮件系统）
    /// </summary>
    public void UpdateEmailList()
    {
        if (CSharpFunctionToLua.Check("UIEmailLogic", "UpdateEmailList"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIEmailLogic", "UpdateEmailList");
            return;
        }
        if (!IsShow)
            view = UIEmailView.Show(recoverEvent);
        view.UpdateEmailList();
    }

    private void recoverEvent(GameFramework.View baseView)
    {
        view = baseView as UIEmailView;
        view.UpdateEmailList();
    }

    /// <summary>
    /// 是否显示中
    /// </summary>
    public bool IsShow
    {
        get
        {
            // The Lua check looks up "UIEmailLogic".
            if (CSharpFunctionToLua.Check("UIEmailLogic", "GetIsShow"))
            {
                object retobj = CSharpFunctionToLua.CallLuaFunction("UIEmailLogic", "GetIsShow");
                return (bool)CSharpFunctionToLua.ConvertReturnValue(retobj, "bool");
            }
            // Unity's boolean test also treats a destroyed view as not showing.
            return view && view.IsOnShowing;
        }
    }
}
