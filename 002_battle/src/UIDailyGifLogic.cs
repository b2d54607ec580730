/*
 * Drives the daily gift window. Every public method first asks CSharpFunctionToLua whether a Lua
 * version exists, and if so forwards the call and returns. Otherwise Show records whether the main
 * view asked and sends an info request. setInfo stores the response in cData. updataView opens the
 * window unless the request came from the main view, and can then show the reward.
 * CheckDailyGiftOpen and getReward read cData, so they need setInfo to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIDailyGifLogic
{
	/// <summary>
	/// Key into DailyGifCfg whose goods getReward shows.
	/// </summary>
	public static int RewardIndex;
	
	private static UIDailyGif view = null;
	/// <summary>
	/// Set by Show. When true, the next updataView only clears it and opens no window.
	/// </summary>
	private static bool isRequestByMain = false;
	/// <summary>
	/// Last server response. It stays null until setInfo runs.
	/// </summary>
	public static DailyGif.DailyGifResponse cData = null;
	
	public static void Show(bool isMainRequest = false)
	{
		if (CSharpFunctionToLua.Check("UIDailyGifLogic", "Show")) {
			CSharpFunctionToLua.CallLuaFunction("UIDailyGifLogic", "Show", new object[]{isMainRequest});
			return;
		}
		isRequestByMain = isMainRequest;
		NetMsg_DailyGif.getInfoRequest ();
	}

	public static void closeView(GameObject go)
	{
		if (CSharpFunctionToLua.Check("UIDailyGifLogic", "closeView")) {
			CSharpFunctionToLua.CallLuaFunction("UIDailyGifLogic", "closeView", new object[]{go});
			return;
		}
		if (view) {
			GameFramework.UIManager.Instance.CloseView(view);
		}
		view = null;
	}

	public static void updataView(bool isReward = false)
	{
		if (CSharpFunctionToLua.Check("UIDailyGifLogic", "updataView")) {
			CSharpFunctionToLua.CallLuaFunction("UIDailyGifLogic", "updataView", new object[]{isReward});
			return;
		}
		// A request from the main view refreshes cData without opening the window.
		if (isRequestByMain)
		{
			isRequestByMain = false;
			return;
		}
		view = UIDailyGif.Show ();
		view.showInfo ();
		if (isReward) {
			getReward ();
		}
	}
	
	public static void setInfo(DailyGif.DailyGifResponse response)
	{
		if (CSharpFunctionToLua.Check("UIDailyGifLogic", "setInfo")) {
			CSharpFunctionToLua.CallLuaFunction("UIDailyGifLogic", "setInfo", new object[]{response});
			return;
		}
		var open = (response.getCount.Count < 7 && response.count <= 7);
		cData = response;
	}
	
	public static bool CheckDailyGiftOpen()
	{
		if (CSharpFunctionToLua.Check("UIDailyGifLogic", "CheckDailyGiftOpen")) {
			object ret = CSharpFunctionToLua.CallLuaFunction("UIDailyGifLogic", "CheckDailyGiftOpen", new object[0]);
			return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
		}
		// Open while fewer than 7 claims are recorded and count is at most 7. Example: 6 claims
		// with count 7 gives true, and 7 claims gives false.
		return (cData.getCount.Count < 7 && cData.count <= 7);
	}
	
	public static void getReward()
	{
		if (CSharpFunctionToLua.Check("UIDailyGifLogic", "getReward")) {
			CSharpFunctionToLua.CallLuaFunction("UIDailyGifLogic", "getReward", new object[0]);
			return;
		}
		// Does nothing unless the window is currently showing.
		if(view == null || !view.IsOnShowing)return;
		view.showInfo ();
		if (cData.getCount.Count > 7) {
			return;
		}
		
		var msgcfg = CONFIG_mainmsg.DailyGifCfg.GetByKey (RewardIndex.ToString ());
		if (msgcfg == null)
			return;
		var itemlist = new List<TagItemInfo>{};
		// goods holds "id_num" pairs separated by '|'. Example: "1001_5|1002_2" gives item 1001 ×5
		// and item 1002 ×2.
		var goodsArray = msgcfg.goods.Split('|');
		for (int i = 0; i < goodsArray.Count(); i++)
		{
			var itemTaginfo = new TagItemInfo();
			string[] id_num = goodsArray[i].Split('_');
			itemTaginfo.itemID = int.Parse(id_num[0]);
			itemTaginfo.itemNum = int.Parse(id_num[1]);
			itemlist.Add(itemTaginfo);
		}
      	ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.DailyGift, itemlist, true, string.Empty, null, true, new object[] { "每日礼包" }, true, false, null, true);
	}
}
