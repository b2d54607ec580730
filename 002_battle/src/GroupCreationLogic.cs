/*
 * Runs the group creation screen, which has join, create and inquiry tabs over one shared
 * GroupCreationViewData. Each public method first asks CSharpFunctionToLua whether a Lua version
 * is registered under the same class and method name. If so, it forwards its arguments there and
 * skips the C# body. ShowCreateView fetches hot recommendations before opening the view.
 * InitReactiveEvt then wires the view's streams to handlers that update the shared data, send
 * group requests and fire an update on the shared stream. The icon and name editor views are
 * opened on that same stream.
 */
using System;
using FRP;
using GameFramework;
using DataSyn;
using groupproto;

/*
 * @brief 创建界面
 */
public class GroupCreationLogic {

	/// <summary>
	/// Holds the combined unsubscribe actions of the current view's bindings. It is reset before
	/// rebinding and again whenever the view closes.
	/// </summary>
	private static System.Action createCancelEvt = null;

	private static GroupCreationViewData groupCreationViewData = new GroupCreationViewData();

	/// <summary>
	/// 设置创建名字
	/// </summary>
	public static void setCreateName(string groupName) {
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "setCreateName")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "setCreateName", new object[]{ groupName });
			return;
		}
		// Only stores the name; nothing reaches the view until a data update is fired.
		groupCreationViewData.CreateName = groupName;
	}
	/// <summary>
	/// 设置创建图标
	/// </summary>
	public static void setCreateIcon(string icon) {
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "setCreateIcon")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "setCreateIcon", new object[]{ icon });
			return;
		}
		groupCreationViewData.CreateIcon = icon;
	}

	public static void ShowCreateView() {
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "ShowCreateView")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "ShowCreateView", new object[0]);
			return;
		}
		// The view is opened only from the recommendation response, so the list is already filled
		// when it appears. On every open the tab is reset to Join and the recommendation type to
		// HOT.
		Action callBack = ()=>{
			groupCreationViewData.GroupRecommentType = GroupRecommentType.HOT;
			groupCreationViewData.CreateViewTab = TabType.Join;
			BaseView<GroupCreationView, IGuildCreationView, GroupCreationViewData>.Show (groupCreationViewData.DataStream, (GroupCreationView viewResult) => {
				InitReactiveEvt(viewResult);
			});
		};
		reqRecommendGroups(GroupRecommentType.HOT,callBack);
	}

	/// <summary>
	/// 使数据生效
	/// </summary>
	public static void fireDataUpdate(){
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "fireDataUpdate")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "fireDataUpdate", new object[0]);
			return;
		}
		groupCreationViewData.fireDataUpdate();
	}
	/// <summary>
	/// 初始化事件流
	/// </summary>
	/// <param name="view">View.</param>
	public static void InitReactiveEvt(IGuildCreationView view) {
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "InitReactiveEvt")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "InitReactiveEvt", new object[]{ view });
			return;
		}

		if (view == null) {
			return;
		}

		createCancelEvt = createCancelEvt.DoOnceNull();
		//绑定点击事件
		createCancelEvt += view.OnCloseBtnClick.Subscribe((btn,isClose) => { 
			createCancelEvt = createCancelEvt.DoOnceNull();
			if (isClose) {
				return;
			}
			UIManager.Instance.CloseView (GroupCreationView.GetViewID(), null);
		});
		createCancelEvt += GameUtil.SetReactiveHandler<UIToggle> (view.OnRandomClick, RandomCommendHandler);
		createCancelEvt += GameUtil.SetReactiveHandler<UIToggle> (view.OnRankClick, RankCommendHandler);
		createCancelEvt += GameUtil.SetReactiveHandler<UIButton> (view.OnRefreshClick, RefreshHandler);
		createCancelEvt += GameUtil.SetReactiveHandler<UIButton> (view.OnModifyClick, ModifyHandler);
		createCancelEvt += GameUtil.SetReactiveHandler<string> (view.OnCreateClick, CreateGuildHandler);
		createCancelEvt += GameUtil.SetReactiveHandler<string> (view.OnInquiryClick, InquiryGuildHandler);
		createCancelEvt += GameUtil.SetReactiveHandler<UIToggle>(view.OnJoinTabClick, (toggle) => {
			ToggleSettingViewTab(toggle, TabType.Join);
		});
		createCancelEvt += GameUtil.SetReactiveHandler<UIToggle>(view.OnCreateTabClick, (toggle) => {
			ToggleSettingViewTab(toggle, TabType.Create);
		});
		createCancelEvt += GameUtil.SetReactiveHandler<UIToggle>(view.OnInquiryTabClick, (toggle) => {
			ToggleSettingViewTab(toggle, TabType.Inquiry);
		});
		createCancelEvt += GameUtil.SetReactiveHandler<string> (view.OnApplyClick, ApplyGuildHandler);

		// On logout the stored inquiry result is set to null. The handler also rechecks that the
		// event name is the logout one before acting.
		UIEventSystem.UIEventMgr.Register (Main.GameMainEvent.OnLogout.ToString (), (type, arg) => {
			if(type.Equals(Main.GameMainEvent.OnLogout.ToString())){//登出，FindResult清空
				groupCreationViewData.FindResult = null;
			}
		});
	}

	//点击了随机推荐按钮
	static void RandomCommendHandler(UIToggle btn){
		// A toggle switching off is ignored. Only switching on changes the recommendation type and
		// triggers a refresh.
		if (!btn.value) {
			return;
		}
		groupCreationViewData.GroupRecommentType = GroupRecommentType.HOT;
		RefreshHandler(null);
	}
	//点击了排行推荐按钮
	static void RankCommendHandler(UIToggle btn){
		if (!btn.value) {
			return;
		}
		groupCreationViewData.GroupRecommentType = GroupRecommentType.RANK_RECOMMENT;
		RefreshHandler(null);
	}
	//点击了刷新按钮
	static void RefreshHandler(UIButton btn = null){
		// Re-requests whatever recommendation type is currently stored, with no follow-up
		// callback.
		GroupRecommentType groupRecommentType = groupCreationViewData.GroupRecommentType;
		reqRecommendGroups (groupRecommentType,null);
	}
	//刷新请求
	static void reqRecommendGroups(GroupRecommentType groupRecommentType,System.Action callBack){
		//发送刷新请求
		System.Action<GroupPersonalCommonRspMsg> callback = delegate(GroupPersonalCommonRspMsg resp) {
			// The response's list replaces the stored one before the optional follow-up runs, so
			// ShowCreateView's callback sees fresh data.
			groupCreationViewData.RecomandList = resp.groupRecommentRsp.groupSimpleInfo;
			groupCreationViewData.fireDataUpdate ();
			if(callBack != null){
				callBack();
			}
		};
		GroupPersonalCommonReqMsg req = NetMsg_GroupPersonal.getCommonReqMsg (groupproto.RequestType.GROUP_RECOMMEND_TYPE);
		GroupRecommentReqMsg recommentReq = new GroupRecommentReqMsg ();
		recommentReq.recommentType = groupRecommentType;
		req.groupRecommentReq = recommentReq;
		NetMsg_GroupPersonal.Send (req, callback);
	}

	static void ModifyHandler(UIButton btn){
		showGroupModifyIconView ();
	}
	public static void showGroupModifyIconView(){
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "showGroupModifyIconView")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "showGroupModifyIconView", new object[0]);
			return;
		}
		// The icon picker shares the creation data stream, and GroupModifyIconLogic sets up its
		// bindings.
		BaseView<GroupModifyIconView, IGroupModifyIconView, GroupCreationViewData>.Show (groupCreationViewData.DataStream, (GroupModifyIconView viewResult) => {
			GroupModifyIconLogic.InitCreateIconSelectReactiveEvt (viewResult);
		},false);
	}
	public static void showGroupModifyNameView(){
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "showGroupModifyNameView")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "showGroupModifyNameView", new object[0]);
			return;
		}
		// The name editor likewise shares the creation data stream.
		BaseView<GroupModifyNameView, IGroupModifyNameView, GroupCreationViewData>.Show (groupCreationViewData.DataStream, (GroupModifyNameView viewResult) => {
			GroupModifyNameLogic.InitChangeView (viewResult);
		},false);
	}

	/// <summary>
	/// 执行创建公会
	/// </summary>
	static void CreateGuildHandler(string groupName){
		// The name is stored before validation, so even an empty name overwrites CreateName.
		groupCreationViewData.CreateName = groupName;
		string groupIcon = groupCreationViewData.CreateIcon;
		if (string.IsNullOrEmpty (groupName)) {
			UIMsgTips.Show(ChineseCfgHelper.instance.GetString("GUILD_CREATE_EMPTYNAME"));
			return;
		}
		FP.Tuple<eSpecialItemId, int> consumeInfo = GroupCfgHelper.Intance.consumeInfo;
		//消耗检查
		if (GameUtil.checkEnoughByType (consumeInfo.p1, consumeInfo.p2)) {
			return;
		}
		CreateGroupReqMsg createMsg = new CreateGroupReqMsg ();
		createMsg.groupName = groupName;
		createMsg.icon = groupIcon;
		GroupBaseMgrCommonReqMsg req = NetMsg_GroupBase.getCommonReqMsg (groupproto.RequestType.CREATE_GROUP_TYPE);
		req.createGroupReq = createMsg;

		// When the response arrives, the group main view is shown with no follow-up action.
		System.Action<GroupBaseMgrCommonRspMsg> callback = delegate(GroupBaseMgrCommonRspMsg resp) {
			GroupMainLogic.ShowGroupView(null);
		};
		NetMsg_GroupBase.Send (req, callback);
	}
	/// <summary>
	/// 查询公会
	/// </summary>
	static void InquiryGuildHandler(string groupID){
		// An empty ID shows the text of code-config entry 649 and sends nothing.
		if (string.IsNullOrEmpty (groupID)) {
			UIMsgTips.ShowText (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("649").Text);
			return;
		}
		FindGroupReqMsg findReq = new FindGroupReqMsg ();
		findReq.groupId = groupID;

		GroupPersonalCommonReqMsg req = NetMsg_GroupPersonal.getCommonReqMsg (groupproto.RequestType.FIND_GROUP_TYPE);
		req.findGroupReq = findReq;

		System.Action<GroupPersonalCommonRspMsg> callback = delegate(GroupPersonalCommonRspMsg resp) {
			if(resp.isSuccess){
				UIMsgTips.ShowText (resp.tipMsg);
				FindGroupRspMsg findRsp = resp.findGroupRsp;
				// Only a successful lookup stores the found group and fires an update. A failed
				// lookup leaves the previous result in place.
				groupCreationViewData.FindResult = findRsp.groupSimpleInfo;
				groupCreationViewData.fireDataUpdate ();
			}
		};
		NetMsg_GroupPersonal.Send (req, callback);
	}

	static void ToggleSettingViewTab(UIToggle toggle, TabType tab) {
		// A toggle turning off is ignored. Turning on stores the tab and fires an update.
		if(!toggle.value){
			return;
		}
		groupCreationViewData.CreateViewTab = tab;
		groupCreationViewData.fireDataUpdate();
	}


	/// <summary>
	/// 申请公会
	/// </summary>
	/// <param name="groupID">Group ID.</param>
	public static void ApplyGuildHandler(string groupID){
		if (CSharpFunctionToLua.Check("GroupCreationLogic", "ApplyGuildHandler")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCreationLogic", "ApplyGuildHandler", new object[]{ groupID });
			return;
		}
		// An empty ID only logs code-config entry 650 as an error and sends nothing.
		if (string.IsNullOrEmpty (groupID)) {
			GameDebug.LogError (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("650").Text);
			return;
		}
		ApplyJoinGroupReqMsg applyMsg = new ApplyJoinGroupReqMsg ();
		applyMsg.groupId = groupID;
		
		GroupPersonalCommonReqMsg req = NetMsg_GroupPersonal.getCommonReqMsg (groupproto.RequestType.APPLY_JOIN_GROUP_TYPE);
		req.applyJoinGroupReq = applyMsg;
		
		System.Action<GroupPersonalCommonRspMsg> callback = delegate(GroupPersonalCommonRspMsg resp) {
			if (resp.isSuccess) {
				UIMsgTips.ShowText (resp.tipMsg);
				//请求刷新界面数据
				groupCreationViewData.fireDataUpdate ();
				EnterGroupMainView();
			}
		};
		NetMsg_GroupPersonal.Send(req, callback);
	}

	static void EnterGroupMainView(){
		// The creation view is closed from the callback passed to ShowGroupView. Nothing happens
		// when no group is recorded yet.
		if(UserGroupDataHolder.Instance.hasGroup()){
			GroupMainLogic.ShowGroupView(()=>{
				UIManager.Instance.CloseView(GroupCreationView.GetViewID(), null);
			});
		}
	}

}
