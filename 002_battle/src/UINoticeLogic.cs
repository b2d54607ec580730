/*
 * Static entry points for the notice popup and for checking charge activities. Each public method
 * that starts with a CSharpFunctionToLua check forwards to Lua when an override exists. Init
 * registers login and logout handlers. Login clears isFirstShow and subscribes to view-show events
 * so that showing MainView runs ShowAllActi asynchronously. Logout clears the flag and replaces
 * the subscription. isFirstShow guards ShowActiWhenFirstTimeIntoMainCity so the activity popup
 * appears once per login. The charge helpers look up fixed notice keys and either test them or
 * open them through UINotice.GoOtherView.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NoticeMsg;
using GameFramework;
using FRP;
using static Main;
using UIEventSystem;
using MultiTasks;

public class UINoticeLogic 
{
	/// <summary>
	/// Login is 0 and Activity is 1 here, while NoticeTypeToInt maps them to the config values 1
	/// and 2.
	/// </summary>
	public enum NoticeType{Login = 0, Activity};
	
	/// <summary>
	/// Holds both event registrations, combined with += into one delegate.
	/// </summary>
	private static Action cancel;
	/// <summary>
	/// The MainView show subscription created on login.
	/// </summary>
	private static Action cancelSubscribe;
	
	private static bool isFirstShow = false;

    public static int NoticeTypeToInt(NoticeType ty)
    {
        switch(ty)
        {
        case NoticeType.Login:
            return 1;
        case NoticeType.Activity:
            return 2;
        default:
            // Any value outside the enum maps to 0.
            return 0;
        }
    }

	public static void Init()
	{
		if (CSharpFunctionToLua.Check("UINoticeLogic", "Init")) {
			CSharpFunctionToLua.CallLuaFunction("UINoticeLogic", "Init", new object[0]);
			return;
		}
		var logoutEvent = GameMainEvent.OnLogout.ToString();
		cancel = UIEventMgr.Register(logoutEvent, (eventName, arg2) => {
			if(eventName.Equals(GameMainEvent.OnLogout.ToString()))
			{
				isFirstShow = false;
				// The subscription is replaced by whatever DoOnceNull returns for it.
				cancelSubscribe = cancelSubscribe.DoOnceNull();
			}
		});
		
		var loginEvent = GameMainEvent.OnLogin.ToString();         
		cancel += UIEventMgr.Register(loginEvent, (typ, arg) => {
			if(typ.Equals(GameMainEvent.OnLogin.ToString()))
			{
				isFirstShow = false;
				// SubscribeAndFire is used and the handler filters on MainView, so ShowAllActi
				// runs through AsynUITask whenever MainView is shown.
				var cancelShow = UIBaseView.OnShowEventStream.SubscribeAndFire((viewId, isClose) => {
					if(viewId == ViewID.MainView){
						AsynUITask.Run(() => {
							ShowAllActi();
						});
					}
				});
				
				cancelSubscribe = cancelShow;
			}
		});
	}
	
	// 主城中，收到的老消息，网络消息，第一次才调用
	public static void ShowActiWhenFirstTimeIntoMainCity()
	{
		if (CSharpFunctionToLua.Check("UINoticeLogic", "ShowActiWhenFirstTimeIntoMainCity")) {
			CSharpFunctionToLua.CallLuaFunction("UINoticeLogic", "ShowActiWhenFirstTimeIntoMainCity", new object[0]);
			return;
		}
		if(isFirstShow)
			return;
		isFirstShow = true;
        // Loads the activity notices, config type 2. With none, it goes straight to in-game
        // notices instead of opening the popup.
        var list = MainMsgHelper.Instance.getNoticeTypeList(NoticeTypeToInt(NoticeType.Activity));      
		if(null == list || list.Count == 0) 
		{
			NoticeMainLogic.ShowNoticeInGame(-1);
			return;
		}
			
		var NUt = UINotice.Show();
		NUt.ShowActiInfo(NoticeType.Activity, list);
	}
	
	// 主城中，需要显示活动页的地方这样调用
	public static void ShowActi(List<CONFIG_mainmsg.NoticeCfg> noticeCfgList)
	{
		if (CSharpFunctionToLua.Check("UINoticeLogic", "ShowActi")) {
			CSharpFunctionToLua.CallLuaFunction("UINoticeLogic", "ShowActi", new object[]{noticeCfgList});
			return;
		}
		// Unlike the first-time path, this opens the popup even for an empty list. UINotice then
		// closes it at once.
		var NUt = UINotice.Show();
		NUt.ShowActiInfo(NoticeType.Activity, noticeCfgList);
	}
	
	//显示活动页第7个
	public static void ShowEveryChargeActi()
	{
		if (CSharpFunctionToLua.Check("UINoticeLogic", "ShowEveryChargeActi")) {
			CSharpFunctionToLua.CallLuaFunction("UINoticeLogic", "ShowEveryChargeActi", new object[0]);
			return;
		}
        var notice = CONFIG_mainmsg.NoticeCfg.GetByKey(everyChargeId);
        if(notice == null) return;
        UINotice.GoOtherView(notice);
	}
	
	//显示活动页第8个
	public static void ShowChargeRewardActi()
	{
		if (CSharpFunctionToLua.Check("UINoticeLogic", "ShowChargeRewardActi")) {
			CSharpFunctionToLua.CallLuaFunction("UINoticeLogic", "ShowChargeRewardActi", new object[0]);
			return;
		}
		CONFIG_mainmsg.NoticeCfg notice = CONFIG_mainmsg.NoticeCfg.GetByKey(chargeRewardId);
		if (notice == null)  return;
		UINotice.GoOtherView(notice);
	}
	
	/// <summary>
	/// Notice config key for the daily charge activity.
	/// </summary>
	private static string everyChargeId = "4";
	//活动页第7个，每日充值，是否该显示
	public static bool ActiveEveryCharge()
	{
		if (CSharpFunctionToLua.Check("UINoticeLogic", "ActiveEveryCharge")) {
			object ret = CSharpFunctionToLua.CallLuaFunction("UINoticeLogic", "ActiveEveryCharge", new object[0]);
			return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
		}
        var notice = CONFIG_mainmsg.NoticeCfg.GetByKey(everyChargeId);
        if(notice == null) return false;
        
        // All three checks must pass, evaluated in order: time, level, activity. A missing notice
        // returns false.
        return MainMsgHelper.PassTimeCheck(notice) &&
            MainMsgHelper.PassLvCheck(notice) &&
            MainMsgHelper.PassActiCheck(notice);
	}
	
	/// <summary>
	/// Notice config key for the cumulative charge activity.
	/// </summary>
	private static string chargeRewardId = "5";
	//活动页第8个，累积充值，是否该显示
	public static bool ActiveChargeReward()
	{
		if (CSharpFunctionToLua.Check("UINoticeLogic", "ActiveChargeReward")) {
			object ret = CSharpFunctionToLua.CallLuaFunction("UINoticeLogic", "ActiveChargeReward", new object[0]);
			return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
		}
		CONFIG_mainmsg.NoticeCfg notice = CONFIG_mainmsg.NoticeCfg.GetByKey(chargeRewardId);
		if (notice == null)  return false;
		
		return MainMsgHelper.PassTimeCheck(notice) &&
			MainMsgHelper.PassLvCheck(notice) &&
				MainMsgHelper.PassActiCheck(notice);
	}
	
	public static void ShowAllActi()
	{
	}
	
	public static void ShowLoginInfo(List<NoticeMsg.tagNoticeInfo> infos = null)
	{
	}
	
	// 游戏服务器发送消息，继续下一条
	public static void ShowViewRequest()
	{
		NetMsg_Notice.SendNoticeMsg();
	}
	
	/// <summary>
	/// Lets other code reset or set the once-per-login guard outside of login and logout.
	/// </summary>
	public static void SetIsFirstShow(bool value)
	{
		isFirstShow = value;
	}
}
