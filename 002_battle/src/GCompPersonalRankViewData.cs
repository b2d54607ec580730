/*
 * Holds the personal ranking screen's state: the selected rank type, the match data, the current
 * list and a monitor for the registered refresh. The logic class writes these fields and calls
 * Fire, and the view reads them on each refresh.
 */
using System.Collections.Generic;
using groupCompetition;

public class GCompPersonalRankViewData
{
    ViewDataMonitor monitor;
    private GCompPersonalRankType rankType;
    private GCompMatchData matchData;
    private List<groupCompetition.GCompRankItem> rankList = new List<groupCompetition.GCompRankItem>();

    /// <summary>
    /// 通知界面刷新
    /// </summary>
    /// <param name="UpdateFunc"></param>
    public void Register(System.Action UpdateFunc)
    {
        // Each Register replaces the monitor, so only the latest UpdateFunc is notified; calling
        // Fire before Register throws on the null monitor.
        monitor = new ViewDataMonitor();
        monitor.regAction(UpdateFunc);
    }

    /// <summary>
    /// 开始执行方法
    /// </summary>
    public void Fire()
    {
        monitor.fireUpdate();
    }

    // 排名类型
    public GCompPersonalRankType RankType
    {
        get { return rankType; }
        set { rankType = value; }
    }

    // 公会赛种类
    public GCompMatchData MatchData
    {
        get { return matchData; }
        set { matchData = value; }
    }

    // 排名列表
    public List<GCompRankItem> RankList
    {
        get { return rankList; }
        set { rankList = value; }
    }
}
