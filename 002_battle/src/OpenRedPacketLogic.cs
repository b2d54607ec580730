/*
 * Opens the red-packet popup for a list of rewards. Show stores the rewards in a view-data object
 * and then opens OpenRedPacketView. When the view is initialized, it registers the view's
 * UpdateView on that data and fires it once. Both Show and SetRewardInfo defer to Lua when a Lua
 * override is registered.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenRedPacketLogic
{
    OpenRedPacketViewData viewData = new OpenRedPacketViewData();
    #region 对外接口
    public static OpenRedPacketLogic Instance
    {
        get { return SingletonPool.Get<OpenRedPacketLogic>(); }
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    public void Show(List<ActivityCfgGoods> rewards = null)
    {
        if(CSharpFunctionToLua.Check("OpenRedPacketLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("OpenRedPacketLogic", "Show", rewards);
            return;
        }
        // A null argument keeps the previously stored rewards, so Show() with no argument replays
        // the last list.
        if (rewards != null)
        {
            SetRewardInfo(rewards);
        }
        OpenRedPacketView.ShowView(InitView);
    }

    /// <summary>
    /// 设置视图的数据来源
    /// </summary>
    void InitView(OpenRedPacketView view)
    {
        // Register replaces any earlier callback, so only the most recently initialized view
        // receives updates.
        viewData.Register(view.UpdateView);
        viewData.Fire();
    }

    public void FireData()
    {
        viewData.Fire();
    }
    #endregion


    /// <summary>
    /// 设置奖励信息
    /// </summary>
    /// <param name="rewards"></param>
    public void SetRewardInfo(List<ActivityCfgGoods> rewards)
    {
        if (CSharpFunctionToLua.Check("OpenRedPacketLogic", "SetRewardInfo"))
        {
            CSharpFunctionToLua.CallLuaFunction("OpenRedPacketLogic", "SetRewardInfo", rewards);
            return;
        }
       viewData.Rewards = rewards;
    }
}
