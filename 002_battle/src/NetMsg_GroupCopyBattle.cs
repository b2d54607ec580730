/*
 * Sends group-copy battle requests to one command. getBattleReqMsg builds the request, and the
 * Send overloads call the success callback only on success, showing the tip otherwise.
 * SendAndReturn passes every response to its callback untouched. Both sending paths stamp the
 * group-copy version just before sending.
 */
using System;
using GroupCopyBattle;

public class NetMsg_GroupCopyBattle
{
    public static GroupCopyBattleComReqMsg getBattleReqMsg(GroupCopyBattle.RequestType reqType)
    {
        GroupCopyBattleComReqMsg reqMsg = new GroupCopyBattleComReqMsg();
        // Replaced by the group-copy version in both SendAndReturn and Send before the message is
        // sent.
        reqMsg.version = GroupDataVersion.getVersionAsJson();
        reqMsg.reqType = reqType;
        return reqMsg;
    }

    public static void Send(GroupCopyBattleComReqMsg msgToSend, Action succeCallBack)
    {
        Action<GroupCopyBattleComRspMsg> succ = (GroupCopyBattleComRspMsg obj) => {
            if (succeCallBack != null)
            {
                succeCallBack.Invoke();
            }
        };
        Action<int, string> failUnuse = null;
        Send(msgToSend, succ, failUnuse);
    }

    /// <summary>
    /// callBack is invoked without a null check and also receives failed responses, so it must be
    /// non-null and test isSuccess itself; no tip is shown here.
    /// </summary>
    public static void SendAndReturn(GroupCopyBattleComReqMsg msg2Send, Action<GroupCopyBattleComRspMsg> callBack)  {
        string version = GroupCopyDataVersion.getVersionAsJson();
        msg2Send.version = version;
        Action<int, int, GroupCopyBattle.GroupCopyBattleComRspMsg> succAction = delegate (int arg1, int arg2, GroupCopyBattle.GroupCopyBattleComRspMsg resp) {
            callBack(resp);
        };
        RequestSender.SendMessage<GroupCopyBattleComReqMsg, GroupCopyBattleComRspMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE,
            msg2Send, succAction, null, true);
    }

    public static void Send(GroupCopyBattleComReqMsg msgToSend, Action<GroupCopyBattleComRspMsg> succeCallBack)
    {
        Action<int, string> failUnuse = null;
        Send(msgToSend, succeCallBack, failUnuse);
    }

    private static void Send(GroupCopyBattleComReqMsg msgToSend, Action<GroupCopyBattleComRspMsg> succeCallBack, Action<int, string> failedCallBack)
    {
        Action<int, int, GroupCopyBattle.GroupCopyBattleComRspMsg> succAction = delegate (int arg1, int arg2, GroupCopyBattle.GroupCopyBattleComRspMsg resp) {
            // A successful response with no callback also falls to the tip branch.
            if (resp.isSuccess && succeCallBack != null)
            {
                succeCallBack(resp);
            }
            else
            {
                UIMsgTips.Show(resp.tipMsg);
            }
        };
        // Stamped after the callback is built and just before SendMessage, so the version reflects
        // the moment of sending.
        string version = GroupCopyDataVersion.getVersionAsJson();
        msgToSend.version = version;
        RequestSender.SendMessage<GroupCopyBattleComReqMsg, GroupCopyBattleComRspMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE,
            msgToSend, succAction, failedCallBack, true);
    }
}
