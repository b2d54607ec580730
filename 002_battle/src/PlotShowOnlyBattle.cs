/*
 * Switches from the plot camera to the battle camera as PlotShowBattleHandler does. Instead of
 * raising ShowBattleAndUI, it calls PlayerMgr.ShowAllUnitsFroPlot, then returns true.
 */
using battle;
using UnityEngine;

class PlotShowOnlyBattle : PlotEventHandler
{
    public PlotShowOnlyBattle(PlotEventContainer container) : base(container) { }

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
        PlayerMgr.Instance.ShowAllUnitsFroPlot();
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.ShowOnlyBattle;
    }
}
