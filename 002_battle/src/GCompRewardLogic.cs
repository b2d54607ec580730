/*
 * Opens the reward view and keeps its selected reward type in one shared GCompRewardViewData,
 * reached through a pooled singleton. ShowView either hands the call to a Lua override or stores
 * the type and opens the view with InitView. InitView wires the view to that data and fires it,
 * and later toggle changes update the type and fire again.
 */
using UnityEngine;
using GameFramework;

public class GCompRewardLogic
{
    #region  奖励界面数据

    /// <summary>
    /// 奖励界面数据
    /// </summary>
    GCompRewardViewData viewData = new GCompRewardViewData();

    #endregion

    public static GCompRewardLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompRewardLogic>();
        }
    }

    public void ShowView(GCompRewardType rewardType)
    {
        if(CSharpFunctionToLua.Check("GCompRewardLogic","ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompRewardLogic","ShowView",rewardType);
            return;
        }
        viewData.RewardType = rewardType;
        GCompRewardView.ShowView(InitView);
    }

    /// <summary>
    /// Only a toggle turning on changes the type; the call with status false is ignored.
    /// </summary>
    private void OnToggleChange(GCompRewardType rewardType, bool status)
    {
        if (status)
        {
            viewData.RewardType = rewardType;
            viewData.Fire();
        }
    }

    void InitView(View view)
    {
        if (view == null)
        {
            return;
        }

        var rewardView = view as GCompRewardView;
        rewardView.BtnCloseClick();

        rewardView.SetViewData(() => { return viewData; });
        rewardView.SetToggleChangeAction(OnToggleChange);

        viewData.Register(rewardView.UpdateView);
        viewData.Fire();
    }
}
