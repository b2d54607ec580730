/*
 * Static shortcuts that read the competition holders' singletons. GetOnlineMembers also removes
 * the player and orders the remaining members.
 */
using System;
using System.Collections.Generic;

public static class GCompHolderVisitor
{
    public static GCompBaseInfoSyn GetBaseInfoSyn()
    {
        return GCompBaseInfoHolder.Instance.GetBaseInfo();
    }
    public static GCompMatchSyn GetMatchSyn()
    {
        return GCompMatchHolder.Instance.GetMatchSyn();
    }

    public static List<GCompOnlineMemberSyn> GetOnlineMembers()
    {
        List<GCompOnlineMemberSyn> list = GCompOnlineMemberHolder.Instance.GetOnlineMembers();
        // Find returns null when the player's own user id is absent, and Remove(null) then leaves
        // the list unchanged.
        list.Remove(list.Find(x => x.UserId.Equals(NSGameData.GameData.MainRole.UserId)));//查找并删除自己
        // Members not in a team sort first, then in-team members, each group ordered by
        // string.Compare on UserId. For example, {B in team, A free, C free} sorts to A, C, B.
        Comparison<GCompOnlineMemberSyn> rule = delegate(GCompOnlineMemberSyn arg1, GCompOnlineMemberSyn arg2)
        {
            if (arg1.InTeam == true && arg2.InTeam == false)
            {
                return 1;
            }
            if (arg1.InTeam == false && arg2.InTeam == true)
            {
                return -1;
            }
            return string.Compare(arg1.UserId, arg2.UserId);
        };
        list.Sort(rule);//列表排序
        return list;
    }
    public static GCompDetailInfoSyn GetDetailInfoSyn()
    {
        return GCompDetailInfoHolder.Instance.GetDetailInfoSyn();
    }
}
