/// <summary>
/// Hides the battle UI view and returns true; unlike PlotHideBattleHandler, it does not call
/// HideAllUnitsFroPlot.
/// </summary>
class PlotHideBattleUIHandler : PlotEventHandler
{
    public PlotHideBattleUIHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        battle.UIBattleMgr.instance.HideBattleUIView();
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.HideBattleUI;
    }
}
