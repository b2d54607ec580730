/// <summary>
/// A step that puts the scene camera at a position and rotation.
/// </summary>
public class PlotMoveCameraAction : PlotActionLine
{
    public PlotMoveCameraAction(PlotCfg cfg) : base(cfg)
    {
    }
}
