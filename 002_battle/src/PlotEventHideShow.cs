/*
 * Shows or hides another event's object when the timeline reaches this event, and sets the
 * opposite visibility when the event is cleared.
 */
using UnityEngine;

public class PlotEventHideShow : PlotEventBase
{
    bool show;

    public PlotEventHideShow(float progress) : base(progress)
    {
    }
    public override string GetDes()
    {
        return "ID: " + plotEventID + " 显示/隐藏物件 " + GetName();
    }
    public override void OnAdd()
    {

    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.hideShowObj;
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            int id = int.Parse(plotEventData["bindid"]);
            // Only "1" shows the object and any other value hides it; the flag is kept for use in
            // OnClear.
            show = (plotEventData["show"].Equals("1") ? true : false);
            PlotEventInterface plotEvent = PlotAnimationManager.Instance.GetPlotEventByID(id);
            // If the bound event has no object, nothing is toggled, but the event still finishes.
            SetEventTransform(plotEvent.GetEventTransform());
            if (GetEventTransform() != null)
            {
                GetEventTransform().gameObject.SetActive(show);
            }
            plotEventState = PlotEventState.Finished;
        }
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        plotEventState = PlotEventState.BeforeRun;
        if (GetEventTransform() == null)
        {
            return;
        }
        if (GetEventTransform().gameObject == null)
        {
            return;
        }
        // Clearing sets the inverse of show rather than restoring the earlier state, so a show
        // event hides its object on clear.
        GetEventTransform().gameObject.SetActive(!show);
    }
}
