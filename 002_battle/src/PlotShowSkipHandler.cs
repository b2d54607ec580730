/// <summary>
/// ExecutePlot does nothing and returns true for the IsShowSkip action type.
/// </summary>
class PlotShowSkipHandler : PlotEventHandler
{
    public PlotShowSkipHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.IsShowSkip;
    }
}
