/*
 * Turns team-battle invitations that arrive as team chat messages into a queue of yes/no prompts
 * shown one at a time. ReceiveTeamMessage filters each chat message and hands the ones it keeps to
 * AddToTipsList, which queues a TBTipsInfo. CheckAndShowMessage then decides whether a prompt may
 * appear now, and ShowMessageTips displays the head of the queue. Accepting a prompt either sends
 * an accept request or enters the team directly, and entering clears the whole queue.
 * TeamBattleRuleViewData is a small holder that pushes a rule text to a view callback.
 */
using UnityEngine;
using System.Collections.Generic;
using ChatService;

/// <summary>
/// Holds one rule text and pushes it to one view callback. Register must run before Fire. Each
/// Register call builds a new monitor, so only the latest callback is fired.
/// </summary>
public class TeamBattleRuleViewData
{
    private ViewDataMonitor m_Monitor;

    private string ruleDes;

    public TeamBattleRuleViewData()
    {

    }

    public void Register(System.Action<TeamBattleRuleViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        // The lambda passes this, so the callback reads whatever ruleDes holds at fire time, not
        // at register time.
        m_Monitor.regAction(() =>
        {
            updateFunc.Invoke(this);
        });
    }

    /// <summary>
    /// Requires a prior Register; m_Monitor is null until then.
    /// </summary>
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    /// <summary>
    /// Only stores the text; the view sees it after the next Fire.
    /// </summary>
    public void SetViewData(string rule)
    {
        ruleDes = rule;
    }

    public string RuleDes
    {
        get
        {
            return ruleDes;
        }
    }
}

public class TeamBattleTipMessages
{
    private bool m_InBattle = false;
    /// <summary>
    /// Queue of pending prompts, and index 0 is the one shown next. Invites are appended at the
    /// end, while full-member prompts are inserted at the front.
    /// </summary>
    private List<TBTipsInfo> m_Messages = new List<TBTipsInfo>();
    /// <summary>
    /// These format strings are read from config when the object is built. The invite text takes
    /// two arguments (name, monster) and the full-member text takes one (monster), as
    /// ShowMessageTips uses them.
    /// </summary>
    private string m_InvitMessage = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("963").Text;
    private string m_FullMemberMessage = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("964").Text;

    public static TeamBattleTipMessages Instance
    {
        get
        {
            return SingletonPool.Get<TeamBattleTipMessages>();
        }
    }

    public void InitEvent()
    {
        // The team handler is bound to the pooled Instance rather than to this object.
        UIEventSystem.UIEventMgr.Register(ChatEvent.TEAM_UPDATE.ToString(), Instance.ReceiveTeamMessage);
        UIEventSystem.UIEventMgr.Register(battle.BattleEvent.INTERRUPT_BATTLE.ToString(), (string a, object b) =>
        {
            m_InBattle = false;
        });
        UIEventSystem.UIEventMgr.Register(battle.BattleEvent.BEGIN.ToString(), (string a, object b) =>
        {
            m_InBattle = true;
        });
        UIEventSystem.UIEventMgr.Register(battle.BattleEvent.EXIT_BATTLE.ToString(), (string a, object b) =>
        {
            m_InBattle = false;
        });
    }

    public void AddInvitMessage(TBTipsInfo info)
    {
        m_Messages.Add(info);
    }

    public void AddFullMemberMessage(TBTipsInfo info)
    {
        // Inserting at index 0 makes this prompt jump ahead of every queued invite.
        m_Messages.Insert(0, info);
    }

    /// <summary>
    /// Matches by reference, since TBTipsInfo does not override Equals, so only the exact queued
    /// object is removed.
    /// </summary>
    public void RemoveMessage(TBTipsInfo info)
    {
        if (m_Messages.Contains(info))
        {
            m_Messages.Remove(info);
        }
    }

    public void ClearData()
    {
        m_Messages.Clear();
    }

