/*
 * Wraps the client's team-battle protocol. Every request goes out under MsgDef.Command.TEAM_BATTLE
 * as a TeamBattleReqMsg, and the reply's rstType decides whether the caller's callback runs or
 * ShowErrorResult shows a tip. Init registers sync handlers for the two holder singletons,
 * TBTeamItemHolder and UserTeamBattleDataHolder, that CheckInTeam and EntryInTeam later read. Most
 * senders take a request the caller has already filled in and go through the private SendMessage
 * path. The invite path fetches the entry view first when neither holder has data, then uses
 * CheckInTeam and EntryInTeam to pick a wave and open the challenge view.
 */
using System;
using System.Collections.Generic;
using teamBattle;
using UnityEngine;

/// <summary>
/// Keeps no state of its own; the team data it reads lives in the holder singletons that data sync
/// fills.
/// </summary>
public class NetMsg_TeamBatlle
{
    public static void Init()
    {
        //组队竞技场
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.TB_TEAM_ITEM, DataSynHelper.WrapSynFunc<TBTeamItemHolder>());
        // Both sync types are registered before the holders' events are hooked, so the handlers
        // exist by the time any event wiring runs.
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.USER_TEAM_BATTLE_DATA, DataSynHelper.WrapSynFunc<UserTeamBattleDataHolder>());
        TBTeamItemHolder.Instance.InitEvent();
        TeamBattleTipMessages.Instance.InitEvent();
    }
    /// <summary>
    /// 进入TeamBattlePanel前的请求
    /// </summary>
    public static void SendEntryView(Action onSuccessCallback = null)
    {
        // Builds its own INIT_VIEW request instead of taking one from the caller.
        TeamBattleReqMsg reqMsg = new TeamBattleReqMsg();
        reqMsg.reqType = TBRequestType.INIT_VIEW;

        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            // On success a given callback replaces showing the main panel, which lets
            // SendInviteMsg load holder data without opening TeamBattleMainLogic; with no callback
            // the panel opens.
            if (arg.rstType == TBResultType.SUCCESS)
            {
                if (onSuccessCallback != null)
                {
                    DelegateExtension.DoOnceNull(onSuccessCallback);
                }
                else
                {
                    TeamBattleMainLogic.Show();
                }
            }
            else
            {
                ShowErrorResult(arg);
            }
        };

        // Passes no failure delegate and no trailing flag, unlike the shared SendMessage path,
        // which passes true.
        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, reqMsg, onSuccess, (Action<int, string>)null);
    }
    /// <summary>
    /// 设置快速加入flag
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendSetFastJoin(TeamBattleReqMsg m_Request, Action<bool> onSuccessCallback)
    {
        // On success the reply's freeJoin value goes to the caller; on failure the callback never
        // runs and only the error tip appears.
        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            if (arg.rstType == TBResultType.SUCCESS)
                onSuccessCallback(arg.freeJoin);
            else
            {
                ShowErrorResult(arg);
            }
        };
        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, m_Request, onSuccess, (Action<int, string>)null);
    }
    /// <summary>
    /// 请求将阵型信息存到数据库并且取得完整的阵形（隐藏数据）
    /// </summary>
    /// <param name="onSuccessCallback"></param>
    public static void SendInBattle(TeamBattleReqMsg m_Request, Action<List<string>> onSuccessCallback)
    {
        // On success the caller gets arg.armyInfo, a list of strings; on failure only the error
        // tip is shown.
        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            if (arg.rstType == TBResultType.SUCCESS)
                onSuccessCallback(arg.armyInfo);
            else
            {
                ShowErrorResult(arg);
            }
        };
        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, m_Request, onSuccess, (Action<int, string>)null);
    }
    /// <summary>
    /// 关闭平时数据同步
    /// </summary>
    /// <param name="onSuccessCallback"></param>
    public static void SendStopSynData(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        // This and the other one-line senders below depend on the caller having set reqType and
        // every other field in m_Request; they only route the reply through SendMessage.
        SendMessage(m_Request, onSuccessCallback);
    }

    /// <summary>
    /// 保存修改
    /// </summary>
    public static void SendSaveTeamInfo(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }

    /// <summary>
    /// 创建队伍
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendCreateTeam(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }

    /// <summary>
    /// 快速加入队伍
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendFastJoinTeam(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }
    /// <summary>
    /// 踢出队伍
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendKickPlayer(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }
    /// <summary>
    /// 邀请好友
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendInvitePlayer(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }
    /// <summary>
    /// 战斗结束请求发送
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendBattleFinish(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }
    /// <summary>
    /// 购物
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendBuyGoods(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }
    /// <summary>
    /// 离开队伍
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendLeaveTeam(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }
    /// <summary>
    /// 保存阵形
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendSaveTeamPos(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }
    /// <summary>
    /// 买次数
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendBuyTimes(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        SendMessage(m_Request, onSuccessCallback);
    }

    public static void SendAddRobot(Action onSuccessCallback)
    {
        // Builds its own ADD_ROBOT request.
        TeamBattleReqMsg reqMsg = new TeamBattleReqMsg();
        reqMsg.reqType = TBRequestType.ADD_ROBOT;

        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            // A non-success reply is dropped with no error tip, unlike every other sender here.
            if (arg.rstType == TBResultType.SUCCESS)
            {
                onSuccessCallback();
            }
        };

        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, reqMsg, onSuccess, (Action<int, string>)null, true);
    }

    /// <summary>
    /// 请求能加入的队伍
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendRequestJoinTeamList(TeamBattleReqMsg m_Request, Action<List<teamBattle.TeamItem>> onSuccessCallback)
    {
        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            // The error tip is shown, but the method does not return after it.
            if (arg.rstType != TBResultType.SUCCESS)
            {
                ShowErrorResult(arg);
            }

			// The callback runs whatever the result, so the caller gets arg.canJoinTeams even when
			// the request failed.
			onSuccessCallback(arg.canJoinTeams);
        };
        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, m_Request, onSuccess, (Action<int, string>)null, true);
    }
    /// <summary>
    /// 加入队伍
    /// </summary>
    /// <param name="m_Request"></param>
    /// <param name="onSuccessCallback"></param>
    public static void SendJoinTeam(TeamBattleReqMsg m_Request, Action<List<teamBattle.TeamItem>> onFailCallback, Action onSuccessCallback)
    {
        // Success or failure is handled first, and only then is refreshJoinAble checked.
        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            if (arg.rstType == TBResultType.SUCCESS)
            {
                onSuccessCallback();
            }
            else
            {
                ShowErrorResult(arg);
            }

			// When refreshJoinAble is set, onFailCallback receives canJoinTeams even after a
			// successful join, right after onSuccessCallback has run.
			if (arg.refreshJoinAble)
			{
				onFailCallback(arg.canJoinTeams);
			}
			else
			{
				onFailCallback = null;
			}
        };
        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, m_Request, onSuccess, (Action<int, string>)null, true);
    }
    private static void SendMessage(TeamBattleReqMsg m_Request, Action onSuccessCallback)
    {
        // Shared reply path: the success callback takes no arguments, and any other rstType goes
        // to ShowErrorResult.
        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            if (arg.rstType == TBResultType.SUCCESS)
            {
                onSuccessCallback();
            }
            else
            {
                ShowErrorResult(arg);
            }
        };
        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, m_Request, onSuccess, (Action<int, string>)null, true);
    }
    /// <summary>
    /// 常见的错误情况返回的提示
    /// </summary>
    /// <param name="result"></param>
    public static void ShowErrorResult(TeamBattleRspMsg result)
    {
        // TEAM_NOT_EXIST and TEAM_FULL show fixed text from the CodeChineseCfg table. NO_TIMES and
        // every other result show the server's tipMsg.
        switch (result.rstType)
        {
            case TBResultType.NO_TIMES:
                UIMsgTips.Show(result.tipMsg);
                break;
            case TBResultType.TEAM_NOT_EXIST:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("88").Text);
                break;
            case TBResultType.TEAM_FULL:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("129").Text);
                break;
            default:
                UIMsgTips.Show(result.tipMsg);
                break;
        }
    }
    /// <summary>
    /// 邀请消息发送
    /// </summary>
    /// <param name="teamId"></param>
    /// <param name="hardId"></param>
    public static void SendInviteMsg(string teamId, string hardId)
    {
        // The same teamId and hardId are used for the request and for the follow-up that enters
        // the team.
        TeamBattleReqMsg reqMsg = new TeamBattleReqMsg();
        reqMsg.reqType = TBRequestType.INVITE_MSG;
        reqMsg.hardID = hardId;
        reqMsg.teamID = teamId;

        Action<int, int, TeamBattleRspMsg> onSuccess = delegate (int cmd, int seqID, TeamBattleRspMsg arg)
        {
            // On success the client enters the team straight away, without checking its
            // membership.
            if (arg.rstType == TBResultType.SUCCESS)
            {
                EntryInTeam(teamId, hardId);
            }
            else
            {
                UserTeamBattleData ubData = UserTeamBattleDataHolder.Instance.get();
                TBTeamItem teamItem = TBTeamItemHolder.Instance.get();
                // The entry-view request runs only when both holders are empty. The check then
                // waits for that reply, so CheckInTeam sees synced data.
                if (ubData == null && teamItem == null)
                {
                    SendEntryView(() =>
                    {
                        CheckAndEntryView(teamId, hardId, arg);
                    });
                }
                else
                {
                    CheckAndEntryView(teamId, hardId, arg);
                }
            }
        };

        // Passes an explicit false as the trailing flag, where the shared path passes true.
        RequestSender.SendMessage(MsgDef.Command.TEAM_BATTLE, reqMsg, onSuccess, (Action<int, string>)null, false);
    }

    private static void CheckAndEntryView(string teamId, string hardId, TeamBattleRspMsg arg)
    {
        // A failed invite can still lead into battle. If CheckInTeam finds the main role among the
        // team members, it enters anyway; otherwise the original failure reply is shown as a tip.
        bool inBattle = false;
        CheckInTeam(teamId, hardId, out inBattle);
        if (inBattle)
        {
            EntryInTeam(teamId, hardId);
        }
        else
        {
            ShowErrorResult(arg);
        }
    }

    /// <summary>
    /// 进入队伍战斗
    /// </summary>
    /// <param name="teamId"></param>
    /// <param name="hardId"></param>
    public static void EntryInTeam(string teamId, string hardId)
    {
        // Needs the user data to be synced already: userData is dereferenced without a null check.
        KeyValuePair<string, string> enemy = default(KeyValuePair<string, string>);
        UserTeamBattleData userData = UserTeamBattleDataHolder.Instance.get();
        int wave = 1;
        // Needs an enemy entry for hardId in EnimyMap and a matching TeamID; otherwise it logs and
        // returns without opening any view.
        if (userData.EnimyMap.ContainsKey(hardId) && userData.TeamID == teamId)
        {
            enemy = new KeyValuePair<string, string>(hardId, userData.EnimyMap[hardId]);
            // The total wave count comes from the monster-combination table, keyed by the enemy
            // value mapped to hardId.
            int totalWave = ICfgHelper<Table.TBMonsterCombinationCfgHelper, Table.TBMonsterCombinationCfg>.instance.GetTotalWave(enemy.Value);
            if (userData.FinishedLoops != null)
            {
                TBTeamItem teamItem = TBTeamItemHolder.Instance.get();
                if (teamItem != null)
                {
                    // The wave is the number of finished loops plus one. With 2 finished and a
                    // total of 3, it enters wave 3; with 3 finished, wave 4 exceeds the total, so
                    // it logs and returns.
                    wave = userData.FinishedLoops.Count + 1;
                    if (wave > totalWave)
                    {
                        GameDebug.LogError(string.Format("当前的进入的波数{0}大于该难度的总波数{1}。。", wave, totalWave));
                        return;
                    }
                }
                else
                {
                    GameDebug.LogError("TBTeamItemHolder数据为null。。。");
                    return;
                }
            }
            else
            {
                // A null FinishedLoops means no loop has been finished, so it starts at wave 1 and
                // skips the team-item check.
                wave = 1;
            }
        }
        else
        {
            GameDebug.LogError(" 没有HardID为 " + hardId + "的数据同步过来或者TeamID不同，，" + teamId + ",,,," + userData.TeamID);
            return;
        }

        // Reached only when an enemy was found and the wave is within range.
        TeamBattleChallengeLogic.Show(enemy, wave);
    }


    /// <summary>
    /// 检查自己是否在队伍信息中
    /// </summary>
    public static void CheckInTeam(string teamId, string hardId, out bool inBattle)
    {
        // The out flag starts false, so every early exit reports the role as not in the team.
        inBattle = false;
        UserTeamBattleData ubData = UserTeamBattleDataHolder.Instance.get();
        TBTeamItem teamItem = TBTeamItemHolder.Instance.get();
        // Checks membership only when both holders have data, the team item has a non-empty TeamID
        // matching the user data, and the team has at least one member.
        if (ubData != null && teamItem != null && !string.IsNullOrEmpty(teamItem.TeamID) && (teamItem.TeamID == ubData.TeamID) && teamItem.TeamMembers.Count > 0)
        {
            // Compares member UserIDs with the main role's UserId and stops at the first match.
            string userId = NSGameData.GameData.MainRole.UserId;
            foreach (var item in teamItem.TeamMembers)
            {
                if (item.UserID == userId)
                {
                    inBattle = true;
                    break;
                }
            }
        }
        else
        {
            // A failed precondition is only logged, at normal level, and inBattle stays false.
            GameDebug.Log(" 检查自身队伍。。。没有HardID为 " + hardId + "的数据同步过来或者TeamID不同，，" + teamId + ",,,,或者userData为空" + (ubData != null ? ubData.TeamID : "userData=null"));
        }
    }
}
