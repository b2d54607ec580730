/*
 * Holds the group ranking screen's state: the selected tab, the score list, the champion list and
 * a monitor that calls the registered refresh. The logic class writes the fields and calls Fire,
 * and the view reads them through GetRankInfo.
 */
using System.Collections.Generic;

public class GCompGroupRankViewData
{
    private ViewDataMonitor monitor;
    private GCompGroupRankType rankType;
    private List<IGCompGroupRankInfo> scoreRankList = new List<IGCompGroupRankInfo>();
    private List<IGCompGroupRankInfo> championRankList = new List<IGCompGroupRankInfo>();

    /// <summary>
    /// 通知界面刷新
    /// </summary>
    /// <param name="UpdateFunc"></param>
    public void Register(System.Action UpdateFunc)
    {
        // Creates a new monitor on every call, so only the latest UpdateFunc is notified; calling
        // Fire before any Register throws on the null monitor.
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

    // 当前排名类型
    public GCompGroupRankType RankType
    {
        get { return rankType; }
        set { rankType = value; }
    }
    
    // 公会排行列表
    public List<IGCompGroupRankInfo> ScoreRankList
    {
        get { return scoreRankList; }
        set { scoreRankList = value; }
    }

    // 历届冠军列表
    public List<IGCompGroupRankInfo> ChampionRankList
    {
        get { return championRankList; }
        set { championRankList = value; }
    }
    
    // 获取显示界面的数据
    public List<IGCompGroupRankInfo> GetRankInfo()
    {
        if (rankType == GCompGroupRankType.RankBattle)
        {
            return scoreRankList;
        }
        else if (rankType == GCompGroupRankType.RankHistoryChampion)
        {
            return championRankList;
        }
        // For any other rank type the view receives a new empty list and shows no rows.
        return new List<IGCompGroupRankInfo>();
    }
}
