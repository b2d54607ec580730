/*
 * Shows the win or lose screen for copy battles through one shared instance. Each public entry
 * first checks for a Lua override registered under this class and method name, and if one exists
 * it runs that instead of the C# path. InitView opens the result view, reads the clearing data
 * from BattleResultLogicMgr, looks up the level config, wires the button callbacks and works out
 * replay and star visibility. The win path and the lose path then fill their own panels. A custom
 * continue callback set beforehand is used by the next setup only.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using GameFramework;
using System;
using UIEventSystem;

public class CopyBattleResultLogic
{
    /// <summary>
    /// Used by the next InitView and then reset to null, so it applies to a single result screen.
    /// </summary>
    public Action m_CustomContinueCallback;

    private CopyBattleResultView m_CopyBattleResultView;
    private BattleClearingData m_BattleClearingData;
    private CopyCfg m_CurrentCopyCfg;

    /// <summary>
    /// The only instance behind the static entry points; its fields keep their values from one
    /// battle to the next.
    /// </summary>
    private static CopyBattleResultLogic m_CopyBattleResultLogic = new CopyBattleResultLogic();
    /// <summary>
    /// Holds the Time.time of the last full InitView, shared by all calls, and is used to skip
    /// repeated setups.
    /// </summary>
    private static float timeCache = 0;

    public static void ShowWinView()
    {
		
		if(CSharpFunctionToLua.Check("CopyBattleResultLogic", "ShowWinView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyBattleResultLogic", "ShowWinView");
		}
		else
        {
            if (!m_CopyBattleResultLogic.InitWinView())
                return;
		}
       
    }

    public static void ShowLoseView(int remainTime = 1)
    {
		
		if(CSharpFunctionToLua.Check("CopyBattleResultLogic", "ShowLoseView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyBattleResultLogic", "ShowLoseView", remainTime);
		}
		else
        {
            if (!m_CopyBattleResultLogic.InitLoseView(remainTime))
                return;
		}
       
    }

    public static void SetCustomContinueCallback(Action callback)
    {
        // A null callback is ignored, so any callback set earlier stays in place.
        if (callback == null)
            return;

        m_CopyBattleResultLogic.m_CustomContinueCallback = callback;
    }


    public bool InitWinView()
    {
		
		if(CSharpFunctionToLua.Check("CopyBattleResultLogic", "InitWinView"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("CopyBattleResultLogic", "InitWinView");
			// The Lua result is converted to bool so callers see the same contract as the C# path.
			return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
		}
        if (!InitView())
            return false;

        // Must run before UpdateWinView, because it sets the hurt-button flag that UpdateWinView
        // copies into the effect controller.
        m_CopyBattleResultView.SetDefaultBaseView();
        m_CopyBattleResultView.UpdateWinView(m_CurrentCopyCfg, m_BattleClearingData);

        // Runs after InitView because it reads m_CurrentCopyCfg, which InitView loads.
        SetOpenLevelEffectData();

        return true;
    }

    public bool InitLoseView(int remainTime)
    {
		
		if(CSharpFunctionToLua.Check("CopyBattleResultLogic", "InitLoseView"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("CopyBattleResultLogic", "InitLoseView", remainTime);
			return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
		}
        if (!InitView())
            return false;

        // Each setter shows its button only for a non-null callback. The pairs are hero→Two,
        // magic→Four, recruit→One and upgrade star→Three.
        m_CopyBattleResultView.SetLeaveForHeroCallback(BattleResultCommonLogic.LeaveForTwoCallback);
        m_CopyBattleResultView.SetLeaveForMagicCallback(BattleResultCommonLogic.LeaveForFourCallback);
        m_CopyBattleResultView.SetLeaveForRecruitCallback(BattleResultCommonLogic.LeaveForOneCallback);
        m_CopyBattleResultView.SetLeaveForUpgradeStarCallback(BattleResultCommonLogic.LeaveForThreeCallback);
        m_CopyBattleResultView.SetLostBaseInfo("ZT_ZhanDouShiBai");
        m_CopyBattleResultView.UpdateLoseView();

        return true;
    }

    private void SetOpenLevelEffectData()
    {
        // Records the level for the stage bubble only when it is the farthest copy reached. Level
        // types other than Normal and Boss record nothing.
        if (!MainCopyLogic.IsFarthestCopyId(m_CurrentCopyCfg.levelID))
            return;

        if (m_CurrentCopyCfg.levelType == (int)CopyDataMgr.MainCopyType.Normal)
        {
            StageBubbleDataMgr.Instance.SetNormalCopyId(m_CurrentCopyCfg.levelID);
        }
        else if (m_CurrentCopyCfg.levelType == (int)CopyDataMgr.MainCopyType.Boss)
        {
            StageBubbleDataMgr.Instance.SetEliteCopyId(m_CurrentCopyCfg.levelID);
        }
    }


    private bool InitView()
    {
        // Calls less than one second apart skip setup but still return true. For example, calls at
        // Time.time 10.0 and 10.6: the second keeps the view and data from the first call, and the
        // caller goes on to update that view.
        if (Time.time - timeCache < 1f)
        {
            return true;
        }

        // Set only when setup proceeds, so the one-second window counts from the last full setup.
        timeCache = Time.time;

        m_CopyBattleResultView = CopyBattleResultView.Show();
        m_BattleClearingData = BattleResultLogicMgr.clearingData;
        // Needs BattleResultLogicMgr.clearingData filled before a result screen is shown; the
        // level config is looked up by its levelId.
        m_CurrentCopyCfg = CopyCfgHelper.Instance.GetCopyCfg(m_BattleClearingData.levelId);

        m_CopyBattleResultView.SetReplayCallback(DefaultReplayCallback);
        m_CopyBattleResultView.SetHurtValueCallback(DefaultHurtValueCallback);
        // A custom callback replaces the default once, and clearing it makes the next screen fall
        // back to DefaultContinueCallback.
        if (m_CustomContinueCallback != null)
        {
            m_CopyBattleResultView.SetContinueCallback(m_CustomContinueCallback);
            m_CustomContinueCallback = null;
        } else {
            m_CopyBattleResultView.SetContinueCallback(DefaultContinueCallback);
        }

        // Replay shows for a looping Normal level whose RETRY_BATTLE feature is open, or for a
        // Boss level with at least one battle left. A Boss level with a count of 0 gets no replay.
        bool replayActive = (m_CurrentCopyCfg.levelType == (int)CopyDataMgr.MainCopyType.Normal && CopyDataMgr.Instance.IsLoop(m_CurrentCopyCfg)
            && OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.RETRY_BATTLE,false))
            || (m_CurrentCopyCfg.levelType == (int)CopyDataMgr.MainCopyType.Boss 
            && (CopyDataMgr.Instance.GetCanBattleCount(m_CurrentCopyCfg.levelID)) > 0);

		bool starActive;
		bool tipActive;
		SetStarsState(out starActive, out tipActive);
        m_CopyBattleResultView.SetBaseInfo(replayActive, starActive, tipActive);

        UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.BattleResultView);

        return true;
    }

    /// <summary>
    /// Defaults to stars hidden and tip shown, and the first matching branch wins. Because subtype
    /// 2 or 3 is tested after the Active and Scene types, an Active level with subtype 3 still
    /// hides its stars. Nightmare is reached only when the subtype is neither 2 nor 3.
    /// </summary>
    private void SetStarsState(out bool starActive, out bool tipActive)
    {
        starActive = false;
        tipActive = true;
        int levelType = m_CurrentCopyCfg.levelType;
        if (levelType == (int)CopyDataMgr.MainCopyType.Normal && CopyDataMgr.Instance.IsLoop(m_CurrentCopyCfg))
        {
            starActive = true;
            tipActive = false;
        }
        else if (levelType == (int)CopyDataMgr.MainCopyType.MagicPrealty
            || levelType == (int)CopyDataMgr.MainCopyType.HeroPrealty)
        {
            starActive = true;
            tipActive = false;
        }
        else if (levelType == (int)CopyDataMgr.MainCopyType.ActiveCopyType
            || levelType == (int)CopyDataMgr.MainCopyType.SceneCopyType)
        {
            starActive = false;
            tipActive = false;
        }
        else if (m_CurrentCopyCfg.subtype == 3 || m_CurrentCopyCfg.subtype == 2)
        {
            starActive = true;
            tipActive = false;
        }
        else if (levelType == (int)CopyDataMgr.MainCopyType.NightmareCopyType)
        {
            starActive = false;
            tipActive = false;
        }
    }

    public string GetCurrentLevelId()
    {
        // Falls back to the global clearing data when no InitView has run yet on this instance.
        if (m_BattleClearingData != null)
        {
            return m_BattleClearingData.levelId.ToString();
        }
        else
        {
            return BattleResultLogicMgr.clearingData.levelId.ToString();
        }
    }




    //按钮回调
    //播放动作的回调
    public void DefaultReplayCallback()
    {
		if(CSharpFunctionToLua.Check("CopyBattleResultLogic", "DefaultReplayCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyBattleResultLogic", "DefaultReplayCallback");
            return;
        }

        // Runs after the return to the main scene and reopens the level history view.
        Action eor = () =>  {
            CopyLevelDetailsLogic.ShowHistoryView();
        };
        MainCityOpenWindow.BackMainSceen(eor);
    }

    //伤害统计回调
    public void DefaultHurtValueCallback()
    {
		
		if(CSharpFunctionToLua.Check("CopyBattleResultLogic", "DefaultHurtValueCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyBattleResultLogic", "DefaultHurtValueCallback");
			return;
		}
        HurtInfoLogic.ShowView();
    }

    //返回冒险界面回调方法，若继续逻辑需要使用request或response，请将返回回调方法分开写
    public void DefaultContinueCallback()
    {
		
		if(CSharpFunctionToLua.Check("CopyBattleResultLogic", "DefaultContinueCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyBattleResultLogic", "DefaultContinueCallback");
			return;
		}
        // Returns to the main scene with no follow-up action.
        MainCityOpenWindow.BackMainSceen(null);
    }
}
