/*
 * Drives the guild main screen through static entry points and button handlers. Each public method
 * first asks CSharpFunctionToLua whether a Lua function of the same name is registered; if so, it
 * forwards the call there and skips the C# body. ShowGuildEntry checks the open level and group
 * membership. ShowGroupView requests group info and only then shows GroupMainView with the shared
 * view data stream, and InitReactiveEvt subscribes the handlers to the view's button streams. The
 * handlers open other screens, check posts and permissions, send leave and announcement requests,
 * and refire the shared data so the view redraws.
 */
using UnityEngine;
using NSGameData;
using GameFramework;
using groupproto;
using InterLayer;

public class GroupMainLogic
{
	/// <summary>
	/// Function type handed to GroupFunctionCfgHelper.HasFuncPower to test whether the player's
	/// post grants the management function; GroupMainView keeps its own constant with the same
	/// value for the announcement edit check.
	/// </summary>
	private const int ManageFuncType = 7;

	/// <summary>
	/// One shared view data object for every opening of the main screen; ShowGroupView stores the
	/// rank index in it and passes its stream to the view, and the announcement handlers refire it
	/// to redraw.
	/// </summary>
	private static GroupMainViewData groupMainViewData = new GroupMainViewData();

	/// <summary>
	/// Combined cancel actions returned by every subscription made in InitReactiveEvt; it is run
	/// through DoOnceNull before a new view is wired and again when the close stream fires.
	/// </summary>
	private static System.Action cancelBtnEvt = null;

