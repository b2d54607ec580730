/// <summary>
/// Runs a PlotCfg, reporting success as a bool, or forces it to end.
/// </summary>
public interface IPlotHandler
{
    bool ExecutePlot(PlotCfg cfg);
    void FoceEndPlot(PlotCfg cfg);
}
