/*
 * Ends plot playback by raising PlotAnimationEnd, which PlotAnimationLoader handles by pausing,
 * clearing created objects and running the end callback.
 */
using UnityEngine;

/// <summary>
/// 剧情动画结束
/// </summary>
public class PlotEventEndAnimation : PlotEventBase
{
    public PlotEventEndAnimation(float progress) : base(progress)
    {
    }
    public override void OnAdd()
    {

    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.endPlotAnimation;
    }
    public override string GetDes()
    {
        if (string.IsNullOrEmpty(GetName()))
        {
            return "ID: " + plotEventID + " 结束动画，请进一步编辑";
        }
        return "ID: " + plotEventID + " 结束动画 " + GetName();
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            
            // Raised once per pass because the state becomes Finished right after; OnClear returns
            // it to BeforeRun so that a replay raises it again.
            UIEventSystem.UIEventMgr.Raise(PlotAnimationEnum.PlotAnimationEnd.ToString(), null);
            plotEventState = PlotEventState.Finished;
        }
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        plotEventState = PlotEventState.BeforeRun;
    }
}
