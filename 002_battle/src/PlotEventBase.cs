using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared state of a timed plot event: its id, name, run state, string data, the transform it acts
/// on, its start and end progress on the timeline, and the events bound to it. Each event type
/// gives its own description, type and run/clear steps.
/// </summary>
public abstract class PlotEventBase : PlotEventInterface
{
    protected int plotEventID;
    protected string plotEventName = string.Empty;
    protected PlotEventState plotEventState = PlotEventState.BeforeRun;
    /// <summary>
    /// Null until an editor panel or a loaded file sets it; the panels read null as "not edited
    /// yet".
    /// </summary>
    protected Dictionary<string, string> plotEventData;
    protected Transform eventTransform;
    protected bool isContinuous;
    protected float startProgress;
    protected float endProgress;
    protected PlotEventInterface bindPlotEvent;

    private List<PlotEventInterface> bindedList = new List<PlotEventInterface>();
    /// <summary>
    /// Main progress at which each entry of bindedList was bound, index for index.
    /// </summary>
    private List<float> bindedProgress = new List<float>();

    /// <summary>
    /// An event starts and ends at the progress of the anchor it is created on.
    /// </summary>
    protected PlotEventBase(float progress)
    {
        startProgress = progress;
        endProgress = progress;
    }

    public abstract void OnAdd();
    public abstract string GetDes();
    public abstract PlotEventType GetPlotEventType();
    public abstract void OnExcute(float mainProgress);

    /// <summary>
    /// Forgets the bindings made after the given progress, so a replay from there binds them
    /// again.
    /// </summary>
    public virtual void OnClear(float progress)
    {
        for (int i = bindedList.Count - 1; i >= 0; --i)
        {
            if (bindedProgress[i] > progress)
            {
                bindedList.RemoveAt(i);
                bindedProgress.RemoveAt(i);
            }
        }
    }

    public void SetPlotEventData(Dictionary<string, string> data)
    {
        plotEventData = data;
    }

    public Dictionary<string, string> GetPlotEventData()
    {
        return plotEventData;
    }

    public void SetPlotEventID(int id)
    {
        plotEventID = id;
    }

    public int GetPlotEventID()
    {
        return plotEventID;
    }

    public PlotEventState GetPlotEventState()
    {
        return plotEventState;
    }

    public void SetPlotEventState(PlotEventState state)
    {
        plotEventState = state;
    }

    public Transform GetEventTransform()
    {
        return eventTransform;
    }

    public void SetEventTransform(Transform tr)
    {
        eventTransform = tr;
    }

    public string GetName()
    {
        return plotEventName;
    }

    public void SetName(string name)
    {
        plotEventName = name;
    }

    public bool IsContinuous()
    {
        return isContinuous;
    }

    public void SetIsContinuous(bool continuous)
    {
        isContinuous = continuous;
    }

    /// <summary>
    /// Binding the same event again only moves its bind progress, and the bound event learns
    /// which event it is bound to.
    /// </summary>
    public void AddToBindedList(PlotEventInterface plotEvent, float mainProgress)
    {
        int index = bindedList.IndexOf(plotEvent);
        if (index >= 0)
        {
            bindedProgress[index] = mainProgress;
        }
        else
        {
            bindedList.Add(plotEvent);
            bindedProgress.Add(mainProgress);
        }
        plotEvent.SetBindPlotEvent(this);
    }

    public List<PlotEventInterface> GetBindedList()
    {
        return bindedList;
    }

    public float GetStartProgress()
    {
        return startProgress;
    }

    public void SetStartProgress(float progress)
    {
        startProgress = progress;
    }

    public float GetEndProgress()
    {
        return endProgress;
    }

    public void SetEndProgress(float progress)
    {
        endProgress = progress;
    }

    public PlotEventInterface GetBindPlotEvent()
    {
        return bindPlotEvent;
    }

    public void SetBindPlotEvent(PlotEventInterface plotevent)
    {
        bindPlotEvent = plotevent;
    }
}
