/*
 * Asks the server for another player's attributes by user id and opens UIOtherRoleInfoView with
 * the info field of the reply.
 */
using ProtoBuf;
using GameFramework;
using UIEventSystem;
using OtherRoleAttr;
using LitJson;

public class NetMsg_OtherRoleInfo
{
    public static void SendOtherUserInfoRequest(string userId)
    {
        OtherRoleAttrRequest req = new OtherRoleAttrRequest();
        req.type = EMsgType.EMT_REQUEST_INFO;
        req.userId = userId;
        // No failure callback is passed; the view opens only from the response callback.
        RequestSender.SendMessage<OtherRoleAttrRequest, OtherRoleAttrResponse>(MsgDef.Command.Method_OtherRoleInfo, req,
            delegate (int cmdId, int seqId, OtherRoleAttrResponse msgRecv)
            {
                OtherRoleAttr.OtherRoleAttr recv = msgRecv.info;
                UIOtherRoleInfoView.Show(recv);
            }, null, false);
    }
}
