/*
 * Shows a dynamic text view and returns false. Once the view reports back, the text stays for
 * continueTime, then the view is hidden and ExecutePlot is called.
 */
using System;
using UnityEngine;

class PlotDynamicTextHandler : PlotEventHandler
{
    public PlotDynamicTextHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        // A null step or a null text config returns true with nothing shown.
        if (cfg == null) { return true; }
        DynamicTextCfg dynamicTextCfg = cfg.dynamicTextCfg;
        if (dynamicTextCfg == null) return true;
        float continueTime = 0;
        float.TryParse(dynamicTextCfg.continueTime, out continueTime);

        Action action = () =>
        {
            MultiTasks.AsynUITask.Run(continueTime, () =>
            {
                DynamicTextLogic.HideView(() =>
                {
                });
                // ExecutePlot runs right after HideView is called, not from its empty callback.
                PlotPlayMgr.instance.ExecutePlot();
            });
        };

        DynamicTextLogic.ShowView(dynamicTextCfg, () => { DelegateExtension.DoOnceNull(action); });
        return false;
    }

    public override int GetActionType()
    {
        return (int)eActionType.DynamicText;
    }
}
