/*
 * Pooled singleton cache of the player's team, held as one GCompTeamSyn. Each sync raises a
 * team-change UI event, and the getters fall back to a default when no team is held.
 */
using System.Collections.Generic;

public class GCompTeamHolder
{
    private SynDataSingleHolder<GCompTeamSyn> holder = new SynDataSingleHolder<GCompTeamSyn>();

    public static GCompTeamHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompTeamHolder>();
        }
    }

    public bool Syn(DataSyn.MsgDataSyn datas)
    {
        bool result = holder.Syn(datas);
        UIEventSystem.UIEventMgr.Raise(GCompEvent.TeamStatueChange.ToString(), null);
        return result;
    }

    /// <summary>
    /// 获取队伍成员信息
    /// </summary>
    /// <returns></returns>
    public List<GCompTeamInfo> GetTeamInfo()
    {
        GCompTeamSyn team = holder.get();
        // No cached team means the player has no team: this method returns null, while LeadId
        // returns an empty string.
        if (team == null)
        {
            return null;
        }
        return team.Members;
    }

    /// <summary>
    /// 队长的ID（没有队伍时候为空字符串)
    /// </summary>
    public string LeadId()
    {
        GCompTeamSyn team = holder.get();
        if (team == null)
        {
            return string.Empty;
        }
        return team.LeaderId;
    }
}
