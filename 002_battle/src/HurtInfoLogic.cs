/*
 * Opens and closes the battle damage-summary window. Each public entry point first asks
 * CSharpFunctionToLua whether a Lua handler is registered under this class and method name. If one
 * is, the call and its arguments go to Lua and nothing else runs. Otherwise the one static
 * instance shows the view, hooks its close button to CloseCallback, and fills it. The fill data is
 * either the last battle's clearing data, using the PVE or PVP layout as BattleMgr.IsPVEMode
 * decides, or a list the caller passes in.
 */
using System.Collections.Generic;
using UnityEngine;

public class HurtInfoLogic
{
    private HurtInfoView m_HurtInfoView;

    private HurtInfoLogic() { }

    /// <summary>
    /// There is one shared instance. InitView replaces its view reference on every show, so
    /// CloseCallback closes whichever window was shown last.
    /// </summary>
    static HurtInfoLogic m_HurtInfoLogic = new HurtInfoLogic();

    public static void ShowView()
    {
        if (CSharpFunctionToLua.Check("HurtInfoLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("HurtInfoLogic", "ShowView");
            return;
        }
        // InitView has to run first, because the fill step goes through the view reference it
        // stores.
        m_HurtInfoLogic.InitView();
        m_HurtInfoLogic.ShowViewWithBattleInfo();

    }
    public static void ShowPVPViewWithHurtValues(List<HurtValue> hurtValues)
    {
        if (CSharpFunctionToLua.Check("HurtInfoLogic", "ShowPVPViewWithHurtValues"))
        {
            CSharpFunctionToLua.CallLuaFunction("HurtInfoLogic", "ShowPVPViewWithHurtValues", hurtValues);
            return;
        }
        m_HurtInfoLogic.InitView();
        m_HurtInfoLogic.m_HurtInfoView.UpdatePVPView(hurtValues);
    }

    void InitView()
    {
        m_HurtInfoView = HurtInfoView.Show();
        m_HurtInfoView.SetCloseCallback(CloseCallback);
    }
    void ShowViewWithBattleInfo()
    {
        var hurtValueList = BattleResultLogicMgr.clearingData.hurtValues;
        if (battle.BattleMgr.IsPVEMode)
            m_HurtInfoView.UpdatePVEView(hurtValueList);
        else
            m_HurtInfoView.UpdatePVPView(hurtValueList);
    }

    public void CloseCallback()
    {
        if (CSharpFunctionToLua.Check("HurtInfoLogic", "CloseCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("HurtInfoLogic", "CloseCallback");
            return;
        }
        GameFramework.UIManager.Instance.CloseView(m_HurtInfoView, null);
    }
}
