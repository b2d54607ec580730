/*
 * Wires up group data syncs and sends group-management requests. Init binds five sync types to the
 * Syn method of each group data holder singleton and registers GroupMainViewCommand under a
 * command name. The public Send overloads funnel into a private Send that posts to the
 * group-base-management command. That Send calls the success callback only when the response
 * reports success and otherwise shows the response tip.
 */
using System;
using groupproto;
using GameFramework;

public class NetMsg_GroupBase
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO, UserGroupDataHolder.Instance.Syn);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_BASE_INFO, GroupBaseDataHolder.Instance.Syn);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, GroupMemberDataHolder.Instance.Syn);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_APPLICANT, GroupApplyDataHolder.Instance.Syn);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_LOGS, GroupLogDataHolder.Instance.Syn);

        AppFacade.Instance.RegisterCommand("GroupWindowCommand", typeof(GroupMainViewCommand));
    }

    /// <summary>
    /// Each request built here carries the current group data version as JSON along with its
    /// request type.
    /// </summary>
    public static GroupBaseMgrCommonReqMsg getCommonReqMsg(RequestType reqType)
    {
        GroupBaseMgrCommonReqMsg reqMsg = new GroupBaseMgrCommonReqMsg();
        reqMsg.version = GroupDataVersion.getVersionAsJson();
        reqMsg.reqType = reqType;
        return reqMsg;
    }

    /// <summary>
    /// Adapts a parameterless callback; the response object is dropped.
    /// </summary>
    public static void Send(GroupBaseMgrCommonReqMsg msgToSend, Action succeCallBack)
    {
        Action<GroupBaseMgrCommonRspMsg> succ = (GroupBaseMgrCommonRspMsg obj) =>
        {
            if (succeCallBack != null)
            {
                succeCallBack.Invoke();
            }
        };
        Send(msgToSend, succ, null);
    }

    public static void Send(GroupBaseMgrCommonReqMsg msgToSend, Action<GroupBaseMgrCommonRspMsg> succeCallBack)
    {
        Send(msgToSend, succeCallBack, null);
    }

    /// <summary>
    /// Both public overloads pass null for failedCallBack.
    /// </summary>
    static void Send(GroupBaseMgrCommonReqMsg msgToSend, Action<GroupBaseMgrCommonRspMsg> succeCallBack, Action<int, string> failedCallBack)
    {
        Action<int, int, GroupBaseMgrCommonRspMsg> succAction = delegate (int arg1, int arg2, GroupBaseMgrCommonRspMsg resp) {
            // A successful response with a null callback also takes the else branch, so its tipMsg
            // is shown.
            if (resp.isSuccess && succeCallBack != null)
            {
                succeCallBack(resp);
            }
            else
            {
                UIMsgTips.Show(resp.tipMsg);
            }
        };
        RequestSender.SendMessage<GroupBaseMgrCommonReqMsg, GroupBaseMgrCommonRspMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR,
            msgToSend, succAction, failedCallBack);
    }
}
