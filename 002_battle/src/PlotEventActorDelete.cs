/*
 * Hides a scene object when the plot runs and shows it again when the plot is cleared. The state
 * field makes the hiding happen once per clear, and the bound event is looked up at run time
 * rather than when the event is added.
 */
using UnityEngine;

/// <summary>
/// Takes the object of the event named by "bindid" out of the scene; clearing brings it back.
/// </summary>
public class PlotEventActorDelete : PlotEventBase
{
    public PlotEventActorDelete(float progress) : base(progress)
    {
    }
    public override void OnAdd()
    {

    }
    public override string GetDes()
    {
        return "ID: " + plotEventID + " 删除角色 " + GetName();
    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.delActor;
    }
    public override void OnExcute(float mainProgress)
    {
        // Runs once: the state becomes Finished after the first call, and only OnClear resets it.
        if (plotEventState == PlotEventState.BeforeRun)
        {
            if (plotEventData != null && plotEventData.ContainsKey("bindid"))
            {
                // bindid must be an integer string, or int.Parse throws. When no event has that
                // ID, any transform already set on this event is used instead.
                PlotEventInterface plotEvent = PlotAnimationManager.Instance.GetPlotEventByID(int.Parse(plotEventData["bindid"]));
                if (plotEvent != null)
                {
                    SetEventTransform(plotEvent.GetEventTransform());
                }
            }
            if (GetEventTransform() != null)
            {
                GetEventTransform().gameObject.SetActive(false);
            }
            plotEventState = PlotEventState.Finished;
        }
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        // Resetting the state lets the object be hidden again on the next run.
        plotEventState = PlotEventState.BeforeRun;
        if (GetEventTransform() != null)
        {
            GetEventTransform().gameObject.SetActive(true);
        }
    }
}
