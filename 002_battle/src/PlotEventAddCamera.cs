using UnityEngine;

/// <summary>
/// Loads a plot camera from its prefab path the first time the timeline reaches this event and
/// places it as the add camera panel recorded it. The camera starts inactive: a change camera event
/// bound to it switches it on. Clearing removes it again.
/// </summary>
public class PlotEventAddCamera : PlotEventBase
{
    public PlotEventAddCamera(float progress) : base(progress)
    {
    }
    public override void OnAdd()
    {

    }
    public override string GetDes()
    {
        if (string.IsNullOrEmpty(GetName()))
        {
            return "ID: " + plotEventID + " 添加摄像机事件，请进一步编辑";
        }
        return "ID: " + plotEventID + " 添加摄像机 " + GetName();
    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.addCamera;
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            GameObject cameraObj = null;
            if (plotEventData != null)
            {
                cameraObj = AssetManager.Instance.LoadRes(plotEventData["path"], typeof(GameObject)) as GameObject;
            }
            if (cameraObj == null)
            {
                plotEventState = PlotEventState.Finished;
                return;
            }
            // The recorded placement belongs to the wrapper, as in the panel.
            GameObject wrapper = new GameObject(cameraObj.name);
            cameraObj.transform.parent = wrapper.transform;
            wrapper.transform.position = new Vector3(float.Parse(plotEventData["posX"]), float.Parse(plotEventData["posY"]), float.Parse(plotEventData["posZ"]));
            wrapper.transform.rotation = Quaternion.Euler(new Vector3(float.Parse(plotEventData["rotationX"]), float.Parse(plotEventData["rotationY"]), float.Parse(plotEventData["rotationZ"])));
            wrapper.SetActive(false);
            PlotAnimationManager.Instance.AddCreatObject(wrapper);
            SetEventTransform(wrapper.transform);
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
        SetEventTransform(null);
        plotEventState = PlotEventState.BeforeRun;
    }
}
