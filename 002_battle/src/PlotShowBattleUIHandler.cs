/*
 * Runs the same steps as PlotShowBattleHandler: it deactivates the plot camera, enables the battle
 * camera and raises ShowBattleAndUI. It is registered under the ShowBattleUI action type and
 * returns true.
 */
using UIEventSystem;
using UnityEngine;

class PlotShowBattleUIHandler : PlotEventHandler
{
    public PlotShowBattleUIHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        GameObject plotCamera = mgr.PlotCamera;
        if (plotCamera != null)
        {
            plotCamera.gameObject.SetActive(false);
        }
        Camera battleCamera = mgr.BattleCamera;
        if (battleCamera != null)
        {
            battleCamera.enabled = true;
        }

        // The battle UI is shown only through this event; nothing here touches it directly.
        UIEventMgr.Raise(PlotPlayMgrEnum.ShowBattleAndUI.ToString());
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.ShowBattleUI;
    }
}
