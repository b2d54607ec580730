/*
 * Opens the reward popup for one chest. ShowCopyBoxView stores the CopyCfg on a single static
 * instance and shows CopyBoxView. The view's init callback reads that stored config to set the
 * button state, title and gift list. Only in state 0 does the receive button send a GET_COPY_BOX
 * request. On success the popup closes, the box list refreshes and a reward view is shown.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using CopyService;

/// <summary>
/// 箱子系统Logic
/// </summary>
public class CopyBoxLogic
{
	/// <summary>
	/// Read once when the type initialises, then used as a format string where {0} is the level
	/// mark and {1} is the copy name.
	/// </summary>
	private static string tips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg ("414").Text;
	static CopyBoxLogic m_BoxLogic = new CopyBoxLogic();
	private CopyCfg copy;
	public static void ShowCopyBoxView(CopyCfg copyCfg)
	{
		if (CSharpFunctionToLua.Check("CopyBoxLogic", "ShowCopyBoxView"))
		{
			CSharpFunctionToLua.CallLuaFunction("CopyBoxLogic", "ShowCopyBoxView", new object[] { copyCfg });
			return;
		}
		m_BoxLogic.copy = copyCfg;
		CopyBoxView.ShowView(m_BoxLogic.InitViewFunc);
	}

	void InitViewFunc(CopyBoxView view)
	{
		view.SetCloseBtnDelegate(() => { 
			if(view)
			{
				view.CloseAndBackToPreView(null);
			}
		});
		
		var stat = CopyDataMgr.Instance.GetCopyBoxState (copy);
		if (stat == 0) {
			view.SetCopyBoxCanTake ();
		} else if (stat == 2) {
			view.SetCopyBoxTaken ();
		} else if (stat == 1) {
			view.SetCopyBoxClose ();
		}
		// Only state 0 can claim; in every other state the receive button just closes the popup.
		if (stat == 0) {
			view.SetReceiveBtnDelegate (GetCopyBoxRewardCallBack);
		} else {
			view.SetReceiveBtnDelegate (() => { 
				if(view)
				{
					view.CloseAndBackToPreView(null);
				}
			});
		}
		string mark = GetCopyMark (copy.levelID);
		string tipsLabel = string.Format(tips, mark, copy.name);
		view.SetTitle(tipsLabel);
		var gitfCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg (copy.rewardInfo);

        // 物品列表

        view.UpdateView(gitfCfg.GiftList);
    }

	/// <summary>
	/// Uses the last four digits of copy.levelID and drops a leading zero from each pair. For
	/// 10203, 02 becomes 2 and 03 becomes 3, giving 2-3. A levelID with fewer than four digits
	/// makes Substring throw.
	/// </summary>
	string GetCopyMark(int copyID)
	{		
		string str = copy.levelID.ToString ();
		string mark = str.Substring (str.Length - 4, 2);
		if (object.Equals (str.Substring (str.Length - 4, 1), "0")) {
			mark = str.Substring (str.Length - 3, 1);
		}
		string mark1 = str.Substring (str.Length - 2);
		if (object.Equals (str.Substring (str.Length - 2, 1), "0")) {
			mark1 = str.Substring (str.Length - 1);
		}
		return str = mark + "-" + mark1;
	}

	void GetCopyBoxRewardCallBack()
	{
		CopyService.MsgCopyRequest msg = new CopyService.MsgCopyRequest ();
		msg.requestType = CopyService.ERequestType.GET_COPY_BOX;
		CopyService.MapGiftRequest giftMsg = new CopyService.MapGiftRequest();
		giftMsg.mapId = copy.mapID;
		// index carries the level ID here, not a position.
		giftMsg.index = copy.levelID;
		msg.mapGiftRequest = giftMsg;
		RequestSender.SendMessage<MsgCopyRequest, MsgCopyResponse>(
			MsgDef.Command.Copy, msg,
			(int cmdId, int seqId, MsgCopyResponse respMsg) => {
				// Any other result returns silently and leaves the popup open.
				if (respMsg.eResultType != CopyService.EResultType.ReqCopyBoxSuccess) {
					return;
				}

			((ViewManager)UIManager.Instance).CloseView(ViewID.UI_CopyBoxReward, null);
			MainCopyLogic.UpdateCopyBox();

			List<TagItemInfo> rewardList = new List<TagItemInfo>();
			var gitfCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg (copy.rewardInfo);

			for (int i = 0; i < gitfCfg.GiftList.Count; i++)
			{
				TagItemInfo temp = new TagItemInfo();
				// int.Parse throws on a GiftId that is not numeric.
				temp.itemID = int.Parse(gitfCfg.GiftList[i].GiftId);
				temp.itemNum = gitfCfg.GiftList[i].Count;
				rewardList.Add(temp);
			}

				// The reward view is deferred to the end of a frame, after the popup close above.
				MultiTasks.AsynUITask.ScheduleOnceEndFrame(()=> {			
					ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Copy, rewardList, true, string.Empty, null, true, null, false, false, null, true);
				}, 9);

				},
			null, false);
	}

}
