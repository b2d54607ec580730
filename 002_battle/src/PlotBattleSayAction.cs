/// <summary>
/// A battle speech step; Time is its show time, which the step holds in milliseconds.
/// </summary>
public class PlotBattleSayAction : PlotActionLine
{
    /// <summary>
    /// How long the action lasts, in seconds.
    /// </summary>
    public float Time { get; private set; }

    public PlotBattleSayAction(PlotCfg cfg) : base(cfg)
    {
        Time = cfg.showTime / 1000f;
    }
}