	public static void fireDataUpdate()
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "fireDataUpdate"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "fireDataUpdate", new object[0]);
			return;
		}

		groupMainViewData.fireDataUpdate();
	}

	public static void ShowGuildEntry()
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "ShowGuildEntry"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "ShowGuildEntry", new object[0]);
			return;
		}

		// Stops here when the open-level check for GUILD fails, before any membership test.
		if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.GUILD, true))
		{
			return;
		}

		// Players already in a guild get the main screen, which first fetches group info; everyone
		// else goes to the creation screen.
		if (UserGroupDataHolder.Instance.hasGroup())
		{
			ShowGroupView();
		}
		else
		{
			GroupCreationLogic.ShowCreateView();
		}
	}

	public static void HideGroupView()
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "HideGroupView"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "HideGroupView", new object[0]);
			return;
		}

		UIManager.Instance.CloseView(GroupMainView.GetViewID);
	}
		
	public static void ShowGroupView(System.Action callback = null)
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "ShowGroupView"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "ShowGroupView", new object[] { callback });
			return;
		}

		// 信息请求成功后显示帮派主界面
		System.Action<GroupPersonalCommonRspMsg> onCommonRspMsg = resp =>
		{
			// 请求信息成功则显示帮派主界面
			groupMainViewData.GroupRankIndex = resp.getGroupInfoRsp.rankIndex;
			// The view is shown only after the server answers, with the shared data stream and
			// InitReactiveEvt so the view's buttons are wired once it exists.
			GroupMainView.Show(groupMainViewData.DataStream, InitReactiveEvt);

			// A positive DismissLeftTime also opens the count view on top of the main screen.
			if (GroupBaseDataHolder.Instance.get().DismissLeftTime > 0)
			{
				GroupCountLogic.showView();
			}

			// The caller's callback runs after the view is shown, so it fires only when a group
			// info response arrives.
			if (null != callback)
			{
				callback();
			}
		};
		
		// 请求信息
		GroupPersonalCommonReqMsg req = NetMsg_GroupPersonal.getCommonReqMsg(RequestType.getGroupInfo);
		NetMsg_GroupPersonal.Send(req, onCommonRspMsg);
	}
	
	static void InitReactiveEvt(IGroupMainView view)
	{
		if (view == null)
		{
			return;
		}
		
		// Drops the cancel actions left from an earlier view before new subscriptions are added to
		// the same field.
		cancelBtnEvt = cancelBtnEvt.DoOnceNull();
		
		cancelBtnEvt += view.OnCloseBtnClick
			.Subscribe((arg1, isClose) =>
			           {
				// A close click clears every subscription made here; the view is closed explicitly
				// only when isClose is false.
				cancelBtnEvt = cancelBtnEvt.DoOnceNull();
				if (!isClose) UIManager.Instance.CloseView(ViewID.GroupMainView);
			});
		
		// 商店按键处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnStoreBtnClick, StoreBtnHandler);

		// 离开按键处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnLeaveBtnClick, LeaveBtnHandler);

		// 日志按键处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnLogBtnClick, LogHandler);

		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnRankBtnClick, RankBtnHandler);

		// 捐献按键处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnDonateBtnClick, DonateHandler);

		// 管理按键处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnManagerBtnClick, ManageHandler);
		
		// 公告确定按键处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnConfirmInputBtnClick, ModifyAnnouncementHandler);

		// 公告取消按键
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnCancelInputBtnClick, CancelAnnouncementModify);

		//技能学习处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnSkillLearnBtnClick, SkillLearnHandler);

		//技能研发处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnSkillDiscussBtnClick, SkillDisscussHandler);

		//群雄逐鹿处理
		cancelBtnEvt += GameUtil.SetReactiveHandler(
			view.OnGFightBtnClick, GFightBtnHandler);

		// Registers the view for four red point types; GroupMainView.SetRedPointState updates a
		// HotPoint for three of them and does nothing for GROUP_WINDOW_MANAGER_ENTER_GROUP.
		RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_WINDOW_MANAGER_ENTER_GROUP, view, view.SetRedPointState);
		RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_WINDOW_MANAGER, view, view.SetRedPointState);
		RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_WINDOW_SKILL_LEARN, view, view.SetRedPointState);
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_ENTRY, view, view.SetRedPointState);

        // The copy, secret and member buttons are set through the concrete GroupMainView, not
        // IGroupMainView, so other implementations of the interface leave them unwired.
        GroupMainView groupMainView = view as GroupMainView;
		if (null != groupMainView)
		{
			groupMainView.SetGuildCopyBtnEvent(GuildCopyHandler);
			groupMainView.SetGuildSecretBTnEvent(GuildSecretHandler);
			groupMainView.SetMemberCheckBtnEvent(MemberCheckHandler);
		}
	}

	private static void GFightBtnHandler(UIButton btn)
	{
		GCompMainLogic.Instance.ShowViewFromGroupMain();
	}

	private static void StoreBtnHandler(UIButton btn)
	{
		StoreMgr.instance.ShowStoreView(eStoreType.Union, true);
	}

	private static void RankBtnHandler(UIButton btn)
	{
		GroupRankLogic.ShowGroupRank();
	}

	private static void LeaveBtnHandler(UIButton btn)
	{
		string content = ChineseCfgHelper.instance.GetString("GROUP_LEAVE_TIP");
		// Only the right button's delegate is set, and it alone sends the leave request.
		UIMsgBox uiMsgBox = UIMsgBox.Show(content, null, eMsgBoxType.MB_YESNO, null, null);

		uiMsgBox.SetRightBtnClickedDelegate((go) =>
		{
			ReqLeaveGroup();
		});
	}
	
	public static void ReqLeaveGroup()
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "ReqLeaveGroup"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "ReqLeaveGroup", new object[0]);
			return;
		}

		GroupPersonalCommonReqMsg req = NetMsg_GroupPersonal.getCommonReqMsg(RequestType.leaveGroup);
		
		System.Action<GroupPersonalCommonRspMsg> act = (resp) =>
		{
			// Nothing happens on a failed response.
			if (resp.isSuccess)
			{
				UIMsgTips.ShowText(resp.tipMsg);

				// After a successful leave, membership is checked again: a player still shown in a
				// group gets the count view; otherwise the main screen closes and the base data
				// version is reset.
				if (UserGroupDataHolder.Instance.hasGroup())
				{
					GroupCountLogic.showView();
				}
				else
				{
					GroupMainLogic.HideGroupView();
					GroupBaseDataHolder.Instance.ResetVersion();
				}
			}
		};
		
		NetMsg_GroupPersonal.Send(req, act);
	}

	private static void LogHandler(UIButton btn)
	{
		GroupLogLogic.showLogView();
	}

	private static void ModifyAnnouncementHandler(string announcement)
	{
		// The text arrives from GroupMainView's input through the confirm stream and is wrapped in
		// a ModifyAnnouncementReqMsg inside a GroupBase common request of type modifyAnnouncement.
		ModifyAnnouncementReqMsg modifyReqMsg = new ModifyAnnouncementReqMsg();
		modifyReqMsg.announcement = announcement;

		GroupBaseMgrCommonReqMsg reqMsg = NetMsg_GroupBase.getCommonReqMsg(RequestType.modifyAnnouncement);
		reqMsg.modifyAnnouncementReq = modifyReqMsg;

		System.Action<GroupBaseMgrCommonRspMsg> callback = (responseMsg) =>
		{
			if (responseMsg.isSuccess)
			{
				UIMsgTips.ShowText(responseMsg.tipMsg);
				// Refiring the data redraws the view, which copies the stored announcement into
				// the label and input and leaves edit mode.
				groupMainViewData.fireDataUpdate();
			}
		};

		NetMsg_GroupBase.Send(reqMsg, callback);
	}

	private static void CancelAnnouncementModify(UIButton btn)
	{
		// Cancel sends nothing; refiring makes GroupMainView.UpdateDataAndUI put the stored
		// announcement back into the input and hide the edit controls, discarding the typed text.
		groupMainViewData.fireDataUpdate();
	}

	public static void ManageHandler(UIButton btn)
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "ManageHandler"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "ManageHandler", new object[] { btn });
			return;
		}

		// The player's own post decides access; without the management function power, a tip is
		// shown and the settings screen stays closed.
		GroupMemberData memberData = GroupMemberDataHolder.Instance.getSelf();
		GroupPost memberPost = (GroupPost)memberData.Post;
		// 如果没有管理功能权限
		if (!GroupFunctionCfgHelper.instance.HasFuncPower(memberPost, ManageFuncType))
		{
			UIMsgTips.ShowText(CodeChineseHelper.instance.GetCfg("656").Text);
				
			return;
		}
		
		GroupSettingLogic.show();
	}
	
	public static void DonateHandler(UIButton btn)
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "DonateHandler"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "DonateHandler", new object[] { btn });
			return;
		}

		// 如果在冷却时间内
		string restTimeStr = CanOpenDonateView();
		// A non-empty string means the donate cooldown is still running; it is shown inside the
		// config 657 message and the donate screen is not opened.
		if (!string.IsNullOrEmpty(restTimeStr))
		{
			UIMsgTips.Show(string.Format(CodeChineseHelper.instance.GetCfg("657").Text, restTimeStr));

			return;
		}
		
		GroupDonateLogic.ShowDonateView();
	}
	
	/// <summary>
	/// 获取剩余冷却时间，空为不需要绘制时间
	/// </summary>
	static string CanOpenDonateView()
	{
		// Returns null when there is no config or CanDonateCoolingTime is not positive, and also
		// once the cooldown counted from the join time has passed.
		GroupBaseCfg groupBaseCfg = GroupBaseCfgHelper.instance.getBaseCfg();
		int cdSec = null == groupBaseCfg ? 0 : groupBaseCfg.CanDonateCoolingTime;
		if (null == groupBaseCfg || cdSec <= 0)
		{
			return null;
		}
		
		UserGroupData userGroupData = UserGroupDataHolder.Instance.get();
		long nowTime = TimeUtil.GetServerTime();
		long joinTime = userGroupData.JonTime;
		long passTime = nowTime - joinTime;
		// CanDonateCoolingTime is in seconds and server times are in milliseconds. For example,
		// 3600 s with 600000 ms since joining leaves 3600000 - 600000 = 3000000 ms, which is then
		// formatted for display.
		long cdRestTime = (cdSec * 1000 - passTime);
		
		if (cdRestTime <= 0)
		{
			return null;
		}

		return TimeUtil.ParseTimeMillis2Str(cdRestTime, true);
	}
	
	private static void SkillLearnHandler(UIButton btn)
	{
		GroupSkillLogic.ShowLearnView();	
	}

	public static void SkillDisscussHandler(UIButton btn)
	{
		if (CSharpFunctionToLua.Check("GroupMainLogic", "SkillDisscussHandler"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupMainLogic", "SkillDisscussHandler", new object[] { btn });
			return;
		}

		// 我是帮主或者我是副帮主
		if (!GroupMemberDataHolder.Instance.isLeader() && !GroupMemberDataHolder.Instance.isAssistantLeader())
		{
			// Anyone who is neither leader nor assistant leader gets the config 658 tip, and the
			// discuss screen stays closed.
			UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("658").Text);

			return;
		}
		
		GroupSkillLogic.ShowDiscussView();
	}

	/// <summary>
	/// These three handlers take no arguments because they are wired through GroupMainView setters,
	/// not event streams.
	/// </summary>
	private static void GuildCopyHandler() 
	{
		GroupCopyMainLogic.ShowGroupCopyUI();
	}

	private static void GuildSecretHandler() 
	{
		GroupSecretEntryLogic.Show();
	}

	private static void MemberCheckHandler()
	{
		GroupMemberListLogic.Show();
	}
}
