/// <summary>
/// A pop-up speech step; Time is the step's say time.
/// </summary>
public class PlotPopupSayAction : PlotActionLine
{
    /// <summary>
    /// How long the action lasts, in seconds.
    /// </summary>
    public float Time { get; private set; }

    public PlotPopupSayAction(PlotCfg cfg) : base(cfg)
    {
        Time = cfg.sayDelayTime;
    }
}
