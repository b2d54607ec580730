/*
 * Opens the guild log view and wires its close button; both entry points first check for a Lua
 * override and, when one exists, call it instead. showLogView requests the log from the server
 * and, only on success, shows the view bound to one static GroupLogViewData, passing
 * InitLogReactiveEvt to subscribe the close button.
 */
using System;
using FRP;
using GameFramework;
using groupproto;

public class GroupLogLogic
{
    /// <summary>
    ///  用一个Action 去收口所有这个frp对这些UIButton事件的监听
    /// </summary>
    private static Action cancelLogBtnsEvt;
    /// <summary>
    /// 公会日志详情view数据源
    /// </summary>
    private static GroupLogViewData groupLogViewData = new GroupLogViewData();

    public static void InitLogReactiveEvt(IGroupLogView view)
    {
        if (CSharpFunctionToLua.Check("GroupLogLogic", "InitLogReactiveEvt"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupLogLogic", "InitLogReactiveEvt", new object[] { view });
            return;
        }
        if (view == null)
        {
            return;
        }
        // The shared cancel action is passed through DoOnceNull before a new close subscription is
        // appended to it, and again inside the handler after the view is closed.
        cancelLogBtnsEvt = cancelLogBtnsEvt.DoOnceNull();
        cancelLogBtnsEvt += GameUtil.SetReactiveHandler( view.OncloseBtnClick, (btn) =>
        {
            UIManager.Instance.CloseView(GroupLogView.GetViewID);
            cancelLogBtnsEvt = cancelLogBtnsEvt.DoOnceNull();
            
        });
    }
    public static void showLogView()
    {
        if (CSharpFunctionToLua.Check("GroupLogLogic", "showLogView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupLogLogic", "showLogView", new object[0]);
            return;
        }
        GroupBaseMgrCommonReqMsg logReq = NetMsg_GroupBase.getCommonReqMsg(RequestType.REQ_GET_GROUP_LOG);
	        
        Action<GroupBaseMgrCommonRspMsg> callback = (GroupBaseMgrCommonRspMsg resp) =>
        {
            if (resp.isSuccess)
            {
                UIMsgTips.ShowText(resp.tipMsg);
                BaseView<GroupLogView, IGroupLogView, GroupLogViewData>.Show(
                    groupLogViewData.DataStream,InitLogReactiveEvt,false);
            }
        };
        // On a failed response the callback does nothing, so the view stays closed and no tip is
        // shown.
        NetMsg_GroupBase.Send(logReq, callback);
    }
}
