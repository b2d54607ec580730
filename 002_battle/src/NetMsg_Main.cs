/*
 * Wires the main-screen service into the network layer. Init registers a handler for pushed
 * main-service messages and two data-sync handlers. sendMainMsg sends a typed request, and its
 * reply goes into the same response handler. Both paths end in OnMsgMainData(MsgMainResponse),
 * which branches first on the result type and, for accepted requests, on the request type echoed
 * back in the response. It then updates privilege counts or opens purchase and tip UI. Init must
 * run before pushed messages or sync updates can be handled.
 */
using System;
using GameFramework;
using MainMsg;
using Privilege;
using ProtoBuf;
using UnityEngine;
using LitJson;
using LumenWorks.Framework.IO.Csv;
using UIEventSystem;
using UnityEngine.UI;

/// <summary>
/// 主界面
/// </summary>
public class NetMsg_Main
{
    /// <summary>
    /// Reply callback for sendMainMsg. It is built on the first send and reused by every later one,
    /// so all replies share one handler.
    /// </summary>
    static System.Action<int, int, MainService.MsgMainResponse> _onRspRequestMainMsg;

    static string host = "127.0.0.1";
    static int port = 8080;
    public static void Init()
    {

        // Pushed messages with this command id arrive as raw bytes and are routed to the
        // byte-array overload of OnMsgMainData.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.MethodId_Main, OnMsgMainData);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.COMM_ADD_ONE_USER_PRIVILEGE, NSGameData.GameData.Instance.PowerInfoSynAction);
        // Fight-info syncs go through a wrapper produced for FSUserHeroGlobalDataHolder rather
        // than a hand-written handler.
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.Comm_USER_FIGHT_INFO, DataSynHelper.WrapSynFunc<FSUserHeroGlobalDataHolder>());
    }

    public static void sendMainMsg(MainService.EMainServiceType requestType)
    {
        MainService.MsgMainRequest msg = new MainService.MsgMainRequest();
        msg.requestType = requestType;
        // The delegate is built only while the cache is null; it logs the reply and passes only
        // non-null responses on to OnMsgMainData.
        if (_onRspRequestMainMsg == null)
        {
            _onRspRequestMainMsg = delegate(int cmd, int seqID, MainService.MsgMainResponse arg3)
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "sendMainMsg request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);

                if (arg3 != null)
                {
                    OnMsgMainData(arg3);
                }
            };
        }
        System.Action<int, int, MainService.MsgMainResponse> request = _onRspRequestMainMsg;
        System.Action<int, string> _onReqFailed = null;//注意这里，如果不需要处理，为null
        RequestSender.SendMessage<MainService.MsgMainRequest, MainService.MsgMainResponse>(MsgDef.Command.MethodId_Main, msg, request, _onReqFailed);
    }

    static void OnMsgMainData(int nMsgId, byte[] MsgData)
    {
       // Deserializes the payload as MsgMainResponse so pushed messages and request replies are
       // handled by the same overload.
       MainService.MsgMainResponse RecvMsg =  ProtobufHelper.DeSerialize<MainService.MsgMainResponse>(MsgData);

       OnMsgMainData(RecvMsg);
    }

    static void OnMsgMainData(MainService.MsgMainResponse RecvMsg)
    {
        // Result types without a case here are ignored.
        switch (RecvMsg.eMainResultType)
        {
            case MainService.EMainResultType.EMRT_BUY_PLAYERPOWER_SUCCESS:
                // On a successful power purchase the remaining-times privilege is refreshed. With
                // no purchase config in the reply, CheckCntByLeftCnt is called with 0; otherwise
                // CheckCnt gets the server's times value.
                int leftCnt = 0;
                if (null == RecvMsg || null == RecvMsg.tagCfgBuyPower)  //判断传过来的购买体力的信息是不是为空可以保证没有按了购买后出现一个空的，因为没有修改到主购买体力界面的ui
                {
                    PrivilegeDataMgr.CheckCntByLeftCnt(LoginPrivilegeNames.BuyHardProRemainTimes, 0, out leftCnt);
                }
                else
                {
                    int tSetCnt = RecvMsg.tagCfgBuyPower.times;
                    PrivilegeDataMgr.CheckCnt(LoginPrivilegeNames.BuyHardProRemainTimes, tSetCnt, out leftCnt);
                }
                break;
            case MainService.EMainResultType.EMRT_FAIL_VIROGORPOWER:
                GameUtil.ShowBuyTipByType(eSpecialItemId.Gold, CodeChineseHelper.instance.GetCfg("40").Text);
                break;
            case MainService.EMainResultType.EMRT_FAIL_MAX_EMOTION:         //超出上限不可购买
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("103").Text);
                break;
            case MainService.EMainResultType.EMRT_ACCEPT:
                // An accepted request is dispatched on the request type echoed back in the
                // response; request types without a case do nothing.
                switch (RecvMsg.request.requestType)
                {
                    case MainService.EMainServiceType.EMST_CONTINUOUS_COIN_CLOSE_VIEW:
                        {
                            UIContinuousGoldpointLogic.instance.Show(RecvMsg.tagCfgBuyCoin);
                            break;
                        }
                    case MainService.EMainServiceType.EMST_CONTINUOUS_BUY_COIN:
                        {
                            UIGoldpointLogic.instance.ContinuousBuySuccess(RecvMsg.allTagCfgBuyCoin);
                            break;
                        }
                    case MainService.EMainServiceType.EMST_BUY_ONE_COIN:
                        {
                            UIGoldpointLogic.instance.BuyOneSuccess(RecvMsg.tagCfgBuyCoin);

                            break;
                        }
                    case MainService.EMainServiceType.EMST_BUY_PLAYERPOWER:
                        // Builds the confirmation text by interleaving configured strings 104 to
                        // 108 with the cost, power amount and purchase count from tagCfgBuyPower,
                        // then shows it as a power purchase prompt.
                        string msg = CodeChineseHelper.instance.GetCfg("104").Text + " " + RecvMsg.tagCfgBuyPower.needPurse + " " + CodeChineseHelper.instance.GetCfg("105").Text + " " + RecvMsg.tagCfgBuyPower.power + " " + CodeChineseHelper.instance.GetCfg("106").Text + CodeChineseHelper.instance.GetCfg("107").Text + RecvMsg.tagCfgBuyPower.times + CodeChineseHelper.instance.GetCfg("108").Text;
                        GameUtil.ShowBuyTipByType(eSpecialItemId.Power, msg);
                        break;

                    case MainService.EMainServiceType.EMST_BUY_PLAYERPOWER_SUCESS_USEPOWER://已将购买的体力使用
                          UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("84").Text);
                        break;
                }
                break;
        }
    }
}
