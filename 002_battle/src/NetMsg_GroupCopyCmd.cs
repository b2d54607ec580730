/*
 * Routes group-copy traffic. init binds six sync types in NetMsg_Data_Syn, each to a handler that
 * DataSynHelper.WrapSynFunc builds for the matching holder type. getCmdReqMsg builds a request,
 * and the send overloads post it to the server under GroupCopyCmd. Both public send overloads lead
 * into the private three-argument one. That one shows the response's tipMsg whenever the success
 * callback is not run.
 */
using System;


public class NetMsg_GroupCopyCmd {

    public static void init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.GroupCommonCopyMap,DataSynHelper.WrapSynFunc<GroupCopyMapRecordHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.GroupCommonCopyLevel,DataSynHelper.WrapSynFunc<GroupCopyLevelRecordHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.UserCommonCopyMapRecord,DataSynHelper.WrapSynFunc<UserGroupCopyMapRecordHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.CommonCopyDistReward,DataSynHelper.WrapSynFunc<GroupCopyDistRewardLogHolder>());        
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.CopyDistDropAndApply,DataSynHelper.WrapSynFunc<DropAndApplyRecordHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.CopyDamageRecord,DataSynHelper.WrapSynFunc<ServerCopyDamageRecordHolder>());
    }
    
    public static GroupCopyCmd.GroupCopyCmdReqMsg getCmdReqMsg(GroupCopyCmd.GroupCopyReqType reqType)
    {
        var msgObj = new GroupCopyCmd.GroupCopyCmdReqMsg();        
        // Every request built here carries the current group-copy data version as JSON, next to
        // the request type.
        msgObj.version = GroupCopyDataVersion.getVersionAsJson();
        msgObj.reqType = reqType;
        return msgObj;
    }

    public static void send(GroupCopyCmd.GroupCopyCmdReqMsg msg,Action sucCallBack)
    {
        // Turns a parameterless callback into a typed one. This lambda is never null, so through
        // this overload the tip branch below runs only when isSuccess is false.
        var rspCallBack = new Action<GroupCopyCmd.GroupCopyCmdRspMsg>((rspObj)=>{
            if(sucCallBack != null)
            {
                sucCallBack();
            }
        });
        send(msg, rspCallBack);
    }
    
    
    public static void send(GroupCopyCmd.GroupCopyCmdReqMsg msg, Action<GroupCopyCmd.GroupCopyCmdRspMsg> sucCallBack)
    {
        send(msg, sucCallBack, null);
    }

    private static void send(GroupCopyCmd.GroupCopyCmdReqMsg msg, Action<GroupCopyCmd.GroupCopyCmdRspMsg> sucCallBack, Action<int,string> failCallBack)
    {
        //发送消息
        var callback = new Action<int, int,GroupCopyCmd.GroupCopyCmdRspMsg>((arg1, arg2, rspMsg) =>
        {
            // A successful response with a null callback also falls through to the tip branch.
            if (rspMsg.isSuccess && sucCallBack != null)
            {
                sucCallBack(rspMsg);     
            }
            else
            {
                UIMsgTips.Show(rspMsg.tipMsg);
            }
        });
        var sd = RequestSender.SendMessage<GroupCopyCmd.GroupCopyCmdReqMsg,GroupCopyCmd.GroupCopyCmdRspMsg>(MsgDef.Command.GroupCopyCmd, msg, callback, (System.Action<int,string>)null, false);
    }
}