    /// <summary>
    /// A message is kept only if all of these hold: it is not from the main role, its first
    /// attachment has type 7, that hard ID still has challenges left, extraInfo has exactly three
    /// '_' parts with a numeric third part other than 1, and it is at most 10*1000 server-time
    /// units old. For example, "A_B_2" passes, "A_B_1" is skipped and "A_B_x" is skipped.
    /// </summary>
    public void ReceiveTeamMessage(string type, object obj)
    {
        GameDebug.Log("Receive a teambattle message...,type is :" + type);
        if (!type.Equals(ChatEvent.TEAM_UPDATE.ToString()))
        {
            return;
        }

        // This is a direct cast, so a non-list payload throws; a null payload passes the cast and
        // returns on the next check.
        List<ChatMessageData> messageList = (List<ChatMessageData>)obj;
        if (messageList == null || messageList.Count == 0)
        {
            return;
        }

        long nowTime = 0;
        foreach (ChatMessageData curMessage in messageList)
        {
            if (curMessage.sendMessageUserInfo.userId == NSGameData.GameData.MainRole.UserId)
                continue;

            if (curMessage.attachItem == null || curMessage.attachItem.Count == 0)
            {
                continue;
            }

            if (curMessage.attachItem[0].type != 7)
            {
                continue;
            }

            if (!CheckHardLeftTime(curMessage.attachItem[0].id))
                continue;

            string[] extraInfoArr = curMessage.attachItem[0].extraInfo.Split('_');
            if (extraInfoArr.Length != 3)
                continue;

            int memberNum = 0;
            if (int.TryParse(extraInfoArr[2], out memberNum))
            {
                if (memberNum == 1)
                    continue;
            }
            else
                continue;


            nowTime = TimeUtil.GetServerTime();
            long messageTime = curMessage.time;
            GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("965").Text + nowTime);
            GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("966").Text + messageTime);

            // Example: now 100000 and message 85000 give a difference of 15000, which is more than
            // 10000, so the message is skipped.
            if (nowTime - messageTime > 10 * 1000)
            {
                continue;
            }

