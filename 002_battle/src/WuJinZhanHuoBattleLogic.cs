/*
 * A static controller for the endless-battle result screen. show opens the view, then InitWinView
 * or InitLoseView fills it; both go through InitView, which uses the static view field, so show
 * must run first. Each public step first asks CSharpFunctionToLua.Check whether a Lua function of
 * the same name exists, and if so calls it and skips the C# body. InitView copies
 * BattleResultLogicMgr.clearingData and its level config into static fields that the win path
 * reads afterwards. A continue callback set with SetCustomContinueCallback replaces the default
 * for one view only and is then cleared.
 */
using UnityEngine;
using System;
using GameFramework;

public class WuJinZhanHuoBattleLogic
{
    public static Action m_CustomContinueCallback;
    private static BattleClearingData m_BattleClearingData;
    private static CopyCfg m_CurrentCopyCfg;
    public static int showType;//1:激进胜利结算2:保守提前退出3:战斗超时
    public static int unendingWar;//无尽战火
    
    private static WuJinZhanHuoBattleResultView view;

    //胜利界面
    public static void ShowWinView(int _showType)
    {
        // showType is stored before the view is filled because SetWarfareBaseView reads it from
        // this class.
        showType = _showType;
        show();
        InitWinView();
    }

    //失败界面
    public static void ShowLoseView(int remainTime = 1)
    {
        show();
        if (!InitLoseView(remainTime))
        {
            return;
        }
    }

    //显示界面
    public static void show()
    {
        if (CSharpFunctionToLua.Check("WuJinZhanHuoBattleLogic", "show"))
        {
            CSharpFunctionToLua.CallLuaFunction("WuJinZhanHuoBattleLogic", "show");
            return;
        }

        view = WuJinZhanHuoBattleResultView.Show();
    }

    //关闭界面
    public static void CloseShow()
    {
        // The second test uses Unity's overloaded bool conversion, which is false for a destroyed
        // object. Clearing both update lists stops OnUpdate from running queued callbacks before
        // the view goes away.
        if (null != view && view)
        {
            view.m_UpdateTime.Clear();
            view.m_UpdateCallback.Clear();
            UIManager.Instance.DestroyView(view.ID, null);
        }
    }

    public static void SetCustomContinueCallback(Action callback)
    {
        // A null callback is ignored, so this method cannot clear a callback that is already
        // pending.
        if (callback == null)
            return;
        m_CustomContinueCallback = callback;
    }

    //团队传入win界面加载到的信息
    public static bool InitWinView()
    {
        if (CSharpFunctionToLua.Check("WuJinZhanHuoBattleLogic", "InitWinView"))
        {
            bool ret = (bool)CSharpFunctionToLua.ConvertReturnValue(CSharpFunctionToLua.CallLuaFunction("WuJinZhanHuoBattleLogic", "InitWinView"), "bool");
            return ret;
        }
        if (!InitView())
            return false;
        // levelType 6 gets the layout from SetWarfareBaseView, with the hurt-value button hidden;
        // any other type gets the default layout.
        if (m_CurrentCopyCfg.levelType == 6)
        {
            view.SetWarfareBaseView();
        }
        else
        {
            view.SetDefaultBaseView();
        }
        view.UpdateWinView(m_CurrentCopyCfg, m_BattleClearingData);
        return true;
    }

    //普通传入lose界面加载到的信息
    public static bool InitLoseView(int remainTime)
    {
        if (CSharpFunctionToLua.Check("WuJinZhanHuoBattleLogic", "InitLoseView"))
        {
            bool ret = (bool)CSharpFunctionToLua.ConvertReturnValue(CSharpFunctionToLua.CallLuaFunction("WuJinZhanHuoBattleLogic", "InitLoseView"), "bool");
            return ret;
        }
        if (!InitView())
            return false;
        view.SetLeaveForHeroCallback(BattleResultCommonLogic.LeaveForTwoCallback);
        view.SetLeaveForMagicCallback(BattleResultCommonLogic.LeaveForFourCallback);
        view.SetLeaveForRecruitCallback(BattleResultCommonLogic.LeaveForOneCallback);
        view.SetLeaveForUpgradeStarCallback(BattleResultCommonLogic.LeaveForThreeCallback);
        // A remainTime of 0 shows the timeout sprite; any other value, including the default 1,
        // shows the defeat sprite.
        view.SetLostBaseInfo(remainTime != 0 ? "ZT_ZhanDouShiBai" : "ZT_ZhanDouChaoShi");
		view.UpdateLoseView();
        return true;
    }

