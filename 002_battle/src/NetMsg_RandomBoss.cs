/*
 * Registers the random boss data sync, a push listener and a sweep-finished UI hook, and sends
 * every random boss request to the server. Each Send method builds a new RandomMsgRequest, sets
 * its msgType and the fields that type needs, and hands it to SendMessage. SendMessage calls the
 * caller's success action only when the reply has isSuccess set; otherwise it runs the optional
 * fail action and shows the server's tip text. Server pushes and outgoing requests share the
 * command RANDOM_BOSS_SERVER_PUSH_REQ, so OnMsgRandomBossData tells pushes apart by msgType.
 */
using UnityEngine;
using NSGameData;
using System.Collections.Generic;
using GameFramework;
using RandomBoss;
using UIEventSystem;

public class NetMsg_RandomBoss
{
    
    public static void Init()
    {
        // 注册接受数据，存储在DataPlayer中
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.RandomBoss, DataSynHelper.WrapSynFunc<RandomBossDataHolder>());

        // Pushes come in on the same command that SendMessage uses for requests.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, OnMsgRandomBossData);//需要有返回

        //扫荡界面结束之后打开入口界面
        UIEventMgr.Register(CopySweepView.CopySweepViewEnum.sweepFinish.ToString(), (a, b) =>
        {
            // Whenever the sweep view raises sweepFinish, the random boss entry view is checked
            // and shown again.
            RBEntryLogic.CheckAndShowEntryView();
        });
    }

    public static void OnMsgRandomBossData(int nMsgId, byte[] MsgData)
    {
        RandomBossPushMsg m_Response = ProtobufHelper.DeSerialize<RandomBossPushMsg>(MsgData);
        // A cross-day push stores the new boss id. A battle-count push stores the max and current
        // challenge counts. Any other msgType is ignored.
        if (m_Response.msgType == RandomBoss.MsgType.CROSS_DAY_MSG_TYPE)
        {
            //跨天了
            GameDebug.Log(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("116").Text,m_Response.bossID));
            RBModuleFindBossData.Instance().SetModuleFindBossId(m_Response.bossID);
        }else if (m_Response.msgType == MsgType.PUSH_BATTLE_COUNT_MSG_TYPE)
        {//心跳更新战斗相关的次数
            RBModuleFindBossData.Instance().SetChallengeCount(m_Response.battleCount.maxCount, m_Response.battleCount.curCount);
        }
    }

    /// <summary>
    /// 获得界面入口数据
    /// </summary>
    /// <param name="onSuccessCallback"></param>
    public static void SendEntryView(System.Action onSuccessCallback, System.Action onFailCallback = null)
    {
        RandomMsgRequest m_Request = GetRandomMsgRequest();
        m_Request.msgType = MsgType.ENTRY_SERVICE_MSG_TYPE;

        SendMessage(m_Request, (RandomBossMsgResponse arg) =>
        {
            // The reply body is dropped here; the caller only learns that the server reported
            // success.
            onSuccessCallback();
        }, onFailCallback);
    }

    /// <summary>
    /// 发送邀请
    /// </summary>
    public static void SendInviteBattle(string bossID, List<string> userIDs, int type, System.Action onSuccessCallback)
    {
        RandomMsgRequest m_Request = GetRandomMsgRequest();
        m_Request.msgType = MsgType.INVITE_BATTLE_MSG_TYPE;
        InvitedFriends invitedFriends = new InvitedFriends();
        invitedFriends.type = type;
        // friendID is filled from userIDs in the order given. An empty list still sends the
        // invite, with no friend ids.
        invitedFriends.friendID.Clear();
        foreach (string id in userIDs)
        {
            invitedFriends.friendID.Add(id);
        }
        m_Request.friends = invitedFriends;
        m_Request.bossID = bossID;
        SendMessage(m_Request, (RandomBossMsgResponse arg) =>
        {
            onSuccessCallback();
        }, null);
    }

    /// <summary>
    /// 发送接受战斗
    /// </summary>
    public static void SendAcceptBattle(string bossID, System.Action onSuccessCallback)
    {
        RandomMsgRequest m_Request = GetRandomMsgRequest();
        m_Request.msgType = MsgType.ACCEPT_BATTLE_MSG_TYPE;
        m_Request.bossID = bossID;

        SendMessage(m_Request, (RandomBossMsgResponse arg) =>
        {
            onSuccessCallback();
        }, null);
    }

    /// <summary>
    /// 开始战斗获得阵容
    /// </summary>
    public static void SendEmbattle(string bossID, System.Action<string> onSuccessCallback)
    {
        RandomMsgRequest m_Request = GetRandomMsgRequest();
        m_Request.msgType = MsgType.EMBATTLE_MSG_TYPE;
        m_Request.bossID = bossID;

        SendMessage(m_Request, (RandomBossMsgResponse arg) =>
        {
            // The caller receives the army string from the reply.
            onSuccessCallback(arg.army);
        }, null);
    }

    /// <summary>
    /// 战斗结束发送剩余血量
    /// </summary>
    public static void SendEndbattle(string bossID,long curHP, System.Action<BattleRewardInfo> onSuccessCallback)
    {
        RandomMsgRequest m_Request = GetRandomMsgRequest();
        m_Request.msgType = MsgType.ENDBATTLE_MSG_TYPE;
        m_Request.bossID = bossID;
        m_Request.curHp = curHP;
        SendMessage(m_Request, (RandomBossMsgResponse arg) =>
        {
            // On server failure the fail action still calls onSuccessCallback, with an empty
            // BattleRewardInfo, so the caller gets a reward object either way. SendMessage also
            // shows the tip.
            onSuccessCallback(arg.reward);
        }, ()=> { onSuccessCallback(new BattleRewardInfo()); });
    }

    /// <summary>
    /// 请求邦派信息
    /// </summary>
    public static void SendCrusadeView(string bossID, System.Action<List<string>> onSuccessCallback)
    {
        RandomMsgRequest m_Request = GetRandomMsgRequest();
        m_Request.msgType = MsgType.CROSS_VIEW_MSG_TYPE;
        m_Request.bossID = bossID;

        SendMessage(m_Request, (RandomBossMsgResponse arg) =>
        {
            // The caller receives the battleInfo string list from the reply.
            onSuccessCallback(arg.battleInfo);
        }, null);
    }

    private static RandomMsgRequest GetRandomMsgRequest()
    {
        // Each send gets a fresh request object, so no fields carry over from one send to the
        // next.
        RandomMsgRequest m_Request = new RandomMsgRequest();
        return m_Request;
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="m_Request">消息体</param>
    public static void SendMessage(RandomMsgRequest m_Request,System.Action<RandomBossMsgResponse> success,System.Action fail=null)
    {
        System.Action<int, int, RandomBoss.RandomBossMsgResponse> OnSuccess = (int cmd, int seqID, RandomBoss.RandomBossMsgResponse arg3) =>
        {
            // fail runs before the tip is shown, and only if one was given. A reply with isSuccess
            // false never reaches success.
            if (arg3.isSuccess)
            {
                success(arg3);
            }
            else
            {
                if (fail != null)
                    fail();
                UIMsgTips.Show(arg3.tips);
            }
        };
		// No transport-failure callback is passed, so fail only runs when the server answers with
		// isSuccess false.
		RequestSender.SendMessage<RandomMsgRequest, RandomBossMsgResponse>
			(MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, m_Request, OnSuccess, null, false);
    }
}
