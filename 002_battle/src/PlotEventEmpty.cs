/*
 * A placeholder event that does nothing when it is ticked.
 */
using UnityEngine;

public class PlotEventEmpty : PlotEventBase
{
    public PlotEventEmpty(float progress) : base(progress)
    {
        // It starts Finished, and OnClear sets Finished again instead of BeforeRun, so it never
        // waits in a pending state.
        SetPlotEventState(PlotEventState.Finished);
    }
    public override void OnAdd()
    {

    }
    public override string GetDes()
    {
        return "ID: " + plotEventID + " 空事件";
    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.empty;
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        SetPlotEventState(PlotEventState.Finished);
    }
    public override void OnExcute(float mainProgress)
    {
    }
}
