/*
 * Handles sign-in traffic on the PLAYER_SIGN command, both as pushed messages and as replies to
 * requests this class sends. Both routes end in the same response handler, which switches on the
 * result type to update SignDataMgr and open or refresh the sign views. Pushed messages arrive as
 * raw bytes and are deserialized with protobuf before that handler runs.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;
using UIEventSystem;
using NSGameData;

public class NetMsg_Sign
{

    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.PLAYER_SIGN, OnMsgSignData);
    }

    /// <summary>
    /// signId defaults to null for request types that name no specific entry; no failure handler is
    /// supplied.
    /// </summary>
    public static void sendSignMsg(SignService.ERequestType requestType, string signId = null)
    {
        var RequestMsg = new SignService.MsgSignRequest();
        RequestMsg.signId = signId;
        RequestMsg.requestType = requestType;
        Action<int, int, SignService.MsgSignResponse> sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "sendSignMsg request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg == null)
            {
                return;
            }
            // Replies go through the same handler as pushes, so both update state the same way.
            OnMsgSignData(RecvMsg);
        };

        Action<int, string> failedResponse = null;

        RequestSender.SendMessage<SignService.MsgSignRequest, SignService.MsgSignResponse>(MsgDef.Command.PLAYER_SIGN, RequestMsg, sucessResponse, failedResponse);
    }

    static void OnMsgSignData(int nMsgId, System.Byte[] MsgData)
    {
        var RecvMsg = ProtobufHelper.DeSerialize<SignService.MsgSignResponse>(MsgData);
        OnMsgSignData(RecvMsg);
    
    }

    static void OnMsgSignData(SignService.MsgSignResponse RecvMsg)
    {
        List<string> signDataTagList = null;
        bool success = false;
        switch (RecvMsg.resultype)
        {
            case SignService.EResultType.ERT_SIGN_INFO_RECORD:
                signDataTagList = RecvMsg.tagSignData;
                // The record case only stores the data; unlike ERT_SIGN_FINISH it does not open
                // the view.
                success = SignDataMgr.GetMyself().DealWithSignData(RecvMsg);

                break;
            case SignService.EResultType.ERT_SIGN_FINISH:
                signDataTagList = RecvMsg.tagSignData;
                success = SignDataMgr.GetMyself().DealWithSignData(RecvMsg);
                if (success)
                {
                    UISignLogic.ShowView();
                }
                else
                {
                    Debug.Log("签到数据返回出错，具体签到数据请看Log");
                }
                break;
            case SignService.EResultType.ERT_SIGN_DIAMOND_SIGN:
                signDataTagList = RecvMsg.tagSignData;
                string signid = UISignLogic.GetCurrentSignId();
                var record = SignDataMgr.GetMyself().signRecords;
                // The flag starts true and becomes false only when the current sign id already has
                // record value 2; it is read before DealWithSignData applies this response, so it
                // reflects the earlier record.
                bool isBuqian = true;
                if (record != null && record.ContainsKey(signid))
                {
                    isBuqian = record[signid] != 2;
                }
                SignDataMgr.GetMyself().DealWithSignData(RecvMsg);
                UISignGainItemLogic.ShowView(isBuqian);
                // Signing is marked unavailable after the gain view opens.
                SignDataMgr.GetMyself().setSignable(false);

                break;
            case SignService.EResultType.ERT_SIGN_REWARD_REQUEST:
                // The reward view gets the reward id held before this response; the fields are
                // overwritten only afterwards, and the sign view then refreshes with the new
                // counts.
                UISignGainItemLogic.ShowSignRewardView(SignDataMgr.GetMyself().currentSignRewardId);
                SignDataMgr.GetMyself().signNum = RecvMsg.signNum;
                SignDataMgr.GetMyself().currentSignRewardId = RecvMsg.currentSignRewardId;
                SignDataMgr.GetMyself().requireSignNum = RecvMsg.requireSignNum;
                UISignLogic.RefreshSignView();
                break;
            case SignService.EResultType.ERT_SIGN_DIAMOND_NOT_ENOUGH:
                UISignLogic.ShowNotEnoughDiamond();
                break;
            case SignService.EResultType.ERT_SIGN_FAIL:
                UISignLogic.ShowError();
                break;
            case SignService.EResultType.ERT_SIGN_REWARD_FAIL:
                UIMsgTips.Show(RecvMsg.resultMsg);
                break;
            // Any other result type shows the configured text for key "125".
            default:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("125").Text);
                break;
        }
    }
}
