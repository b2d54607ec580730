/*
 * Ends the running plot through PlotPlayMgr.ForceEndPlot(false) and returns true.
 */
using UnityEngine;
class PlotEndPlotHandler : PlotEventHandler
{
    public PlotEndPlotHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr.instance.ForceEndPlot(false);
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.EndPlot;
    }
}
