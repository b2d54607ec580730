/// <summary>
/// A step that plays a camera animation; Time is the animation time of the step.
/// </summary>
public class PlotCameraAnimationAction : PlotActionLine
{
    /// <summary>
    /// How long the action lasts, in seconds.
    /// </summary>
    public float Time { get; private set; }

    public PlotCameraAnimationAction(PlotCfg cfg) : base(cfg)
    {
        float time = 0;
        float.TryParse(cfg.cameraAnimationTime, out time);
        Time = time;
    }
}