            AddToTipsList(curMessage);
        }

        // Runs once after the loop even when nothing was added, on top of the per-message call
        // inside AddToTipsList.
        CheckAndShowMessage();
    }

    /// <summary>
    /// Linear scan that returns the first queue index whose m_InviteUserID equals userId, or -1
    /// with false.
    /// </summary>
    bool CheckExitsMessage(string userId, out int index)
    {
        index = -1;
        for (int i = 0; i < m_Messages.Count; i++)
        {
            if (userId == m_Messages[i].m_InviteUserID)
            {
                index = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The hard ID is the text before the first '_'. An id with no '_' is used whole. Zero or fewer
    /// challenges left rejects the invite.
    /// </summary>
    bool CheckHardLeftTime(string id)
    {
        string[] idArr = id.Split('_');
        string hardID = idArr[0];
        int leftTime = UserTeamBattleDataHolder.Instance.GetLeftChallengeTime(hardID);
        if (leftTime <= 0)
        {
            return false;
        }
        return true;
    }

    void AddToTipsList(ChatMessageData curMessage)
    {
        string teamID = curMessage.attachItem[0].id; //HardID_userID
        string inviteInfo = curMessage.attachItem[0].extraInfo; //name_monstername

        if (string.IsNullOrEmpty(inviteInfo))
        {
            return;
        }

        string[] teamIDArr = teamID.Split('_');
        TBTipsInfo tipInfo = new TBTipsInfo();
        tipInfo.m_HardID = teamIDArr[0];
        tipInfo.m_TeamID = teamID;
        if (curMessage.attachItem != null && curMessage.attachItem.Count != 0)
        {
            // m_InviteUserID receives the full attachment id, the same value as m_TeamID, so
            // duplicate detection keys on that whole string.
            tipInfo.m_InviteUserID = curMessage.attachItem[0].id;
        }

        tipInfo.m_InviteTime = curMessage.time;
        string[] inviteInfoArr = inviteInfo.Split('_');
        // Anything other than three parts returns without queuing anything.
        if (inviteInfoArr.Length == 3)
        {
            tipInfo.m_InviteName = inviteInfoArr[0];
            tipInfo.m_MonsterName = inviteInfoArr[1];
        }
        else
            return;

        int index = 0;
        // An earlier prompt with the same id is removed, and the new one is appended at the end
        // with the fresh time. A repeated invite therefore moves to the back instead of appearing
        // twice.
        bool isExits = CheckExitsMessage(tipInfo.m_InviteUserID, out index);

        if(isExits)
        {
            m_Messages.RemoveAt(index);
        }

        Instance.AddInvitMessage(tipInfo);
        Instance.CheckAndShowMessage();
    }

    /// <summary>
    /// The team view check comes first, so an open team view clears the queue even during loading.
    /// Loading, a non-main scene, or an open message box only postpone the prompts; the queue is
    /// kept until a later call. Because the prompt itself is a UIMsgBox, only one prompt is ever
    /// visible at a time.
    /// </summary>
    public void CheckAndShowMessage()
    {
        GameFramework.View teamView = GameFramework.UIManager.Instance.GetView(ViewID.UI_TeamBattleTeamView);
        //如果正在显示组队战的队伍界面，是不显示任何提示的；
        if (teamView && teamView.IsOnShowing)
        {
            ClearData();
            return;
        }
        GameFramework.View loadingView = GameFramework.UIManager.Instance.GetView(ViewID.UI_loading);
        if (loadingView && loadingView.IsOnShowing)
        {
            return;
        }
        if (!SceneHelper.IsInMainScene())
        {
            return;
        }

        UIMsgBox msgView = GameFramework.UIManager.Instance.GetView(ViewID.UIMsgBox) as UIMsgBox;
        if (msgView && msgView.IsOnShowing)
        {
            return;
        }
        ShowMessageTips();
    }

    /// <summary>
    /// Shows m_Messages[0] without removing it. The entry leaves the queue only on decline, on a
    /// failed accept, on expiry, or through ClearData after entering. Expired heads are dropped
    /// recursively until a fresh head is found or the queue is empty. An m_InviteTime of 0 never
    /// expires.
    /// </summary>
    void ShowMessageTips()
    {
        if (m_Messages.Count > 0)
        {
            string message = string.Empty;
            TBTipsInfo curData = m_Messages[0];
            // This age limit is 60 seconds in the units GetServerTime returns, the same clock the 10 *
            // 1000 check above treats as milliseconds.
            if (curData.m_InviteTime != 0 && TimeUtil.GetServerTime() - curData.m_InviteTime > 60 * 1000)
            {
                m_Messages.Remove(curData);
                ShowMessageTips();
                return;
            }
            string monsterName = curData.m_MonsterName;
            // An empty invite name marks a full-member prompt: it uses the one-argument text, and
            // its confirm goes straight to ExcuteEmbattle without an accept request.
            if (string.IsNullOrEmpty(curData.m_InviteName))
            {
                message = string.Format(m_FullMemberMessage, monsterName);
            }
            else
            {
                message = string.Format(m_InvitMessage, curData.m_InviteName, monsterName);
            }
            UIMsgBox box = UIMsgBox.Show(message, null, eMsgBoxType.MB_YESNO, null, null);

            box.SetRightBtnClickedDelegate((GameObject a) =>
            {
                if (string.IsNullOrEmpty(curData.m_InviteName))
                {
                    ExcuteEmbattle(curData);
                }
                else
                {
                    ExcuteAcceptInvite(curData);
                }
            });

            box.SetLeftBtnClickedDelegate((GameObject a) =>
            {
                // Decline drops the shown prompt, wherever the queue has moved it.
                RemoveMessage(curData);
                CheckAndShowMessage();
            });
        }
    }

    /// <summary>
    /// Asks the server to accept the invite for this hard and team ID. Success goes on to
    /// ExcuteEmbattle.
    /// </summary>
    void ExcuteAcceptInvite(TBTipsInfo info)
    {
        teamBattle.TeamBattleReqMsg msg = new teamBattle.TeamBattleReqMsg();
        msg.reqType = teamBattle.TBRequestType.ACCEPT_INVITE;
        msg.hardID = info.m_HardID;
        msg.teamID = info.m_TeamID;
        System.Action<int, int, teamBattle.TeamBattleRspMsg> recvFunc = (int cmd, int seqID, teamBattle.TeamBattleRspMsg arg) =>
        {
            if (arg.rstType == teamBattle.TBResultType.SUCCESS)
            {
                ExcuteEmbattle(info);
            }
            else
            {
                UIMsgTips.Show(arg.tipMsg);
                // On failure this prompt is removed and the next one is shown after 2
                // seconds, leaving time to read the tip.
                RemoveMessage(info);
                GameFramework.TimerManager.Instance.CallDelay(2.0f, () =>
                {
                    CheckAndShowMessage();
                });
            }
        };

        RequestSender.SendMessage<teamBattle.TeamBattleReqMsg, teamBattle.TeamBattleRspMsg>(MsgDef.Command.TEAM_CMD_SERVER, msg, recvFunc, null);
    }

    /// <summary>
    /// Enters the team, then drops every queued prompt, including unrelated invites.
    /// </summary>
    void ExcuteEmbattle(TBTipsInfo info)
    {
        NetMsg_TeamBatlle.EntryInTeam(info.m_TeamID, info.m_HardID);
        ClearData();
    }
}

/// <summary>
/// One queued prompt. An empty m_InviteName means a full-member prompt, and an m_InviteTime of 0
/// turns off the 60-second expiry.
/// </summary>
public class TBTipsInfo
{
    public string m_TeamID = null;
    public string m_HardID = null;
    public string m_InviteName = null;
    public string m_MonsterName = null;
    public string m_InviteUserID = null;
    public long m_InviteTime = 0;
}
