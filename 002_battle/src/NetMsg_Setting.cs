/*
 * Sends player-setting requests to the server and, when a response arrives, updates the settings
 * UI according to the kind of request that was sent. Init must run first so that setting data-sync
 * pushes reach SettingDataHolder. Each send builds a MsgSettingRequest, and the success callback
 * captures the request type, so the reply is routed by what was asked rather than by a field in
 * the response. No failure handler is passed, so failed requests cause no UI change here.
 */
using GameFramework;
using NSGameData;
using System;
using UnityEngine;
using UIEventSystem;

public class NetMsg_Setting
{
    /// <summary>
    /// 注册协议
    /// </summary>
    public static void Init()
    {
        // Routes SettingSyn data-sync pushes to the holder singleton's handler; this runs apart
        // from the request path below.
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SettingSyn, SettingDataHolder.Instance.SynSettingData);
    }

    public static void SendMsgSettingRequestByInt(int requestType, string msg)
    {
        // The int is cast straight to the enum with no range check, so a value outside it is sent
        // as is and matches no case in the response switch.
        SendMsgSettingRequest((PlayerSetting.eSettingRequestType)requestType, msg);
    }

    /// <summary>
    /// 发送设置请求
    /// </summary>
    /// <param name="requestType"></param>
    /// <param name="msg"></param>
    public static void SendMsgSettingRequest(PlayerSetting.eSettingRequestType requestType, string msg)
    {
        var RequestMsg = new PlayerSetting.MsgSettingRequest();
        RequestMsg.requestType = requestType;
        RequestMsg.content = msg;

        // Runs only on a successful round trip; a null response is logged and otherwise ignored.
        Action<int, int, PlayerSetting.MsgSettingResponse> sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "MsgSetting request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg != null)
            {
                switch (requestType)
                {
                    case PlayerSetting.eSettingRequestType.GET_DATA:
                    // Both request kinds share one path: store the remaining time, rebuild the
                    // head and head-box lists, then open the settings view, so the lists are
                    // filled before it shows.
                    case PlayerSetting.eSettingRequestType.EETYPE_PRIVILEGE_REQUEST:
                        SettingDataMgr.GetMyself().setTimeLeft(RecvMsg.timeLeft);
                        SettingDataMgr.GetMyself().setHeadList();
                        SettingDataMgr.GetMyself().setHeadBoxList();
                        UIClientSettingLogic.Show();
                        break;
                    case PlayerSetting.eSettingRequestType.RENAME:
                        // Only rename checks resultType; on failure the response info is appended
                        // to the configured text for key "121".
                        if (RecvMsg.resultType == PlayerSetting.eSettingResultType.SUCCESS)
                        {
                            var newName = RecvMsg.info;
                            UIClientSettingLogic.SetName(newName);
                            UIClientSettingLogic.HideRenameView();
                            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("120").Text);
                            UIEventMgr.Raise(NetMsgSettingEvent.NameChange.ToString(), null);
                        }
                        else
                        {
                            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("121").Text + RecvMsg.info);
                        }
                        break;
                    // Head and head-box changes take the new value from info without checking
                    // resultType, then close their picker and raise HeadInfoChange for listeners.
                    case PlayerSetting.eSettingRequestType.CHANGE_HEAD:
                        var newHead = RecvMsg.info;
                        UIClientSettingLogic.SetHead(newHead);
                        UIClientSettingLogic.HideChooseHeadView();
                        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("122").Text);
                        UIEventMgr.Raise(NetMsgSettingEvent.HeadInfoChange.ToString(), null);
                        break;
                    case PlayerSetting.eSettingRequestType.CHANGE_HEADBOX:
                        var newHeadBox = RecvMsg.info;
                        UIClientSettingLogic.SetHeadBox(newHeadBox);
                        UIClientSettingLogic.HideHeadBoxView();
                        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("123").Text);
                        UIEventMgr.Raise(NetMsgSettingEvent.HeadInfoChange.ToString(), null);
                        break;
                    case PlayerSetting.eSettingRequestType.EETYPE_FRIENT_VERIFY:
                        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("124").Text);
                        break;
                }
            }
        };

        Action<int, string> failedResponse = null;

        RequestSender.SendMessage<PlayerSetting.MsgSettingRequest, PlayerSetting.MsgSettingResponse>(MsgDef.Command.PLAYER_SETTING_REQUEST, RequestMsg, sucessResponse, failedResponse);
    }
}
