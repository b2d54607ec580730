/*
 * Sends guild member-management requests. getCommonReqMsg stamps a request with the group data
 * version as JSON and the request type. The two public Send overloads lead into the private one,
 * which posts the request under GroupMemberCmd. A successful response goes to the caller's
 * callback; otherwise the response's tipMsg is shown.
 */
using groupproto;
using DataSyn;


/// <summary>
/// 公会成员相关请求处理
/// </summary>
public class NetMsg_GroupMember
{
    public static void Init()
    {

        return;
    }

    public static groupproto.GroupMemberMgrCommonReqMsg getCommonReqMsg(groupproto.RequestType reqType)
    {
        var reqMsg = new groupproto.GroupMemberMgrCommonReqMsg();
        reqMsg.version = GroupDataVersion.getVersionAsJson();
        reqMsg.reqType = reqType;
        return reqMsg;
    }

    public static void Send(groupproto.GroupMemberMgrCommonReqMsg msgToSend, System.Action succeCallBack)
    {
        System.Action<int, string> faileCallBack = null;
        // Wraps the parameterless callback in a non-null lambda, so for this overload the tip
        // branch runs only on a failed response.
        Send(msgToSend, (obj) =>
            {
                if (succeCallBack != null)
                {
                    succeCallBack();
                }
            }, faileCallBack);
    }

    public static void Send(groupproto.GroupMemberMgrCommonReqMsg msgToSend, System.Action<groupproto.GroupMemberMgrCommonRspMsg> succeCallBack)
    {
        System.Action<int, string> faileCallBack = null;
        Send(msgToSend, succeCallBack, faileCallBack);
    }

    private static void Send(groupproto.GroupMemberMgrCommonReqMsg msgToSend, 
            System.Action<groupproto.GroupMemberMgrCommonRspMsg> succeCallBack, 
            System.Action<int,string> failedCallBack)
    {
        var recvCallBack = new System.Action<int,int,groupproto.GroupMemberMgrCommonRspMsg>((arg1,arg2, resp) =>
            {
                // If isSuccess is true but no callback was given, the tip is shown instead.
                if(resp.isSuccess && succeCallBack != null)
                {
                    succeCallBack(resp);
                }
                else
                {
                    UIMsgTips.Show(resp.tipMsg);
                }
            });

         // Both public overloads pass null as the failure handler.
         RequestSender.SendMessage<groupproto.GroupMemberMgrCommonReqMsg, groupproto.GroupMemberMgrCommonRspMsg>(MsgDef.Command.GroupMemberCmd,msgToSend,recvCallBack,failedCallBack);
    }
}
