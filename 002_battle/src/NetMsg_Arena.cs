/*
 * Sends arena requests, all under REQ_ARENA, with eArenaType choosing the operation, and sends
 * each reply to the UI or a manager. Enemy info opens UIArenaEnemyInfo. Fight start runs the
 * caller's action on ARENA_SUCCESS. Fight finish shows the rank change after a win. Score and
 * reward requests reopen the embattle view with the returned score and count. Init also subscribes
 * OnMsgArenaData to pushed RSP_ARENA messages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ArenaService;
using MsgDef;


public class NetMsg_Arena
{
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)Command.RSP_ARENA, OnMsgArenaData);
    }

    public static void SendMsgEnemyInfo(string userId)
    {
        MsgArenaRequest msg = new MsgArenaRequest();
        msg.arenaType = eArenaType.ENEMY_INFO;
        msg.userId = userId;

        Action<int, int, MsgArenaResponse> success = delegate(int cmdId, int seqId, MsgArenaResponse msgRecv)
        {
            // Shows arenaData from any reply, without checking arenaResultType.
            UIArenaEnemyInfo.Show(msgRecv.arenaData);
        };

        RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(Command.REQ_ARENA, msg, success);
    }

    public static void SendMsgArenaFightStart(string userId, List<BattleCommon.BattleHeroPosition> tempIDList, Action success)
    {
        MsgArenaRequest msg = new MsgArenaRequest();
        msg.arenaType = eArenaType.ARENA_FIGHT_START;
        msg.userId = userId;
        // Copies the hero positions into the request in list order.
        msg.atkIdList.AddRange(tempIDList);

        Action<int, int, MsgArenaResponse> successCallback = delegate(int cmdId, int seqId, MsgArenaResponse msgRecv)
        {
            // Only ARENA_SUCCESS passes the success action on. Other result types do nothing here.
            if (msgRecv.arenaResultType == eArenaResultType.ARENA_SUCCESS)
            {
                DelegateExtension.DoOnceNull(success);
            }
        };

        RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(Command.REQ_ARENA, msg, successCallback);
    }

    public static void SendMsgArenaFightFinish(string userId, int win, IEnumerable<HurtValue> hurtValue)
    {
        MsgArenaRequest msg = new MsgArenaRequest();
        msg.arenaType = eArenaType.ARENA_FIGHT_FINISH;
        msg.userId = userId;
        msg.win = win;
        // The sequence is enumerated once, when the call is made. Each item is converted to
        // ArenaService.HurtValue in enumeration order.
        foreach(var item in hurtValue)
        {
			ArenaService.HurtValue valueItem = HurtValue.createServiceHurtValue(item);
            msg.hurtValue.Add(valueItem);
        }

        Action<int, int, MsgArenaResponse> successCallback = delegate(int cmdId, int seqId, MsgArenaResponse msgRecv)
        {
            // The rank change view opens only when win is 1 and the reply carries a history. Any
            // other win value, or a null history, shows nothing.
            if (win == 1 && null != msgRecv.history)
            {
                ArenaMgr.instance.ShowRankChangeView(msgRecv.history);
            }
        };


        RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(Command.REQ_ARENA, msg, successCallback);
    }

    public static void OnMsgArenaData(int nMsgId, byte[] MsgData)
    {
        ArenaMgr arenaMgr = ArenaMgr.instance;
        // Deserializes pushed RSP_ARENA payloads.
        MsgArenaResponse msgInfo = ProtobufHelper.DeSerialize<MsgArenaResponse>(MsgData);
        if (msgInfo.arenaResultType == eArenaResultType.Arena_Result_Close)
        {
            return;
        }
        
    }

	/// <summary>
	/// 请求竞技场积分.
	/// </summary>
	public static void SendArenaScore()
	{
        MsgArenaRequest req = new MsgArenaRequest();
		req.arenaType = eArenaType.SCORE;
		Action<int,int,MsgArenaResponse> success = delegate(int cmd, int seqID, MsgArenaResponse arg3) 
		{
			// Logs the command id, sequence id and reply in red before the view is updated.
			GameDebug.LogWithFormat(GameDebug.Color.red,"SendArenaScore request success,cmd={0},seqID={1},response={2}",cmd.ToString(),seqID.ToString(),arg3);
			if(arg3 != null)
			{
				// false here, while the reward request passes true. Both pass the reply's
				// currentScore and getCount.
				Arena.ArenaEmbattleLogic.ShowArenaView(arg3.currentScore, arg3.getCount ,false);
			}


		};
		Action<int,string> fail = null;

		RequestSender.SendMessage<ArenaService.MsgArenaRequest, ArenaService.MsgArenaResponse>(Command.REQ_ARENA, req, success, fail);
	}

	/// <summary>
	/// 领取竞技场积分奖励 id从1开始.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void SendMsgArenaScoreReward(int id)
	{
		MsgArenaRequest req = new MsgArenaRequest();
		req.arenaType = eArenaType.GET_REWARD;
		req.rewardId = id;

		Action<int,int,MsgArenaResponse> success = delegate(int cmd, int seqID, MsgArenaResponse arg3) 
		{
			GameDebug.LogWithFormat(GameDebug.Color.red,"SendMsgArenaScoreReward request success,cmd={0},seqID={1},response={2}",cmd.ToString(),seqID.ToString(),arg3);
			if(arg3 != null)
			{
				// Reopens the view with the updated score and count. A null reply leaves the view
				// as it was.
				Arena.ArenaEmbattleLogic.ShowArenaView(arg3.currentScore, arg3.getCount ,true);
			}
		};
		Action<int,string> fail = null;

		RequestSender.SendMessage<ArenaService.MsgArenaRequest, ArenaService.MsgArenaResponse>(Command.REQ_ARENA, req, success, fail);
	}
}
