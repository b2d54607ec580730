/// <summary>
/// An assist entry step; Time is its continue time.
/// </summary>
public class PlotAssistEnterAction : PlotActionLine
{
    /// <summary>
    /// How long the action lasts, in seconds.
    /// </summary>
    public float Time { get; private set; }

    public PlotAssistEnterAction(PlotCfg cfg) : base(cfg)
    {
        float time = 0;
        float.TryParse(cfg.continueTime, out time);
        Time = time;
    }
}
