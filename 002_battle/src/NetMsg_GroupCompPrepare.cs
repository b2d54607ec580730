/*
 * Handles the group-competition prepare hall. Init binds the hall-visit sync type to
 * GroupPrepareHolder, and the Send overloads post requests to the prepare command, calling back
 * only on success.
 */
using System;
using GameFramework;
using groupCompetition;

public class NetMsg_GroupCompPrepare
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_PREPARE_HALL_VISIT_RES, DataSynHelper.WrapSynFunc<GroupPrepareHolder>());
    }

    /// <summary>
    /// Only the request type is set; unlike the group-base requests, no version field is filled.
    /// </summary>
    public static CommonReqMsg getCommonReqMsg(GCRequestType reqType)
    {
        CommonReqMsg reqMsg = new CommonReqMsg();
        reqMsg.reqType = reqType;
        return reqMsg;
    }

    /// <summary>
    /// Wraps a parameterless callback and passes a null failure callback.
    /// </summary>
    public static void Send(CommonReqMsg msgToSend, Action succeCallBack)
    {
        Action<int, string> failUnuse = null;
        Action<CommonRspMsg> succ = (CommonRspMsg obj) => {
            if (succeCallBack != null)
            {
                succeCallBack.Invoke();
            }
        };
        Send(msgToSend, succ, failUnuse);
    }

    public static void Send(CommonReqMsg msgToSend, Action<CommonRspMsg> succeCallBack)
    {
        Send(msgToSend, succeCallBack, null);
    }

    public static void Send(CommonReqMsg msgToSend, Action<CommonRspMsg> succeCallBack, Action<int, string> failedCallBack, bool isBackground = false)
    {
        Action<int, int, CommonRspMsg> succAction = delegate (int arg1, int arg2, CommonRspMsg resp) {
            // Success means rstType equals SUCCESS. Any other type, or a success with no callback,
            // shows tipMsg as text.
            if (resp.rstType == GCResultType.SUCCESS && succeCallBack != null)
            {
                succeCallBack(resp);
            }
            else
            {
                UIMsgTips.ShowText(resp.tipMsg);
            }
        };
        RequestSender.SendMessage<CommonReqMsg, CommonRspMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GC_PREPARE, msgToSend, succAction, failedCallBack);
    }
}
