/*
 * Drives the group dismissal countdown popup. showView seeds the one shared view data with the
 * remaining time, starts a one-second self-rescheduling timer, and opens the view bound to that
 * data's stream. The close button hides everything and stops the timer. The dismiss button sends a
 * cancel-dismiss request, and a successful reply hides the popup. Static fields keep the binding
 * and timer handles across openings.
 */
using System;
using FRP;
using GameFramework;
using DataSyn;
using groupproto;

/*
 * @brief 公会解散倒计时页面
 */
public class GroupCountLogic {
	private static System.Action cancelCountEvt = null;
	private static System.Action timeCancel = null;

	private static GroupCountViewData groupCountViewData = new GroupCountViewData();

	public static void showView() {
		if (CSharpFunctionToLua.Check("GroupCountLogic", "showView")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCountLogic", "showView", new object[0]);
			return;
		}
		// The holder's value is divided by 1000 to get seconds, so 125000 becomes 125.
		// DismissTimeCnt then ticks once straight away, so the first value shown is 124.
		groupCountViewData.DismissLeftTime = (int)GroupBaseDataHolder.Instance.get().DismissLeftTime/1000;
		DismissTimeCnt();
		BaseView<GroupCountView, IGroupCountView, GroupCountViewData>.Show (groupCountViewData.DataStream, delegate(GroupCountView view) {
			InitCountEvt(view);
		});
	}

	public static void InitCountEvt(IGroupCountView view) {
		if (view == null) {
			return;
		}
		cancelCountEvt = cancelCountEvt.DoOnceNull();
		//绑定点击事件
		cancelCountEvt += GameUtil.SetReactiveHandler<UIButton>(view.OncloseBtnClick, (btn) => { 
			//关闭界面
			hideCountView();
			GroupMainLogic.HideGroupView();
			cancelCountEvt = cancelCountEvt.DoOnceNull();
			timeCancel = timeCancel.DoOnceNull();
		});
		cancelCountEvt += GameUtil.SetReactiveHandler<UIButton>(view.OndismissBtnClick, (btn) => {
			//实现取消解散
			reqCancelDismiss();
		});
	}
	/// 取消解散
	static void reqCancelDismiss(){
		GroupBaseMgrCommonReqMsg req = NetMsg_GroupBase.getCommonReqMsg(groupproto.RequestType.CANLE_DISMOSS_GROUP_TYPE);
		System.Action<GroupBaseMgrCommonRspMsg> callback = delegate(GroupBaseMgrCommonRspMsg resp) {
			if(resp.isSuccess){
				UIMsgTips.ShowText(resp.tipMsg);
				groupCountViewData.fireDataUpdate();
				hideCountView();
			}
		};
		NetMsg_GroupBase.Send(req,callback);
	}

	/// 隐藏倒计时界面 
	static void hideCountView() {
		UIManager.Instance.CloseView(GroupCountView.GetViewID, null);
	}

	/// 解散倒计时
	public static void DismissTimeCnt(){
		if (CSharpFunctionToLua.Check("GroupCountLogic", "DismissTimeCnt")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCountLogic", "DismissTimeCnt", new object[0]);
			return;
		}
		// The pending timer is replaced before rescheduling, so only one tick chain runs. Ticks
		// stop when the time reaches 0, e.g. 2, then 1, then 0, then no more.
		timeCancel = timeCancel.DoOnceNull();
		groupCountViewData.countDown();
		groupCountViewData.fireDataUpdate();
		if (groupCountViewData.DismissLeftTime > 0) {
			timeCancel = MultiTasks.AsynUITask.Run (1.0f, DismissTimeCnt);
		}
	}
}
