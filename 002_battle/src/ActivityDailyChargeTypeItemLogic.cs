/*
 * Handles claiming daily recharge rewards. Each public method first asks CSharpFunctionToLua
 * whether a Lua version exists under this class name and the method name; if so it passes the
 * arguments on and returns without running the C# body. Otherwise OnClickGetBtn sends a TAKE_GIFT
 * request, the send callback shows the rewards through ShowReward, and the reward view's callback
 * refreshes the activity screen through ActivityMainLogic.
 */
using System.Collections.Generic;
using UnityEngine;
using activityDailyRecharge;
using CONFIG_RewardInfoCfg;

/// <summary>
/// 每日充值活动处理类
/// </summary>
public class ActivityDailyChargeTypeItemLogic
{
    /// <summary>
    /// Class key used with each method name for the Lua lookup.
    /// </summary>
    const string currClassName = "ActivityDailyChargeTypeItemLogic";

    public static ActivityDailyChargeTypeItemLogic Instance
    {
        get
        {
            return SingletonPool.Get<ActivityDailyChargeTypeItemLogic>();
        }
    }

    public void OnClickGetBtn(string activityID, string subID)
    {
        if (CSharpFunctionToLua.Check(currClassName, "OnClickGetBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction(currClassName, "OnClickGetBtn", activityID, subID);
            return;
        }
        
        ActivityDailyChargeTypeSubItemCfg subCfg = ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>.instance.GetCfg(subID);
        // A subID with no config row sends nothing.
        if (subCfg != null)
        {
            ActivityCommonReqMsg activityCommonReq = new ActivityCommonReqMsg();
            activityCommonReq.reqType = RequestType.TAKE_GIFT;
            activityCommonReq.activityId = activityID;
            activityCommonReq.subItemId = subID;

            // ShowReward runs in the callback passed to Send, not right after it.
            NetMsg_ActivityDailyChargeType.Send(activityCommonReq, () =>
            {
                ShowReward(subID);
            });
        }
    }

    public void ShowReward(string cfgId)
    {
        if (CSharpFunctionToLua.Check(currClassName, "ShowReward"))
        {
            CSharpFunctionToLua.CallLuaFunction(currClassName, "ShowReward", cfgId);
            return;
        }
        
        List<TagItemInfo> rewards = ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>.instance.GetCfgReward(cfgId);
        // Logs an error and stops; no reward view appears and the screen is not refreshed.
        if (null == rewards)
        {
            GameDebug.LogError("获取奖励数据为空。。。");
            return;
        }

        // The refresh is the reward view's callback, so the activity screen updates through it
        // rather than here.
        ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.Common, rewards, true, string.Empty, () =>
        {
            GetRewardRefreshView();
        });
    }

    public void GetRewardRefreshView()
    {
        if (CSharpFunctionToLua.Check(currClassName, "GetRewardRefreshView"))
        {
            CSharpFunctionToLua.CallLuaFunction(currClassName, "GetRewardRefreshView");
            return;
        }
        
        ActivityMainLogic.Instance.UpdateView();
    }
}
