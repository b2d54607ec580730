/*
 * Drives group-competition battles over a single battle command. Init subscribes
 * OnPushMessageReceived and binds two battle sync types to their holders; pushes then update
 * GCompMatchBattleSynDataHolder and raise UI events. All send methods share GCBattleCommonReqMsg
 * and differ only by reqType. Start stores the two groups' MatchGroupInfo on the holder, end
 * reports the result, and the HP upload ignores its response. Score requests feed
 * UpdateMatchGroupScore, which overwrites the stored scores only when they differ.
 */
using System;
using groupCompetition;
using GameFramework;
using UIEventSystem;
using MsgDef;

//CP战斗请求
internal class NetMsg_GroupCompetitionBattle
{
    #region 协议注册
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)Command.GROUP_COMPETITION_BATTLE, OnPushMessageReceived);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GCOMP_MATCH_BATTLE_DATA, DataSynHelper.WrapSynFunc<GCompMatchBattleSynDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GCOMP_MEMBER_SCORE_BATTLE_DATA, DataSynHelper.WrapSynFunc<GCompMemberDataHolder>());
    }
    #endregion
    #region 推送消息处理
    /// <summary>
    /// Dispatches on reqType and reads only the sub-message that matches it; a null deserialization
    /// result and unknown types are ignored.
    /// </summary>
    public static void OnPushMessageReceived(int nMsgId, byte[] MsgData)
    {
        var response = ProtobufHelper.DeSerialize<GCBattleCommonRspMsg>(MsgData);
        if (response == null)
        {
            return;
        }

        var requestType = response.reqType;
        switch (requestType)
        {
            // HP pushes only raise HP_INFO_CHANGE with the payload; nothing is stored.
            case GCBattleReqType.PUSH_HP_INFO:
                var hpInfoOnePush = response.pushHpInfoRsp;
                UIEventMgr.Raise(MatchEvent.HP_INFO_CHANGE.ToString(),hpInfoOnePush);
                break;
            // The result is stored on the holder before BATTLE_RESULT_CHANGE is raised, so
            // listeners that read the holder see the new result.
            case GCBattleReqType.PUSH_BATTLE_RESULT:
                var pushBattleResultRsp = response.pushBattleResultRsp;
                GCompMatchBattleSynDataHolder.Instance.UpdateResult(pushBattleResultRsp);
                UIEventMgr.Raise(MatchEvent.BATTLE_RESULT_CHANGE.ToString(),pushBattleResultRsp);
                break;
            // Member-score results are stored but raise no event.
            case GCBattleReqType.PUSH_TEAM_BATTLE_MEMBER_RESULT:
                var memeberScoreRsp = response.pushMemeberScoreRsp;
                GCompMatchBattleSynDataHolder.Instance.UpdateTeamBattleResult(memeberScoreRsp);
                break;
            default:
                break;
        }
    }
    #endregion
    
    #region 战斗开始
    /// <summary>
    /// hasRspAct runs for any response that reaches the success callback, before the isSuccess
    /// check, while failAct runs only through the failure callback.
    /// </summary>
    public static void SendGCBattleStartRequest(Action<string, string> onSuccessAct, Action failAct, Action hasRspAct)
    {
        var reqMsg = new GCBattleCommonReqMsg();
        reqMsg.reqType = GCBattleReqType.BATTLE_START;
        var succAct = new Action<int, int, GCBattleCommonRspMsg>((cmd, seqId, rsp) =>
        {
            hasRspAct.DoOnceNull();
            
            string tipMsg = rsp.tipMsg;
            if (!rsp.isSuccess)
            {
                // On failure, shows a countdown box with a count of 10. Its callback closes
                // whichever matching views, personal or group, are open, and onSuccessAct is not
                // called.
                UIMsgBox.ShowCountTimeMsgBox(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("86").Text, 10,
                    a =>
                    {
                        if (GameFramework.UIManager.Instance.IsOnShowing(ViewID.GCompPersonalMatching))
                        {
                            ((GameFramework.ViewManager)GameFramework.UIManager.Instance).CloseView(ViewID.GCompPersonalMatching);
                        }

                        if (GameFramework.UIManager.Instance.IsOnShowing(ViewID.GCompGroupMatching))
                        {
                            ((GameFramework.ViewManager)GameFramework.UIManager.Instance).CloseView(ViewID.GCompGroupMatching);
                        }
                    });
                return;
            }

            var battleStartRsp = rsp.battleStartRsp;
            // A missing start payload or a null onSuccessAct returns before GroupInfo is set,
            // leaving the holder's previous group info in place.
            if(battleStartRsp == null)return;
            if(onSuccessAct == null)return;
            // onSuccessAct receives the two army info strings and runs before GroupInfo is
            // replaced, so during that call the holder still holds the previous group info.
            onSuccessAct(battleStartRsp.mineArmyInfo,battleStartRsp.enemyArmyInfo);
            var gcMatchGroupInfo = battleStartRsp.matchGroupInfo;
            // Copies the six group fields into a MatchGroupInfo, and UpdateMatchGroupScore later
            // compares incoming scores against these stored values.
            var matchGroupInfo = new MatchGroupInfo();
            matchGroupInfo.MyGroupIcon = gcMatchGroupInfo.myGroupIcon;
            matchGroupInfo.EnemyGroupIcon = gcMatchGroupInfo.enemyGroupIcon;
            matchGroupInfo.MyGroupName = gcMatchGroupInfo.myGroupName;
            matchGroupInfo.EnemyGroupName = gcMatchGroupInfo.enemyGroupName;
            matchGroupInfo.MyGroupScore = gcMatchGroupInfo.myGroupScore;
            matchGroupInfo.EnemyGroupScore = gcMatchGroupInfo.enemyGroupScore;
            GCompMatchBattleSynDataHolder.Instance.GroupInfo = matchGroupInfo;
        });

        var failAction = new Action<int, string>((a, b) =>
        {
            failAct.DoOnceNull();
        });

        RequestSender.SendMessage<GCBattleCommonReqMsg, GCBattleCommonRspMsg>(MsgDef.Command.GROUP_COMPETITION_BATTLE, reqMsg, succAct, failAction);
    }
    #endregion
    
    #region 战斗结束
    /// <summary>
    /// Sends the result with no failure callback. act runs after any tip for every response that
    /// reaches the success callback, whatever isSuccess says.
    /// </summary>
    public static void SendBattleEndRequest(GCBattleResult result, Action act)
    {
        var reqMsg = new GCBattleCommonReqMsg();
        reqMsg.reqType = GCBattleReqType.BATTLE_END;
        var msg = new GCBattleEndReqMsg();
        msg.result = result;
        reqMsg.battleEndReq = msg;
        var succAct = new Action<int, int, GCBattleCommonRspMsg>((cmd, seqId, rsp) =>
        {
            string tipMsg = rsp.tipMsg;
            if (!string.IsNullOrEmpty(tipMsg))
            {
                UIMsgTips.ShowText(tipMsg);
            }

            act.DoOnceNull();
        });
        RequestSender.SendMessage<GCBattleCommonReqMsg, GCBattleCommonRspMsg>(MsgDef.Command.GROUP_COMPETITION_BATTLE, reqMsg, succAct);
    }
    #endregion
    
    #region 比赛中血量信息上传
    /// <summary>上传双方的血量百分比</summary>
    public static void SendGCUploadHpInfoRequest(float mineHpPercent, float enemyHpPercent)
    {
        var reqMsg = new GCBattleCommonReqMsg();
        reqMsg.reqType = GCBattleReqType.UPLOAD_HP_INFO;
        var uploadReqMsg = new GCUploadHpInfoReqMsg();
        uploadReqMsg.mineHpPercent = mineHpPercent;
        uploadReqMsg.enemyHpPercent = enemyHpPercent;
        reqMsg.uploadHpInfoReq = uploadReqMsg;
        // The callback is empty, so the response is never read.
        var succAct = new Action<int, int, GCBattleCommonRspMsg>((cmd, seqId, rsp) =>
        {
        });
        RequestSender.SendMessage<GCBattleCommonReqMsg, GCBattleCommonRspMsg>(MsgDef.Command.GROUP_COMPETITION_BATTLE, reqMsg, succAct, null, true);
    }
    #endregion
    
    #region 请求比赛中实时分组比分
    /// <summary>请求两只队伍的当前分数</summary>
    public static void SendGCMatchGroupScoreRequest()
    {
        var reqMsg = new GCBattleCommonReqMsg();
        reqMsg.reqType = GCBattleReqType.MATCH_GROUP_SOCRE;
        var succAct = new Action<int, int, GCBattleCommonRspMsg>((cmd, seqId, rsp) =>
        {
            string tipMsg = rsp.tipMsg;
            if (!string.IsNullOrEmpty(tipMsg))
            {
                UIMsgTips.ShowText(tipMsg);
            }

            // The tip is shown even for a failed request, but only a successful response updates
            // the score.
            if (!rsp.isSuccess)
            {
                return;
            }
            UpdateMatchGroupScore(rsp.matchGroupScoreRsp);
        });
        RequestSender.SendMessage<GCBattleCommonReqMsg, GCBattleCommonRspMsg>(MsgDef.Command.GROUP_COMPETITION_BATTLE, reqMsg, succAct, null, true);
    }
    /// <summary>更新比赛中的实时分组比分</summary>
    public static void UpdateMatchGroupScore(GCMatchGroupScoreRspMsg matchGroupScore)
    {
        //对比是否有变化，有变化就更新
        var matchGroupInfo = GCompMatchBattleSynDataHolder.Instance.GroupInfo;
        // Scores that arrive before a battle start has set GroupInfo are dropped.
        if (matchGroupInfo == null)
        {
            return;
        }

        if (matchGroupScore == null)
        {
            return;
        }

        // Example: with 3 to 2 stored, an incoming 3 to 2 returns here, while an incoming 4 to 2
        // writes both scores.
        if (matchGroupInfo.MyGroupScore == matchGroupScore.myGroupScore &&
            matchGroupInfo.EnemyGroupScore == matchGroupScore.enemyGroupScore)
        {
            return;
        }

        matchGroupInfo.MyGroupScore = matchGroupScore.myGroupScore;
        matchGroupInfo.EnemyGroupScore = matchGroupScore.enemyGroupScore;
        // The same instance is assigned back through the GroupInfo property, so its setter runs
        // only when a score actually changed.
        GCompMatchBattleSynDataHolder.Instance.GroupInfo = matchGroupInfo;
    }
    #endregion
}
