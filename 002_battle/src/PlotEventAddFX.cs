/*
 * Attaches an effect to a named child of another event's object the first time the timeline
 * reaches this event, and destroys it when the event is cleared.
 */
using UnityEngine;

public class PlotEventAddFX : PlotEventBase
{
    public PlotEventAddFX(float progress) : base(progress)
    {
    }
    public override void OnAdd()
    {

    }
    public override string GetDes()
    {
        if (string.IsNullOrEmpty(GetName()))
        {
            return "ID: " + plotEventID + " 添加特效事件，请进一步编辑";
        }
        return "ID: " + plotEventID + " 添加特效 " + GetName();
    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.addFX;
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            string bindid = plotEventData["bindid"];
            string bindName = plotEventData["bindName"];
            string fxPath = plotEventData["fxPath"];
            GameObject go = null;
            go = (GameObject)AssetManager.Instance.LoadRes(fxPath, typeof(GameObject), false);
            // Registering the effect with the manager's created objects lets the loader's end
            // handling hide and clear it.
            PlotAnimationManager.Instance.AddCreatObject(go);
            int id = int.Parse(bindid);
            PlotEventInterface plotEvent=PlotAnimationManager.Instance.GetPlotEventByID(id);
            // If the bound event has no object, the event is marked Finished and the loaded effect
            // stays unparented.
            if (plotEvent.GetEventTransform() == null)
            {
                plotEventState = PlotEventState.Finished;
                return;
            }
            Transform tf = plotEvent.GetEventTransform().FindChildRecursive(bindName, true);
            // Resetting the local transform places the effect exactly on the found child and makes
            // it inherit that child's scale.
            go.transform.parent = tf;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            SetEventTransform(go.transform);
            plotEventState = PlotEventState.Finished;
        }
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        if (GetEventTransform() != null)
        {
            GameObject.Destroy(GetEventTransform().gameObject);
        }
        // Going back to BeforeRun means a later pass over this point loads the effect again.
        plotEventState = PlotEventState.BeforeRun;
    }
}
