/// <summary>
/// Base plot handler: constructing one registers it with the container under its GetActionType
/// value.
/// </summary>
internal abstract class PlotEventHandler : IPlotHandler
{
    public PlotEventHandler(PlotEventContainer container)
    {
        container.AddCommond(this);
    }

    public abstract bool ExecutePlot(PlotCfg cfg);

    public virtual void FoceEndPlot(PlotCfg cfg)
    {
    }

    public abstract int GetActionType();
}