    //团队界面
    private static bool InitView()
    {
        if (CSharpFunctionToLua.Check("WuJinZhanHuoBattleLogic", "InitView"))
        {
            bool ret = (bool)CSharpFunctionToLua.ConvertReturnValue(CSharpFunctionToLua.CallLuaFunction("WuJinZhanHuoBattleLogic", "InitView"), "bool");
            return ret;
        }
        // Uses view without a null check, so show must have created the view before this runs.
        m_BattleClearingData = BattleResultLogicMgr.clearingData;
        m_CurrentCopyCfg = CopyCfgHelper.Instance.GetCopyCfg(m_BattleClearingData.levelId);
        view.SetReplayCallback(DefaultReplayCallback);
        view.SetHurtValueCallback(DefaultHurtValueCallback);
        if (m_CustomContinueCallback != null)
        {
            view.SetContinueCallback(m_CustomContinueCallback);
            // The custom callback is consumed here, so the next result screen falls back to
            // DefaultContinueCallback unless a new one is set.
            m_CustomContinueCallback = null;
        }
        else
        {
            view.SetContinueCallback(DefaultContinueCallback);
        }
        
        // IsLoop is only queried for levelType 0; other level types always count as not looping.
        bool isLoop = m_CurrentCopyCfg.levelType == 0 ? CopyDataMgr.Instance.IsLoop(m_CurrentCopyCfg) : false;
        bool starActive, tipActive;
        SetStarsState(out starActive, out tipActive);
        view.SetBaseInfo(SpriteUtil.GetPlayer(), isLoop, starActive, tipActive);

        return true;
    }

    /// <summary>
    /// Stars start off and the tip starts on, and the first matching branch wins. For example,
    /// levelType 6 with subtype 2 turns stars on, because the subtype check comes before the
    /// levelType 6 branch.
    /// </summary>
    private static void SetStarsState(out bool starActive, out bool tipActive)
    {
        starActive = false;
        tipActive = true;

        var levelType = m_CurrentCopyCfg.levelType;
        
        if (levelType == 0 && CopyDataMgr.Instance.IsLoop(m_CurrentCopyCfg))
        {
            starActive = true; tipActive = false;
        }
        else if (levelType == 3 || levelType == 4)
        {
            starActive = true; tipActive = false;
        }
        else if (m_CurrentCopyCfg.subtype == 3
                 || m_CurrentCopyCfg.subtype == 2)
        {
            starActive = true; tipActive = false;
        }
        else if (levelType == 6)
        {
            starActive = false; tipActive = false;
        }
    }

    public static string GetCurrentLevelId()
    {
        // Before InitView has stored the clearing data, this reads it straight from the manager.
        if (m_BattleClearingData != null)
        {
            return m_BattleClearingData.levelId.ToString();
        }
        return BattleResultLogicMgr.clearingData.levelId.ToString();
    }

    public static void DefaultReplayCallback()
	{
	    if (CSharpFunctionToLua.Check("WuJinZhanHuoBattleLogic", "DefaultReplayCallback"))
	    {
	        CSharpFunctionToLua.CallLuaFunction("WuJinZhanHuoBattleLogic", "DefaultReplayCallback");
	        return;
	    }
		MainCityOpenWindow.BackMainSceen(null);
	}

	//查看伤害列表
	public static void DefaultHurtValueCallback()
	{
	    if (CSharpFunctionToLua.Check("WuJinZhanHuoBattleLogic", "DefaultHurtValueCallback"))
	    {
	        CSharpFunctionToLua.CallLuaFunction("WuJinZhanHuoBattleLogic", "DefaultHurtValueCallback");
	        return;
	    }
		HurtInfoLogic.ShowView();
	}

	//继续
	public static void DefaultContinueCallback()
	{
	    if (CSharpFunctionToLua.Check("WuJinZhanHuoBattleLogic", "DefaultContinueCallback"))
	    {
	        CSharpFunctionToLua.CallLuaFunction("WuJinZhanHuoBattleLogic", "DefaultContinueCallback");
	        return;
	    }
		MainCityOpenWindow.BackMainSceen(null);
	}
}
