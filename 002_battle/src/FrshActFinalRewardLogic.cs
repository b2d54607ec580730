/*
 * Drives the final reward popup of the newbie activity. Each public entry first asks
 * CSharpFunctionToLua whether a Lua function is registered under this class and method name; if
 * one is, it calls that and returns, skipping the C# body. Otherwise Show opens the view, and
 * InitView fills it from a fresh FrshActDataMgr.frshActFinalReward snapshot and hooks up the close
 * button. CloseBtnClick replaces cancelTimer with the result of DoOnceNull and closes the view.
 */
using GameFramework;
using NSGameData;
using System;
using UIEventSystem;
using UnityEngine;

public class FrshActFinalRewardLogic
{
    #region 数据
    FrshActFinalRewardView view;
    //剩余时间
    GameObject tips;
    GameObject tipsPrefab;
    TimeSpan tick;
    FrshActDataMgr.FrshActFinalReward reward;
    Action cancelTimer;
    int remainTick;
    #endregion
    #region API
    static FrshActFinalRewardLogic logic = new FrshActFinalRewardLogic();
    public static FrshActFinalRewardLogic GetInstance()
    {
        return SingletonPool.Get<FrshActFinalRewardLogic>();
    }
    public void Show()
    {
        if (CSharpFunctionToLua.Check("FrshActFinalRewardLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("FrshActFinalRewardLogic", "Show", new object[0]);
            return;
        }
        logic.view = FrshActFinalRewardView.ShowView();
    }
    /// <summary>
    /// Keeps this.view in step with the view UIManager has open under ViewID.FrshActFinalReward,
    /// and sets it to null when none is open.
    /// </summary>
    public FrshActFinalRewardView FinalView
    {
        get
        {
            var view = UIManager.Instance.GetView(ViewID.FrshActFinalReward);
            if (view != null)
            {
                if (view != this.view)
                {
                    this.view = (FrshActFinalRewardView)view; 
                }
            }
            else
            {
                this.view = (FrshActFinalRewardView)view;
            }
            return this.view;
        }
        set { this.view = value; }
    }

    public void InitView()
    {
        if (CSharpFunctionToLua.Check("FrshActFinalRewardLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("FrshActFinalRewardLogic", "InitView", new object[0]);
            return;
        }
        // The view must be resolved first. A single reward snapshot is computed and shared by both
        // binds, so the list and the tips show the same numbers.
        this.view = FinalView;
        this.reward = FrshActDataMgr.frshActFinalReward;
        this.view.BindAllRewardList(this.reward);
        this.view.BindTips(this.reward);

        this.view.CloseBtnClick(this.CloseBtnClick);
    }
    #endregion

    #region 业务
    public void CloseBtnClick()
    {
        if (CSharpFunctionToLua.Check("FrshActFinalRewardLogic", "CloseBtnClick"))
        {
            CSharpFunctionToLua.CallLuaFunction("FrshActFinalRewardLogic", "CloseBtnClick", new object[0]);
            return;
        }
        cancelTimer = cancelTimer.DoOnceNull();
        UIManager.Instance.CloseView(ViewID.FrshActFinalReward, null);
    }
    #endregion  
}
