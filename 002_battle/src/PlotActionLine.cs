/// <summary>
/// One step of a plot as a link in the plot's chain of actions: the step's config, its action
/// type, whether the plot waits on it, and the action after it.
/// </summary>
public class PlotActionLine
{
    public PlotCfg Cfg { get; private set; }
    public eActionType Type { get; private set; }
    public PlotActionStateAttr StateAttr { get; private set; }
    public PlotActionLine Next { get; set; }

    public PlotActionLine(PlotCfg cfg)
    {
        Cfg = cfg;
        Type = cfg.actionType;
        StateAttr = new PlotActionStateAttr(!cfg.isInstant);
    }
}
