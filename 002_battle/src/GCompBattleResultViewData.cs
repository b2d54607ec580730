/// <summary>
/// 团赛结果数据
/// </summary>
public class GCompBattleResultViewData
{
    /// <summary>
    /// View层的数据监控
    /// </summary>
    private ViewDataMonitor monitor;

    /// <summary>
    /// 本场战斗是否胜利
    /// </summary>
    private GCompBattleResult battleResult;

    /// <summary>
    /// Each call makes a new monitor that holds only UpdateFunc, so any earlier registration is
    /// dropped.
    /// </summary>
    public void Register(System.Action UpdateFunc)
    {
        monitor = new ViewDataMonitor();
        monitor.regAction(UpdateFunc);
    }
    /// <summary>
    /// Must follow Register, since the monitor only exists after Register has run.
    /// </summary>
    public void Fire()
    {
        monitor.fireUpdate();
    }

    public GCompBattleResult BattleResult
    {
        get
        {
            return battleResult;
        }

        set
        {
            battleResult = value;
        }
    }
}
