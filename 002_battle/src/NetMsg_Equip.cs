/*
 * Sends equipment requests to the server under the single EQUIP command and applies their results
 * to role and equipment logic. Every request is an EquipRequest told apart by its eventType. Each
 * Send method builds one and passes a success callback to RequestSender with no error callback.
 * That callback mostly calls the same logic methods as the pushed-message handler. Init must run
 * so that EQUIP messages arriving through MessageMonitor reach OnMsgEquipResponseData, which
 * dispatches on the response's eventType. Failures appear through UIMsgTips, either as an error
 * code or as the server's tip text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using Object = UnityEngine.Object;
using LitJson;
using GameFramework;




public class NetMsg_Equip
{







    /// <summary>
    /// Subscribes OnMsgEquipResponseData to the EQUIP command id, cast to int because
    /// AddMessageEvent takes the id as an int.
    /// </summary>
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.EQUIP, OnMsgEquipResponseData);
    }

    /// <summary>
    /// Decodes the raw bytes as an EquipResponse and runs the logic for its eventType only when
    /// error is SUCCESS. Event types with no case here, such as OneKeyWearEquip, are ignored. A
    /// non-success response shows its error code as a tip and runs none of the success logic.
    /// </summary>
    private static void OnMsgEquipResponseData(int nMsgId, byte[] MsgData)
    {
        EquipService.EquipResponse response = ProtobufHelper.DeSerialize<EquipService.EquipResponse>(MsgData);
        if (ErrorService.ErrorType.SUCCESS == response.error)
        {
            switch (response.eventType)
            {
                case EquipService.EquipEventType.Advance:
                    {
                        // Passes the skill id reported by the server as openSkillId, then calls
                        // updateShowRed on the role manager.
                        RoleLogic.SucceedAdvance(response.openSkillId);
                        RoleMgr.Instance.updateShowRed();
                        break;
                    }
                case EquipService.EquipEventType.Equip_Attach:
                    {
                        EquipAttachLogic.UpdateData();
                        break;
                    }
                case EquipService.EquipEventType.Equip_Compose:
                    {
                        EquipComposeLogic.ComposeSucceed();
                        break;
                    }
                // One-key attach refreshes the same attach data as a single attach.
                case EquipService.EquipEventType.Equip_OnekeyAttach:
                    {
                        EquipAttachLogic.UpdateData();
                        break;
                    }
                case EquipService.EquipEventType.Wear_Equip:
                    {
                        // Equipment info is notified first, then the role logic with the
                        // response's equipIndex.
                        EquipInfoLogic.SucceedWear();
                        RoleLogic.SucceedWear(response.equipIndex);
                        break;
                    }
            }
        }
        else
        {
            UIMsgTips.Show(response.error);
        }
    }

    public static void SendCompose(int m_nId)
    {
        var requestMsg = new EquipService.EquipRequest();
        requestMsg.eventType = EquipService.EquipEventType.Equip_Compose;
        // Compose identifies its target only by equipId; no role or index is sent.
        requestMsg.equipId = m_nId;
        // A non-null response counts as a successful compose only when its error code is SUCCESS;
        // otherwise the error is shown as a tip.
        Action<int, int, EquipService.EquipResponse> successCallback = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "equip Compose request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {
                if (arg3.error == ErrorService.ErrorType.SUCCESS)
                {
                    EquipComposeLogic.ComposeSucceed();
                }
                else
                {
                    UIMsgTips.Show(arg3.error);
                }
            }
        };
        Action<int, string> errorCallback = null;
        // The returned task is not kept here, unlike in SendAdvance.
        RequestSender.SendMessage(MsgDef.Command.EQUIP, requestMsg, successCallback, errorCallback);
    }

    /// <summary>
    /// Requests a one-key attach for the slot at index on the given role. The callback refreshes
    /// attach data for any non-null reply, whatever its error code, and shows no tip.
    /// </summary>
    public static void SendOneKeyAttach(int index,string roleId)
    {
        var requestMsg = new EquipService.EquipRequest();
        requestMsg.eventType = EquipService.EquipEventType.Equip_OnekeyAttach;
        requestMsg.equipIndex = index;
        requestMsg.roleId = roleId;
        Action<int, int, EquipService.EquipResponse> successCallback = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "OneKeyAttach request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {
                EquipAttachLogic.UpdateData();
            }
        };
        Action<int, string> errorCallback = null;
        RequestSender.SendMessage(MsgDef.Command.EQUIP, requestMsg, successCallback, errorCallback);
    }

    /// <summary>
    /// mateList must not be null, since the foreach would throw. Each entry is added to the
    /// request's mate list before sending, so an empty list sends no materials.
    /// </summary>
    public static void SendAttach(int index, List<EquipService.TagMate> mateList, string roleId)
    {
        var requestMsg = new EquipService.EquipRequest();
        requestMsg.eventType = EquipService.EquipEventType.Equip_Attach;
        requestMsg.equipIndex = index;
        requestMsg.roleId = roleId;
        foreach (var mate in mateList)
        {
            requestMsg.mate.Add(mate);
        }
        Action<int, int, EquipService.EquipResponse> successCallback = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "Attach request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {
                EquipAttachLogic.UpdateData();
            }
        };
        Action<int, string> errorCallback = null;
        RequestSender.SendMessage(MsgDef.Command.EQUIP, requestMsg, successCallback, errorCallback);
    }

    /// <summary>
    /// On success, calls the same two methods as the pushed handler, in the same order; a failed
    /// reply shows its error code.
    /// </summary>
    public static void SendWearEquipment(string roleId, int index)
    {
        EquipService.EquipRequest requestMsg = new EquipService.EquipRequest();
        requestMsg.eventType = EquipService.EquipEventType.Wear_Equip;
        requestMsg.equipIndex = index;
        requestMsg.roleId = roleId;
        Action<int, int, EquipService.EquipResponse> successCallback = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "WearEquipment request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {
                if (arg3.error == ErrorService.ErrorType.SUCCESS)
                {
                    EquipInfoLogic.SucceedWear();
                    RoleLogic.SucceedWear(arg3.equipIndex);
                }
                else
                {
                    UIMsgTips.Show(arg3.error);
                }
            }
        };
        Action<int, string> errorCallback = null;
        RequestSender.SendMessage(MsgDef.Command.EQUIP, requestMsg, successCallback, errorCallback);
    }

    /// <summary>
    /// Unlike the other senders, a failed advance shows the server's tipMsg rather than the error
    /// code, and nothing is shown when tipMsg is null or empty.
    /// </summary>
    public static void SendAdvance(string roleId)
    {
        EquipService.EquipRequest requestMsg = new EquipService.EquipRequest();
        requestMsg.eventType = EquipService.EquipEventType.Advance;
        requestMsg.roleId = roleId;
        Action<int, int, EquipService.EquipResponse> successCallback = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "Advance request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if ((arg3 != null) && (arg3.error == ErrorService.ErrorType.SUCCESS))
            {
                RoleLogic.SucceedAdvance(arg3.openSkillId);
                RoleMgr.Instance.updateShowRed();

            }
            else if (arg3 != null && !string.IsNullOrEmpty(arg3.tipMsg))
            {
                UIMsgTips.Show(arg3.tipMsg);
            }
        };
        Action<int, string> errorCallback = null;
	    BaseTask requestTask = RequestSender.SendMessage(MsgDef.Command.EQUIP, requestMsg, successCallback, errorCallback);
	    // The popup setting is applied to the task object returned by SendMessage, after the send
	    // call has been made.
	    requestTask.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;
    }

    /// <summary>
    /// Sends a one-key wear request for the role. The reply's tipMsg is shown whenever it is
    /// non-empty, whether or not error is SUCCESS.
    /// </summary>
    public static void SendOneKeyWearEquip(string roleId)
    {
        var request = new EquipService.EquipRequest();
        request.eventType = EquipService.EquipEventType.OneKeyWearEquip;
        request.roleId = roleId;

        Action<int, int, EquipService.EquipResponse> successCallback = (cmd, seqID, result) =>
        {
            if (result == null)
                return;

            if (!string.IsNullOrEmpty(result.tipMsg))
            {
                UIMsgTips.Show(result.tipMsg);
            }
            if (result.error == ErrorService.ErrorType.SUCCESS)
            {
                // A null or empty oneKeySuccessIndex returns here, so the wear voice is not
                // played.
                var wearEquippedIndexes = result.oneKeySuccessIndex;
                if (wearEquippedIndexes == null
                    || wearEquippedIndexes.Count <= 0)
                {
                    return;
                }

                // Each listed index gets its own OneKeySucceedWear call, and the voice plays once
                // afterwards; for indexes [1, 3] that is two calls and one voice.
                for (int i = 0; i < wearEquippedIndexes.Count; ++i)
                {
                    var equipIndex = wearEquippedIndexes[i];
                    RoleLogic.OneKeySucceedWear(equipIndex);
                }
                RoleLogic.PlayEquipSucceedWearVoice();
            }
        };
        Action<int, string> errorCallback = null;
        RequestSender.SendMessage(MsgDef.Command.EQUIP, request, successCallback, errorCallback);
    }
}
