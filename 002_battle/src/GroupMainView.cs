/*
 * Renders the guild main screen and turns its buttons into event streams for GroupMainLogic to
 * subscribe to. LateBindElements looks up every widget by path and starts in announcement display
 * mode. LateInitReactiveEvents wraps each button in a stream exposed through the IGroupMainView
 * properties, and LateClearReactiveEvents closes them. On each data update, UpdateDataAndUI reads
 * group and member data from the data holders, redraws the labels, returns to display mode and
 * restarts the donate cooldown countdown, which reschedules itself every second. Red point nodes
 * and three extra buttons are wired from outside through public setters.
 */
using System;
using System.Collections.Generic;
using FRP;
using UnityEngine;
using GameFramework;
using NSGameData;
using groupproto;
using InterLayer;
using static CONFIG_RedPoint.RedPointMap;

public sealed class GroupMainView :
	BaseView<GroupMainView, IGroupMainView, GroupMainViewData>,
	ICloseableView, IGroupMainView
{
	/// <summary>
	/// Same function type value as in GroupMainLogic, checked here before the announcement can be
	/// edited.
	/// </summary>
	private const int ManageFuncType = 7;

	private GameObject modifyGO;
	private GameObject cancelInputGO;
	private GameObject confirmInputGO;
	private GameObject announceGO;
	private GameObject inputGO;
	private UILabel guildJob;
	private UILabel titleLabel;
	private GameObject guildIconGO;
	private UILabel idLabel;
	private UILabel lvLabel;
	private UILabel memberLabel;
	private GameObject memberCheckBtn;
	private UILabel expLabel;
	private UISlider expSlider;
	private UILabel resourceLabel;
	private UILabel annouceLabel;
	private UIInput input;
	private UIButton modifyBtn;
	private UIButton donateBtn;
	private UIButton skillLeranBtn;
	private UIButton skillDiscussBtn;
	private UIButton storeBtn;
	private UIButton logBtn;
	private UIButton managerBtn;
	private UIButton leaveBtn;
	private UIButton closeBtn;
	private UIButton gfightBtn;
	private UIButton confirmInputBtn;
	private UIButton cancelInputBtn;
	private UILabel donateDownTimeLabel;
	private UIButton guildCopyBtn;
	private UIButton guildSecretBtn;

	private UIButton rankBtn;
	/// <summary>
	/// Click streams are created in LateInitReactiveEvents, exposed read-only through the
	/// On...Click properties and closed in LateClearReactiveEvents.
	/// </summary>
	private EventStreamPower<UIButton> rankEvt;
	private EventStreamPower<UIButton> cancelInputEvt;
	private EventStreamPower<string> confirmInputEvt;
	private EventStreamPower<UIButton> donateEvt;
	private EventStreamPower<UIButton> skillLearnEvt;
	private EventStreamPower<UIButton> skillDiscussEvt;
	private EventStreamPower<UIButton> storeEvt;
	private EventStreamPower<UIButton> logEvt;
	private EventStreamPower<UIButton> managerEvt;
	private EventStreamPower<UIButton> leaveEvt;
	private EventStreamPower<UIButton> closeEvt;
	private EventStreamPower<UIButton> gfightEvt;

	/// <summary>
	/// Cancel handle for the pending one-second donate countdown tick; it is replaced on each tick
	/// and cleared in LateClearReactiveEvents.
	/// </summary>
	private Action timeCancel;

	public static ViewID GetViewID
	{
		get
		{
			return ViewID;
		}
	}
	
	public IEventStream<UIButton> OnRankBtnClick
	{
		get
		{
			return rankEvt;
		}
	}

	public IEventStream<UIButton> OnCancelInputBtnClick
	{
		get
		{
			return cancelInputEvt;
		}
	}

	public IEventStream<string> OnConfirmInputBtnClick
	{
		get
		{
			return confirmInputEvt;
		}
	}
	
	/// <summary>
	/// Maps a confirm click to the current input text, so OnConfirmInputBtnClick delivers the typed
	/// announcement instead of the button.
	/// </summary>
	private string GetModifiedAnnouceStr(UIButton btn)
	{
		return input.value;
	}
	
	public IEventStream<UIButton> OnDonateBtnClick
	{
		get
		{
			return donateEvt;
		}
	}

	public IEventStream<UIButton> OnSkillLearnBtnClick
	{
		get
		{
			return skillLearnEvt;
		}
	}

	public IEventStream<UIButton> OnSkillDiscussBtnClick
	{
		get
		{
			return skillDiscussEvt;
		}
	}

	public IEventStream<UIButton> OnStoreBtnClick
	{
		get
		{
			return storeEvt;
		}
	}
	
	public IEventStream<UIButton> OnLogBtnClick
	{
		get
		{
			return logEvt;
		}
	}

	public IEventStream<UIButton> OnManagerBtnClick
	{
		get
		{
			return managerEvt;
		}
	}
	
	public IEventStream<UIButton> OnLeaveBtnClick
	{
		get
		{
			return leaveEvt;
		}
	}

	public IEventStream<UIButton> OnCloseBtnClick
	{
		get
		{
			return closeEvt;
		}
	}

	public IEventStream<UIButton> OnGFightBtnClick
	{
		get
		{
			return gfightEvt;
		}
	}

	/// <summary>
	/// Explicit ICloseableView member that exposes the base OnClose stream.
	/// </summary>
	IEventStream<object> ICloseableView.OnClose
	{
		get { return OnClose; }
	}

	/// <summary>
	/// Creates one stream per button; the On...Click properties return null until this has run.
	/// </summary>
	protected override void LateInitReactiveEvents ()
	{
		// 公告确定事件处理
		confirmInputEvt = confirmInputBtn.BindUIButtonClickEvt(GetModifiedAnnouceStr);
		
		// 公告取消事件处理
		cancelInputEvt = cancelInputBtn.BindClickEvt();

		rankEvt = rankBtn.BindClickEvt();

		// 捐献按键事件处理
		donateEvt = donateBtn.BindClickEvt();

		// 技能学习事件处理
		skillLearnEvt = skillLeranBtn.BindClickEvt();

		// 技能研发事件处理
		skillDiscussEvt = skillDiscussBtn.BindClickEvt();

		// 商店按键处理
		storeEvt = storeBtn.BindClickEvt();
	
		// 日志按键处理
		logEvt = logBtn.BindClickEvt();

		// 管理按键处理
		managerEvt = managerBtn.BindClickEvt();
		
		// 离开按键处理
		leaveEvt = leaveBtn.BindClickEvt();

		// 关闭按键处理
		closeEvt = closeBtn.BindClickEvt();

		gfightEvt = gfightBtn.BindClickEvt();

		// dip is set from the close stream here and in InitReactiveEvents, and cleared in
		// ClearReactiveEvents.
		dip = closeEvt.AdhereStream();
	}

	/// <summary>
	/// Closes every click stream and the pending countdown tick, storing the returned values back
	/// into the fields.
	/// </summary>
	protected override void LateClearReactiveEvents()
	{
		rankEvt = rankEvt.CloseOnceNull();
		confirmInputEvt = confirmInputEvt.CloseOnceNull();
		cancelInputEvt = cancelInputEvt.CloseOnceNull();
		donateEvt = donateEvt.CloseOnceNull();
		skillLearnEvt = skillLearnEvt.CloseOnceNull();
		skillDiscussEvt = skillDiscussEvt.CloseOnceNull();
		storeEvt = storeEvt.CloseOnceNull();
		logEvt = logEvt.CloseOnceNull();
		managerEvt = managerEvt.CloseOnceNull();
		leaveEvt = leaveEvt.CloseOnceNull();
		closeEvt = closeEvt.CloseOnceNull();
		gfightEvt = gfightEvt.CloseOnceNull();
		timeCancel = timeCancel.DoOnceNull();
	}
	
	protected override void LateBindElements()
	{
		base.LateBindElements();

		// Widget lookups use child paths under offset, so they depend on the prefab's hierarchy.
		GameObject offsetGO = gameObject.FindCom("offset");
		GameObject leftPanel = offsetGO.FindCom("LeftPanel");
		
		titleLabel = leftPanel.FindThenScript<UILabel>("GroupHead/Name");
		guildIconGO = leftPanel.FindCom("GroupHead/Icon");
		idLabel = leftPanel.FindThenScript<UILabel>("GroupDetails/Number");
		lvLabel = leftPanel.FindThenScript<UILabel>("GroupDetails/Grade");
		memberLabel = leftPanel.FindThenScript<UILabel>("GroupDetails/Member");
		expLabel = leftPanel.FindThenScript<UILabel>("GroupDetails/ExpProgress/Num");
		expSlider = leftPanel.FindThenScript<UISlider>("GroupDetails/ExpProgress");
		resourceLabel = leftPanel.FindThenScript<UILabel>("GroupDetails/Material");
		guildJob = leftPanel.FindThenScript<UILabel>("GroupDetails/Position");

		inputGO = offsetGO.FindCom("RightPanel/Notice/Input");
		input = inputGO.FindThenScript<UIInput>(string.Empty);
		
		modifyGO = offsetGO.FindCom("RightPanel/Notice/BtnRevise");
		cancelInputGO = offsetGO.FindCom("RightPanel/Notice/cancelInput");
		confirmInputGO = offsetGO.FindCom("RightPanel/Notice/confirmInput");

		modifyBtn = modifyGO.FindThenScript<UIButton>(string.Empty);
		// The revise button checks the management power itself and enters edit mode only when it
		// is granted; it is not one of the streams handed to GroupMainLogic.
		modifyBtn.SetButtonEventDelegate(() =>
		{
			GroupMemberData memberData = GroupMemberDataHolder.Instance.getSelf();
			GroupPost memberPost = (GroupPost)memberData.Post;
			if (!GroupFunctionCfgHelper.instance.HasFuncPower(memberPost, ManageFuncType))
			{
				UIMsgTips.ShowText(CodeChineseHelper.instance.GetCfg("659").Text);
				
				return;
			}

			ToggleInputState(true);
		});

		cancelInputBtn = cancelInputGO.FindThenScript<UIButton>(string.Empty);
		confirmInputBtn = confirmInputGO.FindThenScript<UIButton>(string.Empty);

		announceGO = offsetGO.FindCom("RightPanel/Notice/Scroll View/LblContent");
		annouceLabel = announceGO.FindThenScript<UILabel>(string.Empty);

		var operationGO = offsetGO.FindCom("RightPanel/BtnList");
		donateBtn = operationGO.FindThenScript<UIButton>("BtnDonate");
		skillLeranBtn = operationGO.FindThenScript<UIButton>("BtnStudy");
		skillDiscussBtn = operationGO.FindThenScript<UIButton>("BtnDelevelop");
		storeBtn = operationGO.FindThenScript<UIButton>("BtnStore");

		logBtn = offsetGO.FindThenScript<UIButton>("LeftPanel/BtnLog");

		rankBtn = offsetGO.FindThenScript<UIButton>("LeftPanel/BtnRank");

		managerBtn = offsetGO.FindThenScript<UIButton>("LeftPanel/BtnManage");

		leaveBtn = offsetGO.FindThenScript<UIButton>("LeftPanel/BtnSignOut");
		
		closeBtn = offsetGO.FindThenScript<UIButton>("BtnClose");

		gfightBtn = operationGO.FindThenScript<UIButton>("BtnCompetition");

		guildCopyBtn = operationGO.FindThenScript<UIButton>("BtnCopy");
		guildSecretBtn = operationGO.FindThenScript<UIButton>("BtnSecret");

		memberCheckBtn = offsetGO.FindCom("LeftPanel/GroupDetails/BtnCheckMember");
		
		donateDownTimeLabel = operationGO.FindThenScript<UILabel>("BtnDonate/time");

		// Binding ends in display mode: the announcement label and revise button are visible, and
		// the input and its confirm and cancel buttons are hidden.
		ToggleInputState(false);
	}

	/// <summary>
	/// Switches the announcement area between display mode (false) and edit mode (true); the two
	/// sets of objects are always shown opposite each other.
	/// </summary>
	private void ToggleInputState(bool isInputState)
	{
		announceGO.SetVisible(!isInputState);
		inputGO.SetVisible(isInputState);
		
		modifyGO.SetVisible(!isInputState);
		cancelInputGO.SetVisible(isInputState);
		confirmInputGO.SetVisible(isInputState);
	}
	
	protected override void AfterShowView()
	{
		base.AfterShowView();
		ToggleInputState(false);
	}
	
	/// <summary>
	/// Every data update also leaves edit mode, so a refire after confirm or cancel closes the
	/// input.
	/// </summary>
	protected override void UpdateDataAndUI(GroupMainViewData data)
	{
		UpdateUI(data);
		ToggleInputState(false);
	}

	private void UpdateUI(GroupMainViewData data)
	{
		// Nothing is redrawn when either the view data or the group base data is missing.
		if (null == data)
		{
			return;
		}
		GroupBaseData baseData = GroupBaseDataHolder.Instance.get();
		if (null == baseData) return;
		
		titleLabel.text = baseData.GroupName;
		idLabel.text = baseData.Id;

		lvLabel.text = baseData.GroupLevel.ToString();
		
		expLabel.text = string.Format("{0}/{1}", baseData.GroupExp, GroupCfgHelper.getMaxExp(baseData.GroupLevel));
		// Fill ratio of current experience over the level's maximum; for example, 50 of 200 gives
		// 0.25.
		expSlider.value = (float) baseData.GroupExp/(float) GroupCfgHelper.getMaxExp(baseData.GroupLevel);
		resourceLabel.text = baseData.Supplies.ToString();
		annouceLabel.text = baseData.Announcement;
		// The input is reset to the stored announcement on each redraw, so unsent edits are lost.
		input.value = baseData.Announcement;

		guildIconGO.GetComponent<UITexture>().mainTexture = GroupUtil.LoadGroupIcon(baseData.IconId);

		List<GroupMemberData> datas = GroupMemberDataHolder.Instance.getList();
		// Only the entry whose UserId matches the main role sets the post label (key Guild_pos_
		// plus the post number) and the leave and manage buttons; if none matches, they keep their
		// previous state.
		foreach (GroupMemberData item in datas)
		{
			if (item.UserId == GameData.MainRole.UserId)
			{
				guildJob.text = ChineseCfgHelper.instance.GetString($"Guild_pos_{item.Post.ToString()}");
				
				SetLeaveAndManagerBtnState(item.Post);
			}
		}
		 
		// Member count shown against the maximum for the group level, for example 12/30.
		memberLabel.text = datas.Count.ToString() + "/" + GroupCfgHelper.getMaxMemberNum(baseData.GroupLevel);
		StartDonwTimeDonate();
	}

	/// <summary>
	/// Leaders and assistant leaders see the manage button instead of leave; every other post sees
	/// leave instead of manage.
	/// </summary>
	private void SetLeaveAndManagerBtnState(int post)
	{
		if (post == (int) GroupPost.LEADER || post == (int) GroupPost.ASSISTANT_LEADER)
		{
			leaveBtn.gameObject.SetActive(false);
			managerBtn.gameObject.SetActive(true);
		}
		else
		{
			leaveBtn.gameObject.SetActive(true);
			managerBtn.gameObject.SetActive(false);
		}
	}
	
	private void StartDonwTimeDonate()
	{
		// The countdown label is switched on every time, even when it ends up with empty text.
		if (!donateDownTimeLabel.gameObject.activeInHierarchy)
		{
			donateDownTimeLabel.gameObject.SetActive(true);
		}
		
		GroupBaseCfg groupBaseCfg = GroupBaseCfgHelper.instance.getBaseCfg();
		int cdSec = null == groupBaseCfg ? 0 : groupBaseCfg.CanDonateCoolingTime;
		// With no config or no cooldown, the donate button is enabled, the time text is cleared
		// and no tick is scheduled.
		if (null == groupBaseCfg || cdSec <= 0)
		{
			GameUtil.GrayBtn(donateBtn, false);
			donateDownTimeLabel.text = string.Empty;
			timeCancel.DoOnceNull();
			return;
		}
		
		UserGroupData userGroupData = UserGroupDataHolder.Instance.get();
		long nowTime = TimeUtil.GetServerTime();
		long joinTime = userGroupData.JonTime;
		long passTime = nowTime - joinTime;
		// Elapsed milliseconds are truncated to whole seconds before subtracting; for example,
		// cdSec 3600 and 600500 ms since joining gives passSec 600 and 3000 s left.
		int passSec = (int) (passTime/1000);
		int cdRestTime = cdSec - passSec;
		if (cdRestTime <= 0)
		{
			GameUtil.GrayBtn(donateBtn, false);
			donateDownTimeLabel.text = string.Empty;
			timeCancel.DoOnceNull();
			return;
		}
		
		// During cooldown, the button is grayed with grayBtnColor and the label shows the
		// remaining seconds through GetCDTime.
		GameUtil.GrayBtn(donateBtn, true, grayBtnColor);
		donateDownTimeLabel.text = TimeUtil.GetCDTime(cdRestTime, eCDTime.Format);
		timeCancel = timeCancel.DoOnceNull();
		// Schedules the next tick after one second; a fresh UpdateUI cancels any pending one
		// before starting its own.
		timeCancel = MultiTasks.AsynUITask.Run(1f, StartDonwTimeDonate, null);
	}
	
	/// <summary>
	/// Tint for the grayed donate button: full red and blue, no green, alpha 80/255.
	/// </summary>
	private Color grayBtnColor = new Color(1f, 0f, 1f, 80f / 255f);

	/// <summary>
	/// Sets the static ViewID that GetViewID returns and that GroupMainLogic.HideGroupView closes.
	/// </summary>
	public static void InitViewID()
	{
		BaseView<GroupMainView, IGroupMainView, GroupMainViewData>.ViewID = global::ViewID.GroupMainView;
	}

	protected override void BindElements()
	{
	}
	
	protected override void ClearReactiveEvents()
	{
		dip = null;
	}

	protected override void InitReactiveEvents()
	{
		dip = closeEvt.AdhereStream();
	}

	/// <summary>
	/// Each handled type toggles the HotPoint child of its button from the node's default show
	/// state; GROUP_WINDOW_MANAGER_ENTER_GROUP is accepted but changes nothing.
	/// </summary>
	public void SetRedPointState(RedPointNode node)
	{
		switch (node.GetNodeType())
		{
			case RedPointType.GROUP_WINDOW_MANAGER:
				managerBtn.gameObject.FindCom("HotPoint").SetActive(node.IsShow("default"));
				break;
			case RedPointType.GROUP_WINDOW_MANAGER_ENTER_GROUP:
				break;
			case RedPointType.GROUP_WINDOW_SKILL_LEARN:
				skillLeranBtn.gameObject.FindCom("HotPoint").SetActive(node.IsShow("default"));
				break;
            case RedPointType.GROUP_SECRET_ENTRY:
                guildSecretBtn.gameObject.FindCom("HotPoint").SetActive(node.IsShow("default"));
                break;
		}
	}

	/// <summary>
	/// Each setter assigns the onClick of its widget's UIEventListener, so a later call replaces
	/// the earlier action instead of adding to it.
	/// </summary>
	public void SetGuildCopyBtnEvent(Action action)
	{
		UIEventListener.Get(guildCopyBtn.gameObject).onClick = a =>
		{
			action();
		};
	}
	public void SetGuildSecretBTnEvent(Action action) 
	{
		UIEventListener.Get(guildSecretBtn.gameObject).onClick = a =>
		{
			action();
		};
	}
	public void SetMemberCheckBtnEvent(Action action)
	{
		UIEventListener.Get(memberCheckBtn).onClick = a =>
		{
			action();
		};
	}
}
