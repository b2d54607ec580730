/// <summary>
/// An effect step; Time is how long the effect stays, which the step holds in milliseconds.
/// </summary>
public class PlotFxAction : PlotActionLine
{
    /// <summary>
    /// How long the action lasts, in seconds.
    /// </summary>
    public float Time { get; private set; }

    public PlotFxAction(PlotCfg cfg) : base(cfg)
    {
        Time = cfg.effectDelayTime / 1000f;
    }
}
