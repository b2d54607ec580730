/// <summary>
/// A step that moves the scene camera to a position and rotation over a time.
/// </summary>
public class PlotTweenCameraAction : PlotActionLine
{
    public PlotTweenCameraAction(PlotCfg cfg) : base(cfg)
    {
    }
}
