/*
 * Guild ranking entry points, each first handed to Lua when CSharpFunctionToLua has an override.
 * ShowGroupRank sends a Get_GroupList request. On success it stores the rank response in the
 * shared GroupRankViewData and opens GroupRankView with its DataStream. It passes InitRankEvt so
 * that the close button is wired. A failed request opens nothing.
 */
using System;
using GameFramework;
using groupproto;
using ProtoBuf;


/// <summary>
/// 工会排名
/// </summary>
public class GroupRankLogic
{

    /// <summary>
    /// Unsubscribe actions for the close handler, cleared before each new wiring and when closing.
    /// </summary>
    private static Action cancelRankEvt;

	/// <summary>
	/// One instance is reused for every opening, so each successful response replaces the last.
	/// </summary>
	private static GroupRankViewData groupRankViewData = new GroupRankViewData();

    public static void InitRankEvt(IGroupRankView view)
    {
        if (CSharpFunctionToLua.Check("GroupRankLogic", "InitRankEvt"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupRankLogic", "InitRankEvt", view);
            return;
        }

        if (view == null)
        {
            return;
        }

        cancelRankEvt = cancelRankEvt.DoOnceNull();

        // The handler closes the view first and then drops its own subscription.
        cancelRankEvt += GameUtil.SetReactiveHandler(view.OncloseBtnClick, (btn) => {
            UIManager.Instance.CloseView(GroupRankView.GetViewID);
            cancelRankEvt = cancelRankEvt.DoOnceNull();
        });
    }

    public static void ShowGroupRank()
    {
        if (CSharpFunctionToLua.Check("GroupRankLogic", "ShowGroupRank"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupRankLogic", "ShowGroupRank");
            return;
        }

        GroupPersonalCommonReqMsg reqMsg = NetMsg_GroupPersonal.getCommonReqMsg(RequestType.Get_GroupList);
        Action<GroupPersonalCommonRspMsg> rspHandle = delegate(GroupPersonalCommonRspMsg resp){
            if (resp.isSuccess) {
				groupRankViewData.GroupRankRspMsg = resp.getGroupRankRsp;
                GroupRankView.Show(groupRankViewData.DataStream, InitRankEvt);
            }
        };
        NetMsg_GroupPersonal.Send(reqMsg, rspHandle);
    }
}
