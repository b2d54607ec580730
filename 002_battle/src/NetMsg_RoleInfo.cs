/*
 * Registers the sync handlers for role, game, temporary and major data, and listens for MSG_ROLE
 * messages. It also sends change-role and select-career requests. Both senders send a RoleRequest
 * on MSG_ROLE and set SenderSeqPopupEvent to Wait on the returned task. On any non-null reply they
 * call CareerLogic.succeedChange, and change-role also posts Update_RoleList. OnMsgRoleData gives
 * the same reactions to MSG_ROLE messages whose result is Success, and shows the reason text for a
 * failure that carries one.
 */
using System;
using GameFramework;
using NSGameData;
using RoleService;
using UnityEngine;

/// <summary>
/// 玩家角色和武将相关逻辑
/// </summary>
public class NetMsg_RoleInfo
{
    public static void Init()
    {
        // 玩家角色base数据
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.MSG_ROLE,OnMsgRoleData);
        //玩家角色数据
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.RoleData, NSGameData.GameData.Instance.UserDataSynAction);
        //玩家游戏数据
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.RoleGameData, NSGameData.GameData.Instance.UserGameDataSynAction);
        //玩家临时游戏数据
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.UserTmpGameData, DataSynHelper.WrapSynFunc<UserTmpGameDataHolder>());
		//玩家武将数据
		NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.RoleMajorData, NSGameData.GameData.Instance.MajorDataSynAction);

    }
    private static void OnMsgRoleData(int nMsgId, byte[] MsgData)
    {
            Debug.Log("QuickLoginData");
            RoleResponse m_Response = ProtobufHelper.DeSerialize<RoleResponse>(MsgData);
            // A non-Success result with no resultReasonSpecified is dropped without any message.
            // Other request types with Success are also ignored.
            if (m_Response.result == RoleResultType.Success)
            {
                switch (m_Response.type)
                {
                    case RoleRequestType.SELECT_CAREER:
                        CareerLogic.succeedChange();
                        break;
                    case RoleRequestType.CHANGE_ROLE:
                        CareerLogic.succeedChange();
            			NotificationCenter.PostObserver(eNotification.Update_RoleList);
                        break;
                    default:
                        break;

                }
            }
            else if(m_Response.resultReasonSpecified)
            {
                UIMsgTips.Show(m_Response.resultReason);
            }
    }
    public static void SendChangeRole(eCareerType career, eSex sex)
    {
        RoleRequest m_Request = new RoleRequest();
        m_Request.requestType = RoleRequestType.CHANGE_ROLE;
        // The career and sex enums are sent as their int values.
        m_Request.careerType = (int)career;
        m_Request.sex = (int)sex;
        System.Action<int, int, RoleResponse> OnSuccess = (int cmd, int seqID, RoleResponse response) =>
        {
            string logStr = string.Format("ChangeRole request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            GameDebug.LogWithFormat(GameDebug.Color.red, logStr);
            // Any non-null reply counts as success here; its result field is not checked.
            if (response != null)
            {
                CareerLogic.succeedChange();
                NotificationCenter.PostObserver(eNotification.Update_RoleList);
            }
        };
        System.Action<int, string> OnFailed = null;

        var task = RequestSender.SendMessage<RoleRequest, RoleResponse>(MsgDef.Command.MSG_ROLE, m_Request, OnSuccess, OnFailed);
        // The popup setting is applied to the task that SendMessage returns, after the call.
        task.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;
    }

    /// <summary>
    /// 选择职业
    /// </summary>
    /// <param name="careerType"></param>
    public static void SendSelectCareerRole(int careerType)
    {
        RoleRequest m_Request = new RoleRequest();
        m_Request.requestType = RoleRequestType.SELECT_CAREER;
        // Only careerType is set; unlike SendChangeRole, no sex is sent.
        m_Request.careerType = careerType;

        System.Action<int, int, RoleResponse> OnSuccess = (int cmd, int seqID, RoleResponse response) =>
        {
            string logStr = string.Format("SelectCareerRole request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            GameDebug.LogWithFormat(GameDebug.Color.red, logStr);
            if (response != null)
            {
                CareerLogic.succeedChange();
            }
        };
        System.Action<int, string> OnFailed = null;
        var task = RequestSender.SendMessage<RoleRequest, RoleResponse>(MsgDef.Command.MSG_ROLE, m_Request, OnSuccess, OnFailed);
        task.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;
    }
}
