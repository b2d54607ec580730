/*
 * Queues team invitations pushed by the server and shows them one at a time as yes/no boxes, only
 * while the competition prepare view is open. Each invitation stays in invitationList until the
 * player answers it; accepting joins the team through GCompTeamCreationLogic.
 */
using System.Collections.Generic;
using GameFramework;
using groupCompetition;
using UIEventSystem;

public class GCompTeamInviteMgr
{
    public List<TeamInvitation> invitationList = new List<TeamInvitation>();

    public static GCompTeamInviteMgr Instance
    {
        get
        {
            return SingletonPool.Get<GCompTeamInviteMgr>();
        }
    }

    public void ParseTeamInviteAction(int msgId,byte[] datas)
    {
        TeamInvitation invitation = ProtobufHelper.DeSerialize<TeamInvitation>(datas);
        InvitationCome(invitation);
        UIEventMgr.Raise(GCompEvent.NewTeamInvite.ToString(),null);
    }

    /// <summary>
    /// Builds an invitation locally with fixed values and queues it as if it had been pushed.
    /// </summary>
    public void GMInviteAction()
    {
        TeamInvitation invitation = new TeamInvitation();
        invitation.teamId = "hehe";
        invitation.tips = "hehe";
        InvitationCome(invitation);
        UIEventMgr.Raise(GCompEvent.NewTeamInvite.ToString(), null);
    }

    public void InvitationCome(TeamInvitation invitation)
    {
        invitationList.Add(invitation);
    }

    public void InvitationHandle(TeamInvitation invitation)
    {
        invitationList.Remove(invitation);
    }

    /// <summary>
    /// Does nothing when the queue is empty or the prepare view is not open, so invitations wait in
    /// the list. The cancel action removes the head and tries the next one on the following frame;
    /// the right button accepts and removes it without showing the next one.
    /// </summary>
    public void HandleOneInvitation()
    {
        if(invitationList.Count == 0)
        {
            return;
        }
        if(!UIManager.Instance.IsOnShowing(ViewID.GCompPrepareView))
        {
            return;
        }
        TeamInvitation teamInvitation = invitationList[0];
        System.Action cancelAction = () =>
        {
            InvitationHandle(teamInvitation);
            TimerManager.Instance.CallAtNextFrame(HandleOneInvitation);
        };
        UIMsgBox box = UIMsgBox.Show(teamInvitation.tips,string.Empty,eMsgBoxType.MB_YESNO,null,cancelAction);
        box.SetRightBtnClickedDelegate((a) => {
            GCompTeamCreationLogic.Instance.AcceptTeam(teamInvitation);
            InvitationHandle(teamInvitation);
        });
    }
}
