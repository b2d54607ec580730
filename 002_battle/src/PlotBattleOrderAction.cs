/// <summary>
/// A battle order step of a plot: the order and the plot it belongs to.
/// </summary>
public class PlotBattleOrderAction : PlotActionLine
{
    public eBattleOrder Order { get; private set; }
    public int PlotId { get; private set; }

    public PlotBattleOrderAction(PlotCfg cfg, int plotId) : base(cfg)
    {
        Order = cfg.battleOrder;
        PlotId = plotId;
    }
}
