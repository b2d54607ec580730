/*
 * Passes the config to AssistEnterLogic.ShowView and reports the step as finished at once, so the
 * plot does not wait on the view.
 */
using GameFramework;
using UnityEngine;

class PlotAssistEnterHandler : PlotEventHandler
{
    public PlotAssistEnterHandler(PlotEventContainer container)
        : base(container)
    {
    }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        AssistEnterLogic.Instance.ShowView(cfg);
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.AssistEnter;
    }
}
