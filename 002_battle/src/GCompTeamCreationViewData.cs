/*
 * Data source for the team creation view: team and online lists are read from their holders on
 * every access, while the kick flag and an update monitor are kept here. The logic calls Register
 * with the view's UpdateView and then Fire to repaint it; Fire needs Register to have run first.
 */
using System.Collections.Generic;
using NSGameData;
using UnityEngine;

public class GCompTeamCreationViewData
{
    /// <summary>
    /// Replaced on each Register call, so only the latest callback is notified.
    /// </summary>
    private ViewDataMonitor monitor;
    private bool wasKick = false;

    public void Register(System.Action UpdateFunc)
    {
        monitor = new ViewDataMonitor();
        monitor.regAction(UpdateFunc);
    }

    public void Fire()
    {
        monitor.fireUpdate();
    }

    public bool WasKick
    {
        get
        {
            return wasKick;
        }
        set
        {
            wasKick = value;
        }
    }

    public List<GCompOnlineMemberSyn> OnlineMembers
    {
        get { return GCompHolderVisitor.GetOnlineMembers(); }
    }

    public List<GCompTeamInfo> TeamInfo
    {
        get { return GCompTeamHolder.Instance.GetTeamInfo(); }
    }

    /// <summary>
    /// Finds the player's own entry by user id; returns null when there is no team or the player is
    /// not in it.
    /// </summary>
    public GCompTeamInfo GetMyInfo()
    {
        if(TeamInfo == null)
        {
            return null;
        }
        for(int i = 0;i < TeamInfo.Count;i++)
        {
            GCompTeamInfo teamInfo = TeamInfo[i];
            if (teamInfo.UserId.Equals(GameData.MainRole.UserId))
            {
                return teamInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns CanMatch's result at index 0 and its tip at index 1, so both can be read without an
    /// out parameter.
    /// </summary>
    public object[] CanMatchNoOut()
    {
        string tips = string.Empty;
        object[] returnArr = new object[2];
        bool res = CanMatch(out tips);
        returnArr[0] = res;
        returnArr[1] = tips;
        return returnArr;
    }

    /// <summary>
    /// Needs at least three members, and every member except the leader must be ready; the leader's
    /// own ready flag is ignored. With three members where only the leader is unready, it returns
    /// true.
    /// </summary>
    public bool CanMatch(out string tips)
    {
        tips = string.Empty;
        List<GCompTeamInfo> teamMemberList = GCompTeamHolder.Instance.GetTeamInfo();
        if(teamMemberList.Count < 3)
        {
            tips = GCompUtil.teamNotFull;
            return false;
        }
        for(int i = 0;i < teamMemberList.Count;i++)
        {
            GCompTeamInfo teamInfo = teamMemberList[i];
            if(teamInfo.IsLeader)
            {
                continue;
            }
            if(!teamInfo.IsReady)
            {
                tips = GCompUtil.waitPrepare;
                return false;
            }
        }
        return true;
    }

    public bool IsLeader()
    {
        return GCompTeamHolder.Instance.LeadId().Equals(GameData.MainRole.UUID);
    }

    /// <summary>
    /// Returns false when no entry matches the player.
    /// </summary>
    public bool IsReady()
    {
        List<GCompTeamInfo> teamMemberList = GCompTeamHolder.Instance.GetTeamInfo();
        for(int i = 0;i < teamMemberList.Count; i++)
        {
            GCompTeamInfo teamInfo = teamMemberList[i];
            if(teamInfo.UserId == GameData.MainRole.UUID)
            {
                return teamInfo.IsReady;
            }
        }
        return false;
    }
}
