/*
 * Holds a lazily created singleton that opens the ranking view and remembers which rank type is
 * selected. Show checks the open level and opens the view with a recover callback; Show and that
 * callback each register ClickAction and go to the current selection. ClickAction moves the
 * current type into lastSelect before storing the new one, and UpdateList passes lastSelect to the
 * view with each response. Several members first ask CSharpFunctionToLua whether a Lua version
 * exists. If one does, they run it and return its result in place of the C# body.
 */
using System.Linq;
using GameFramework;
using UnityEngine;

public class UIRankingLogic
{
    /// <summary>
    /// Created on first access to instance and kept from then on.
    /// </summary>
    static UIRankingLogic m_Instance;
    UIRankingView view;
    eRankingType curSelectRankType = eRankingType.AREN;
    eRankingType lastSelect = eRankingType.AREN;
    public static UIRankingLogic instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIRankingLogic();
            }
            return m_Instance;
        }
    }
    public bool Show()
    {
        if (CSharpFunctionToLua.Check("UIRankingLogic", "Show")) { object ret = CSharpFunctionToLua.CallLuaFunction("UIRankingLogic", "Show", new object[] { }); bool retv = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool"); return retv; };
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.RANKING, true))
        {
            return false;
        }
        view = UIRankingView.Show(recoverEvent);
        view.InitClickAction(ClickAction);
        view.GotoRanking(curSelectRankType);
        return true;
    }
    void recoverEvent(View revocerView)
    {
        // The recovered view replaces the stored one and gets the same click handler and selection
        // as in Show.
        view = revocerView as UIRankingView;
        view.InitClickAction(ClickAction);
        view.GotoRanking(curSelectRankType);
    }
    void ClickAction(eRankingType rankType)
    {
        lastSelect = curSelectRankType;
        curSelectRankType = rankType;
    }
    public void UpdateList(RankService.MsgRankResponse rankResponse)
    {
        if (CSharpFunctionToLua.Check("UIRankingLogic", "UpdateList")) { CSharpFunctionToLua.CallLuaFunction("UIRankingLogic", "UpdateList", new object[] { rankResponse }); return; };
        // Responses that arrive while the view is not showing are dropped.
        if (IsShow)
        {
            view.UpdateList(rankResponse, lastSelect);
        }
    }
    public void GotoRanking(eRankingType rankType)
    {
        if (CSharpFunctionToLua.Check("UIRankingLogic", "GotoRanking")) { CSharpFunctionToLua.CallLuaFunction("UIRankingLogic", "GotoRanking", new object[] { rankType }); return; };
        // Types missing from the ranking config show a message box instead of opening the view.
        if (ICfgHelper<RankingCfgHelper, RankingCfg>.instance.Contains(rankType))
        {
            if (Show())
            {
                // Show has already gone to curSelectRankType, so this second call switches to the
                // requested type.
                view.GotoRanking(rankType);
            }
        }
        else
        {
            UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("765").Text, "!@#$%^&*()", eMsgBoxType.MB_OK);
        }
    }
    public void GotoRanking(int type)
    {
        eRankingType rankType = (eRankingType)type;
        GotoRanking(rankType);
    }
    public bool IsShow
    {
        get
        {
            if (CSharpFunctionToLua.Check("UIRankingLogic", "IsShow")) { object ret = CSharpFunctionToLua.CallLuaFunction("UIRankingLogic", "IsShow", new object[] { }); bool retv = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool"); return retv; };
            return null != view && view.IsOnShowing;
        }
    }
    public bool IsActiveMyInfo
    {
        get
        {
            if (CSharpFunctionToLua.Check("UIRankingLogic", "IsActiveMyInfo")) { object ret = CSharpFunctionToLua.CallLuaFunction("UIRankingLogic", "IsActiveMyInfo", new object[] { }); bool retv = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool"); return retv; };
            return null != view && view.IsActiveMyInfo;
        }
    }
}
