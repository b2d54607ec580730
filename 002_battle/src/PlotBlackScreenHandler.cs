/*
 * Shows the mask with fade-in, hold and fade-out durations parsed from the step; float.Parse
 * throws on a missing or non-numeric value.
 */
using System;
using UnityEngine;

class PlotBlackScreenHandler : PlotEventHandler
{
    public PlotBlackScreenHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        float blackScreenTime = float.Parse(cfg.blankScreenTime);
        float continueTime = float.Parse(cfg.continueTime);
        float hideChange = float.Parse(cfg.hideChangeTime);
        UIGambleMask.Show(blackScreenTime, continueTime, hideChange);
        if (!cfg.isInstant)
        {
            Action action = () =>
            {
                PlotPlayMgr.instance.ExecutePlot();
            };
            // Waits the sum of the three durations, e.g. 0.5 + 2 + 0.5 = 3, before moving the plot
            // on; instant steps schedule nothing and return true.
            MultiTasks.AsynUITask.Run(blackScreenTime + continueTime + hideChange, action);
        }
        return cfg.isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.BlackScreen;
    }
}
