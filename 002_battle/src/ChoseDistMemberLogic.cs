/*
 * Drives the member-choice popup for one item in one chapter through a single static instance.
 * Chose stores the chapter and item IDs and requests the members' damage; on a successful reply it
 * keeps the data and opens the view with IniteView. Rows in the view call refreshView after a
 * choice, which repeats the request, rebuilds the view with the same IDs and shows a notice. Chose
 * and refreshView first hand off to Lua when CSharpFunctionToLua.Check reports a Lua version.
 */
using System;
using UnityEngine;

public class ChoseDistMemberLogic
{
    /// <summary>
    /// Read from config text 554 once, when the class is first used; rows fill it with the item
    /// name and the role name.
    /// </summary>
    public static string choseDistTips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("554").Text;
    public const string redName = "[ff0000]{0}[-]";

    GroupCopyAdmin.MemberDamageInfo memberData;
    string chaterID;
    int itemID;
    /// <summary>
    /// The one shared instance; the IDs from the last Chose call stay here for later refreshes.
    /// </summary>
    private static ChoseDistMemberLogic logic = new ChoseDistMemberLogic();


    /// <summary>
    /// 请求成员数据
    /// </summary>
    public static void Chose(string chaterID,int itemID)
    {
        if (CSharpFunctionToLua.Check("ChoseDistMemberLogic", "Chose"))
        {
            CSharpFunctionToLua.CallLuaFunction("ChoseDistMemberLogic", "Chose", new object[] { chaterID, itemID });
            return;
        }
       logic.chaterID = chaterID;
       logic.itemID = itemID;
       logic.ApplyMemberInfo();
    }

    /// <summary>
    /// 申请成员信息
    /// </summary>
    void ApplyMemberInfo()
    {
        GroupCopyAdmin.GroupCopyAdminComReqMsg reqMsg = NetMsg_GroupCopyAdmin.getCommonReqMsg(GroupCopyAdmin.RequestType.GET_CHATER_DAMAGE);
        GroupCopyAdmin.ChaterDamageReqMsg chaterDamageReqMsg = new GroupCopyAdmin.ChaterDamageReqMsg();
        chaterDamageReqMsg.itemID = itemID;
        chaterDamageReqMsg.mapId = chaterID;
        reqMsg.damageReqMsg = chaterDamageReqMsg;
        Action<GroupCopyAdmin.GroupCopyAdminComRspMsg> memberInfoCallBack = (rspMsg) =>
        {
            if (rspMsg.isSuccess)
            {
                logic.memberData = rspMsg.damageInfo;
                // IniteView is bound to the shared instance, so it reads the memberData just
                // stored.
                ChoseDistMemberView.Show(logic.IniteView);
            }
        };
        NetMsg_GroupCopyAdmin.Send(reqMsg, memberInfoCallBack);

    }

    void IniteView(ChoseDistMemberView view)
    {
        view.SetCloseBtnDelegate(() =>
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });
        // Passes refreshView as the callback each row runs after its choice request gets a reply.
        view.UpdateView(memberData, logic.chaterID, logic.itemID, refreshView);
    }

    public void refreshView()
    {
        if (CSharpFunctionToLua.Check("ChoseDistMemberLogic", "refreshView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ChoseDistMemberLogic", "refreshView", new object[0]);
            return;
        }
        GroupCopyAdmin.GroupCopyAdminComReqMsg reqMsg = NetMsg_GroupCopyAdmin.getCommonReqMsg(GroupCopyAdmin.RequestType.GET_CHATER_DAMAGE);
        GroupCopyAdmin.ChaterDamageReqMsg chaterDamageReqMsg = new GroupCopyAdmin.ChaterDamageReqMsg();
        chaterDamageReqMsg.itemID = itemID;
        chaterDamageReqMsg.mapId = chaterID;
        reqMsg.damageReqMsg = chaterDamageReqMsg;
        Action<GroupCopyAdmin.GroupCopyAdminComRspMsg> memberInfoCallBack = (rspMsg) =>
        {
            if (rspMsg.isSuccess)
            {
                logic.memberData = rspMsg.damageInfo;
                ChoseDistMemberView.Show(logic.IniteView);
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("555").Text);
            }
        };
        NetMsg_GroupCopyAdmin.Send(reqMsg, memberInfoCallBack);
    }
}
