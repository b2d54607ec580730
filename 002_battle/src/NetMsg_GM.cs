/*
 * Sends GM console commands and handles two server pushes: GM command results and error info. A
 * successful GM result shows a "SUCCESS" float tip, and other results are only logged. Error info
 * opens an OK message box only for the safe-lock type.
 */
using UnityEngine;
using System;
using DataSyn;
public class NetMsg_GM
{
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.MSG_GM_LOGIN, OnMsgGMCommandData);
		MessageMonitor.AddMessageEvent((int)MsgDef.Command.MSG_ERR_INFO, OnMsgErrCommandData);
    }

   /// <summary>
   /// The content is sent as a GM_COMMAND request on MSG_GM_LOGIN.
   /// </summary>
   public static void SendMsgGMCommand(string content)
    {
        GameDebug.Log("Send GM Message :" + content);
        GMService.MsgGMRequest requestMsg = new GMService.MsgGMRequest();
        requestMsg.gMType = GMService.eGMType.GM_COMMAND;
        requestMsg.content = content;

        System.Action <int, int, GMService.MsgGMResponse> succeAction = null;

        succeAction = (int cmd, int seqID, GMService.MsgGMResponse arg3) =>
            {
                GameDebug.Log(string.Format("GMCommand request success,cmd={0},seqID={1},response={2}",cmd,seqID,arg3));
                // A null response is only logged.
                if (arg3 != null)
                {
                    if (arg3.eGMResultType == GMService.eGMResultType.SUCCESS)
                    {
                        UIFloatTips.Show("SUCCESS");
                    }
                    else
                    {
                        Debug.Log("FAIL ...");
                    }
                }
            };

        // No failure callback is passed, so failed requests get no handling here.
        System.Action<int, string> failAction = null;
        RequestSender.SendMessage<GMService.MsgGMRequest, GMService.MsgGMResponse>(MsgDef.Command.MSG_GM_LOGIN, requestMsg, succeAction, failAction);
    }

    static void OnMsgGMCommandData(int nMsgId, byte[] MsgData)
    {
        Debug.Log("GM command execute ...");
        GMService.MsgGMResponse data = ProtobufHelper.DeSerialize<GMService.MsgGMResponse>(MsgData);
        // The same SUCCESS check and tip as the reply path.
        if (data.eGMResultType == GMService.eGMResultType.SUCCESS)
        {
            Debug.Log("SUCCESS ...");
            UIFloatTips.Show("SUCCESS");

        }
        else
        {
            Debug.Log("FAIL ...");
        }
    }

	//服务器发过来的错误提示处理
	static void OnMsgErrCommandData( int nMsgId, byte[] MsgData )
	{
		MsgErrInfo.MsgErrorInfoResponse data = ProtobufHelper.DeSerialize<MsgErrInfo.MsgErrorInfoResponse>( MsgData );
		// Only safe-lock errors are shown to the player; every other error type is only logged.
		if( data.type == MsgErrInfo.EMsgErrorInfoType.EMET_SAFE_LOCK )
		{
			UIMsgBox.Show( data.msgInfo, "!@#$%^&*()", eMsgBoxType.MB_OK );
		}
		else
		{
			Debug.Log("FAIL ...");
		}
	}
}
