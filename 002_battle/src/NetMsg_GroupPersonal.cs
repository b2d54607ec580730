/*
 * Sends guild personal requests. getCommonReqMsg builds a request carrying the group data version
 * as JSON and the request type. The public Send overloads post it through the private Send under
 * GroupPersonalCmd. The private Send's receive callback hands a successful response to the
 * caller's callback. In every other case it shows the response's tipMsg, including a success that
 * arrives with no callback.
 */
using groupproto;
using DataSyn;

public class NetMsg_GroupPersonal
{
    public static void Init()
    {

        return;
    }
    
    public static groupproto.GroupPersonalCommonReqMsg getCommonReqMsg(groupproto.RequestType reqType)
    {
        var reqMsg = new groupproto.GroupPersonalCommonReqMsg();
        reqMsg.version = GroupDataVersion.getVersionAsJson();
        reqMsg.reqType = reqType;
        return reqMsg;
    }
    
    /// <summary>
    /// 发送后台请求
    /// </summary>
    /// <param name="msgToSend">Message to send.</param>
    /// <param name="succeCallBack">Succe call back.</param>
    public static void Send(groupproto.GroupPersonalCommonReqMsg msgToSend, System.Action succeCallBack)
    {
        System.Action<int, string> faileCallBack = null;
        // The parameterless callback is wrapped in a lambda that is never null, so through this
        // overload the tip path is reached only when isSuccess is false.
        Send(msgToSend, (obj) =>
            {
                if (succeCallBack != null)
                {
                    succeCallBack();
                }
            }, faileCallBack);
    }
    
    /// <summary>
    /// 发送后台请求
    /// </summary>
    /// <param name="msgToSend">Message to send.</param>
    /// <param name="succeCallBack">Succe call back.</param>
    public static void Send(groupproto.GroupPersonalCommonReqMsg msgToSend, System.Action<groupproto.GroupPersonalCommonRspMsg> succeCallBack)
    {
        System.Action<int, string> faileCallBack = null;
        // Like the other public overload, this one passes a null failure handler.
        Send(msgToSend, succeCallBack, faileCallBack);
    }

    /// <summary>
    /// 发送后台请求
    /// </summary>
    /// <param name="msgToSend">Message to send.</param>
    /// <param name="succeCallBack">Succe call back.</param>
    private static void Send(groupproto.GroupPersonalCommonReqMsg msgToSend, 
            System.Action<groupproto.GroupPersonalCommonRspMsg> succeCallBack, 
            System.Action<int,string> failedCallBack)
    {
        var recvCallBack = new System.Action<int,int,groupproto.GroupPersonalCommonRspMsg>((arg1,arg2, resp) =>
            {
                // Success and a non-null callback are both needed; otherwise the tip text from the
                // response is shown.
                if(resp.isSuccess && succeCallBack != null)
                {
                    succeCallBack(resp);
                }
                else
                {
                    UIMsgTips.Show(resp.tipMsg);
                }
            });

        // failedCallBack is handed to RequestSender unchanged.
        RequestSender.SendMessage<groupproto.GroupPersonalCommonReqMsg, groupproto.GroupPersonalCommonRspMsg>(MsgDef.Command.GroupPersonalCmd,msgToSend,recvCallBack,failedCallBack);

    }
}
