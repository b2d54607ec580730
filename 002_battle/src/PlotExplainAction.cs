/// <summary>
/// A narration step over a black screen.
/// </summary>
public class PlotExplainAction : PlotActionLine
{
    public PlotExplainAction(PlotCfg cfg) : base(cfg)
    {
    }
}
