/*
 * Holds the synced match overview and picks the current match out of it. Syn raises
 * MatchesStatusChange after every sync, whether or not the holder accepted the data. GetMyMatch
 * scans the synced match list.
 */
using DataSyn;
using UnityEngine;

/// <summary>
/// 赛事holder
/// </summary>
public class GCompMatchHolder
{
    //保存最新的同步数据
    private SynDataSingleHolder<GCompMatchSyn> holder = new SynDataSingleHolder<GCompMatchSyn>();

    public static GCompMatchHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompMatchHolder>();
        }
    }

    /// <summary>
    /// 同步数据
    /// </summary>
    /// <returns></returns>
    public bool Syn(MsgDataSyn datas)
    {
        bool result = holder.Syn(datas);
        //每次赛事有变化都发事件，刷新view显示
        UIEventSystem.UIEventMgr.Raise(GCompEvent.MatchesStatusChange.ToString(), null);
        return result;
	}

    /// <summary>
    /// 获取赛事信息（预选赛淘汰赛，8强赛，亚军季军赛，冠军赛）
    /// </summary>
    /// <returns></returns>
    public GCompMatchSyn GetMatchSyn()
    {
        return holder.get();
    }

    /// <summary>
    /// 获取当前赛事信息
    /// </summary>
    /// <returns></returns>
    public GCompMatchData GetMyMatch()
    {
        GCompMatchSyn syn = GetMatchSyn();
        if (syn == null)
        {
            return null;
        }
        for (int i = 0; i < syn.Matches.Count; i++)
        {
            GCompMatchData matchData = syn.Matches[i];
            // Returns the first entry whose id equals the synced MatchId and whose status
            // GCompUtil.MatchInActiveStatus accepts. The result is null when nothing has been
            // synced or no entry qualifies.
            if (matchData.MatchId == syn.MatchId && GCompUtil.MatchInActiveStatus(matchData.CurStatus))
            {
                return syn.Matches[i];
            }
        }

        return null;
    }
}
