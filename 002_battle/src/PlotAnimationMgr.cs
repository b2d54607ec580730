/// <summary>
/// Names a plot animation manager class; its body declares nothing.
/// </summary>
public class PlotAnimationMgr
{

}
