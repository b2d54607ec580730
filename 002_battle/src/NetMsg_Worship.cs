/*
 * Handles worship network traffic. Init registers a handler for server messages on
 * GET_WORSHIP_COMMAND, and SendWroshipMsg sends a request whose success reply is processed the
 * same way. Both paths end in the private OnWorshipMsg(response), which acts only on RESULT_OK or
 * RESULT_WORSHIP_SELF and updates UIWorshipDataMgr according to the request type echoed in the
 * reply. Reward text in a DoWorship reply is parsed into items and shown in the reward view.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class NetMsg_Worship
{
    #region 接受服务器数据
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.GET_WORSHIP_COMMAND, OnWorshipMsg);
    }

    /// <summary>
    /// Deserialises the raw protobuf bytes into a WorshipResponse and passes it to the shared
    /// overload.
    /// </summary>
    private static void OnWorshipMsg(int nMsgId, byte[] MsgData)
    {
        WorshipService.WorshipResponse response = ProtobufHelper.DeSerialize<
            WorshipService.WorshipResponse>(MsgData);

        OnWorshipMsg(response);
    }
    
    #endregion

    #region 发送信息

    public static void SendWroshipMsg(WorshipService.EWorshipRequestType requestType, Action callBack = null)
    {
        WorshipService.WorshipRequest request = new WorshipService.WorshipRequest();
        request.requestType = requestType;
        
        // A null response skips processing, but callBack still runs, and it runs after the data
        // manager has been updated.
        Action<int, int, WorshipService.WorshipResponse> OnSuccessHandler = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "Worship request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (null != arg3)
            {
                OnWorshipMsg(arg3);
            }
            if(null != callBack)
            {
                callBack();
            }
        };

        // Every error shows the generic bad-network message box; callBack is not invoked on
        // failure.
        Action<int, string> OnErrorhandler = (arg0, arg1) =>
        {
            UIMsgBox.Show(NetworkConnectorMgr.BadNetworkTip, CommonConst.TIPS_NET_REQUEST_ERROR, eMsgBoxType.MB_OK);
        };

        RequestSender.SendMessage<WorshipService.WorshipRequest, WorshipService.WorshipResponse>(
        MsgDef.Command.GET_WORSHIP_COMMAND, request, OnSuccessHandler, OnErrorhandler, false);
    }
    #endregion

    static void OnWorshipMsg(WorshipService.WorshipResponse response)
    {
        if (response.resultType == WorshipService.EWorshipResultType.RESULT_OK)
        {
            switch (response.requestType)
            {
                case WorshipService.EWorshipRequestType.WorshipedList:
                    ///更新数据
                    UIWorshipDataMgr.instance.UpdateWorshipList(response.byWorshippedList);
                    break;
                case WorshipService.EWorshipRequestType.DoWorship:
                    //更新数据
                    UIWorshipDataMgr.instance.UpdateWorshipState(response.canWorship);

                    // rewardList holds comma-separated id~count pairs, so "10~3,20~1" yields item
                    // 10 x3 and item 20 x1; entries with fewer than two parts are skipped, and
                    // int.Parse throws on non-numeric text.
                    string rewardListStr = response.rewardList;
                    List<TagItemInfo> tagItemInfoLsit = new List<TagItemInfo>();
                    if(!string.IsNullOrEmpty(rewardListStr))
                    {
                        string[] strSpiltArr = rewardListStr.Split(',');
                        foreach (string rewardStr in strSpiltArr)
                        {
                            string[] rewardInfo = rewardStr.Split('~');
                            if (rewardInfo.Length < 2)
                            {
                            
                                continue;
                            }
                            int itemID = int.Parse(rewardInfo[0]);
                            int itemNum = int.Parse(rewardInfo[1]);
                        
                            TagItemInfo itemInfo = new TagItemInfo();
                            itemInfo.itemID = itemID;
                            itemInfo.itemNum = itemNum;
                            tagItemInfoLsit.Add(itemInfo);
                        }
                        // The reward view opens whenever rewardList is non-empty, even if every
                        // entry was skipped and the list is empty.
                        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.worship, tagItemInfoLsit);
                    }
                    
                    break;
                case WorshipService.EWorshipRequestType.WorshipsList:
                    UIWorshipDataMgr.instance.UpdateWroshipperdList((eCareerType)response.worshipCareer, response.worshipList);
                    break;
                // Unlike WorshipedList, which replaces the list unconditionally, this branch
                // refreshes the by-worshipped list only when the reply carries entries.
                case WorshipService.EWorshipRequestType.DoWorshipWithOutList:
                    //更新数据
                    UIWorshipDataMgr.instance.UpdateWorshipState(response.canWorship);
                    if (response.byWorshippedList.Count > 0)
                    {
                        UIWorshipDataMgr.instance.UpdateWorshipList(response.byWorshippedList);
                    }
                    break;
            }
        }else if(response.resultType == WorshipService.EWorshipResultType.RESULT_WORSHIP_SELF)
        {
            // Worshipping oneself shows a config tip; every other result type is ignored.
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("83").Text);
        }
    }
}
