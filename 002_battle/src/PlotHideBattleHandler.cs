/// <summary>
/// Hides the battle UI view and calls PlayerMgr.HideAllUnitsFroPlot for the plot, then returns
/// true.
/// </summary>
class PlotHideBattleHandler : PlotEventHandler
{
    public PlotHideBattleHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        battle.UIBattleMgr.instance.HideBattleUIView();
        battle.PlayerMgr.Instance.HideAllUnitsFroPlot();
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.HideBattle;
    }
}
