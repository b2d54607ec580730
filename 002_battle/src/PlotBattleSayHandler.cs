/*
 * Shows a battle speech view for the step and returns cfg.isInstant; when the step is not instant,
 * the view's callback calls PlotPlayMgr.instance.ExecutePlot to move the plot on.
 */
using UnityEngine;

class PlotBattleSayHandler : PlotEventHandler
{
    public PlotBattleSayHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        bool isInstant = cfg.isInstant;
        PlotBattleSayLogic.Instance.ShowView(cfg, () =>
        {
            if (!isInstant)
            {
                PlotPlayMgr.instance.ExecutePlot();
            }
        }
           );
        return isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.BattleSay;
    }
}
