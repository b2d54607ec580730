/*
 * Switches from the plot to the battle view: it deactivates the plot camera object, enables the
 * battle camera and raises the ShowBattleAndUI event, then returns true.
 */
using UIEventSystem;
using UnityEngine;

class PlotShowBattleHandler : PlotEventHandler
{
    public PlotShowBattleHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        GameObject plotCamera = mgr.PlotCamera;
        // Either camera may be null; each step is skipped on null.
        if (plotCamera != null)
        {
            plotCamera.gameObject.SetActive(false);
        }
        Camera battleCamera = mgr.BattleCamera;
        if (battleCamera != null)
        {
            battleCamera.enabled = true;
        }
        UIEventMgr.Raise(PlotPlayMgrEnum.ShowBattleAndUI.ToString());
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.ShowBattle;
    }
}
