/*
 * Opens the charge-rank reward view, preferring a Lua implementation when one is registered.
 */
using UnityEngine;
using activityChargeRank;
//财神榜	排行榜奖励展示逻辑处理
public class RechargerankRewardLogic
{
	public static RechargerankRewardLogic Instance
	{
		get
		{
			return SingletonPool.Get<RechargerankRewardLogic>();
		}
	}
	public void ShowView()
	{
		// When the Lua side reports a ShowView, that runs instead of the C# view.
		if(CSharpFunctionToLua.Check("RechargerankRewardLogic", "ShowView"))
		{
			CSharpFunctionToLua.CallLuaFunction("RechargerankRewardLogic", "ShowView", new object[0]);
			return;
		}
		RechargerankRewardView.ShowView();
	}
}
