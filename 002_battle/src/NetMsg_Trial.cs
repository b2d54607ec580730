using System;
using System.Collections.Generic;
using CopyTrialService;
using UnityEngine;

/// <summary>
/// 试炼协议类: the trial, trail-valley and celestial copies and the reset of a copy's tries, all
/// through MsgTrialRequest / MsgTrialResponse under the TRIAL command.
/// </summary>
public class NetMsg_Trial
{
    public static void Init()
    {
        // Pushed trial data (for example after a day change) refreshes whichever trial screen is open.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.TRIAL, OnMsgTrialData);
    }

    private static void OnMsgTrialData(int nMsgId, byte[] MsgData)
    {
        MsgTrialResponse response = ProtobufHelper.DeSerialize<MsgTrialResponse>(MsgData);
        if (response == null || response.trialResultType != eTrialResultType.SUCCESS)
        {
            return;
        }
        UpdateTrialData(response.trialData);
    }

    /// <summary>
    /// 试炼数据 (copy type 2), shown on the trial screen.
    /// </summary>
    public static void SendMsgOfTrialData()
    {
        MsgTrialRequest request = new MsgTrialRequest();
        request.trialType = eTrialType.TRIAL_TYPE_TRIAL;
        request.copyType = CopyType.COPY_TYPE_TRIAL;
        Send(request, response => PVETrialLogic.show(response.trialData));
    }

    /// <summary>
    /// 试炼谷 (copy type 3), shown on the trial screen.
    /// </summary>
    public static void SendTrailValley()
    {
        MsgTrialRequest request = new MsgTrialRequest();
        request.trialType = eTrialType.TRAIL_VALLEY;
        request.copyType = CopyType.COPY_TYPE_FORTUNE;
        Send(request, response => PVETrialLogic.show(response.trialData));
    }

    /// <summary>
    /// 镇魔塔 (copy type 4), shown on the celestial screen; gainData (may be null) opens it on the
    /// stage where an equipment is gained.
    /// </summary>
    public static void SendMsgOfCelestialData(EquipItemGainDataTrial gainData)
    {
        MsgTrialRequest request = new MsgTrialRequest();
        request.trialType = eTrialType.TRIAL_TYPE_CELESTIAL;
        request.copyType = CopyType.COPY_TYPE_CELESTIAL;
        Send(request, response => PVETrialScLogic.show(response.trialData, gainData));
    }

    /// <summary>
    /// 重置次数 of one copy (infoId); the reply carries the copy's new data.
    /// </summary>
    public static void SendMsgResetTrialData(int infoId)
    {
        MsgTrialRequest request = new MsgTrialRequest();
        request.trialType = eTrialType.TRIAL_RESET_COUNT;
        request.infoId = infoId;
        Send(request, response => UpdateTrialData(response.trialData));
    }

    private static void UpdateTrialData(List<TrialData> dataList)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            PVETrialLogic.UpdateData(dataList[i]);
            PVETrialScLogic.UpdateData(dataList[i]);
        }
    }

    private static void Send(MsgTrialRequest request, Action<MsgTrialResponse> onSuccess)
    {
        Action<int, int, MsgTrialResponse> success = delegate (int cmd, int seqID, MsgTrialResponse response)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "Trial request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            if (response == null)
            {
                return;
            }
            if (response.trialResultType != eTrialResultType.SUCCESS)
            {
                UIMsgTips.Show(CommonConst.TIPS_NET_REQUEST_ERROR);
                return;
            }
            onSuccess(response);
        };
        RequestSender.SendMessage<MsgTrialRequest, MsgTrialResponse>(MsgDef.Command.TRIAL, request, success);
    }
}
