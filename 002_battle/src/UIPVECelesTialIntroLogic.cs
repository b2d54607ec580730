/*
 * A static front for the celestial level intro popup. It keeps the one view it opened and forwards
 * show, close, enter and refresh calls to it. Each call first lets a Lua script take over when the
 * bridge reports one.
 */
using UnityEngine;
using GameFramework;

public class UIPVECelesTialIntroLogic 
{
    private static UIPVECelesTialIntroView view ;

    /// <summary>
    /// 显示关卡信息
    /// </summary>
    /// <param name="data"></param>
    public static void show(CONFIG_pve.copyLevel cfg, CopyTrialService.TrialData data)
    {
        if (CSharpFunctionToLua.Check("UIPVECelesTialIntroLogic", "show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPVECelesTialIntroLogic", "show",cfg,data);
            return;
        }
        view= UIPVECelesTialIntroView.Show();
        view.ShowInfo(cfg, data);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public static void CloseShow()
    {
        if (CSharpFunctionToLua.Check("UIPVECelesTialIntroLogic", "CloseShow"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPVECelesTialIntroLogic", "CloseShow");
            return;
        }
        if (view)
        {
            UIManager.Instance.CloseView(view);
        }
        // The field is cleared even if the view was already gone, so a later RefreshData does
        // nothing.
        view = null;
    }

    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="source"></param>
    public static void OnButtonBackClose(UnityEngine.GameObject source)
    {
        CloseShow();
    }



    public static void OnBtnClickEnter()
    {
        if (CSharpFunctionToLua.Check("UIPVECelesTialIntroLogic", "OnBtnClickEnter"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPVECelesTialIntroLogic", "OnBtnClickEnter");
            return;
        }
        // Entry needs at least one remaining attempt; otherwise message 54 is shown and no lineup
        // screen opens.
        if (view.m_TrialData.copyCount <= 0)
        {
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("54"));

            return;
        }
        // The view's level id string is parsed into the int that TRIALEmbattleLogic.ShowView
        // takes.
        TRIALEmbattleLogic.ShowView(int.Parse(view.m_LevelID),view.m_TrialData);
    }

    public static void RefreshData(int copyCount)
    {
        if (CSharpFunctionToLua.Check("UIPVECelesTialIntroLogic", "RefreshData"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPVECelesTialIntroLogic", "RefreshData",copyCount);
            return;
        }
        // This can be reached from sweep results while the popup is closed, which is why it
        // returns on null.
        if (view == null)
        {
            return;
        }
        view.RefreshData(copyCount);
    }
}
