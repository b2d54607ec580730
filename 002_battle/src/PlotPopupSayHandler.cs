/// <summary>
/// Shows the popup speech view for the step and returns false; the view's callback calls
/// ExecutePlot to move the plot on.
/// </summary>
class PlotPopupSayHandler : PlotEventHandler
{
    public PlotPopupSayHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        UIPlotPopupSayLogic.instance.Show(cfg, () =>
        {
            PlotPlayMgr.instance.ExecutePlot();
        });
        return false;
    }

    public override int GetActionType()
    {
        return (int)eActionType.PopupSay;
    }
}
