/*
 * Sends group-copy administration requests. getCommonReqMsg builds a request, and both public Send
 * overloads funnel into a private Send that posts to the admin command. That Send calls the
 * success callback only on a successful response and otherwise shows its tip.
 */
using System;
using GroupCopyAdmin;

public class NetMsg_GroupCopyAdmin
{
    public static GroupCopyAdminComReqMsg getCommonReqMsg(GroupCopyAdmin.RequestType reqType)
    {
        GroupCopyAdminComReqMsg reqMsg = new GroupCopyAdminComReqMsg();
        // Send overwrites this group version with the group-copy version before sending, so this
        // value is not what Send transmits.
        reqMsg.version = GroupDataVersion.getVersionAsJson();
        reqMsg.reqType = reqType;
        return reqMsg;
    }

    public static void Send(GroupCopyAdminComReqMsg msgToSend, Action succeCallBack)
    {
        Action<GroupCopyAdminComRspMsg> succ = (GroupCopyAdminComRspMsg obj) => {
            if (succeCallBack != null)
            {
                succeCallBack.Invoke();
            }
        };
        Action<int, string> failUnuse = null;
        Send(msgToSend, succ, failUnuse);
    }

    public static void Send(GroupCopyAdminComReqMsg msgToSend, Action<GroupCopyAdminComRspMsg> succeCallBack)
    {
        Action<int, string> failUnuse = null;
        Send(msgToSend, succeCallBack, failUnuse);
    }

    private static void Send(GroupCopyAdminComReqMsg msgToSend, Action<GroupCopyAdminComRspMsg> succeCallBack, Action<int, string> failedCallBack)
    {
        Action<int, int, GroupCopyAdminComRspMsg> succAction = delegate (int arg1, int arg2, GroupCopyAdminComRspMsg resp) {
            // A success with a null callback still shows tipMsg.
            if (resp.isSuccess && succeCallBack != null)
            {
                succeCallBack(resp);
            }
            else
            {
                UIMsgTips.Show(resp.tipMsg);
            }
        };
        // Set just before sending, so the message carries the group-copy version current at send
        // time.
        string version = GroupCopyDataVersion.getVersionAsJson();
        msgToSend.version = version;
        RequestSender.SendMessage<GroupCopyAdminComReqMsg, GroupCopyAdminComRspMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN,
            msgToSend, succAction, failedCallBack, true);
    }
}
