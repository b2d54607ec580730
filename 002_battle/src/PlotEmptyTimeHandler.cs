/*
 * Waits cfg.emptyTime and then calls ExecutePlot. It returns false whatever cfg.isInstant holds,
 * so only the timed callback, which is also handed to AddAction, moves the plot on.
 */
using System;
using UnityEngine;
class PlotEmptyTimeHandler : PlotEventHandler
{
    public PlotEmptyTimeHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        Debug.LogError("PlotEmptyTimeHandler  ExecutePlot");
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        bool isInstant = cfg.isInstant;
        Action action = () =>
        {
            mgr.ExecutePlot();
        };
        MultiTasks.AsynUITask.Run((float)cfg.emptyTime, action);
        PlotPlayMgr.instance.AddAction(action);
        return false;
    }

    public override int GetActionType()
    {
        return (int)eActionType.EmptyTime;
    }
}
