/*
 * Lifecycle states and contract for one plot event. Each event carries an id, a name, a type, a
 * string data map, a transform, start and end progress, and a state; it can be continuous, can
 * bind to another event, and holds a list of events bound to it. OnExcute runs it at a main
 * progress and OnClear clears it at a progress.
 */
using System.Collections.Generic;
using UnityEngine;

public enum PlotEventState
{
    BeforeRun = 0,
    Running,
    Finished,
}

public interface PlotEventInterface
{
    void OnAdd();
    string GetDes();
    PlotEventType GetPlotEventType();
    void SetPlotEventData(Dictionary<string, string> data);
    Dictionary<string, string> GetPlotEventData();
    void OnExcute(float mainProgress);
    void OnClear(float progress);
    void SetPlotEventID(int id);
    int GetPlotEventID();
    PlotEventState GetPlotEventState();
    void SetPlotEventState(PlotEventState state);
    Transform GetEventTransform();
    void SetEventTransform(Transform tr);
    string GetName();
    void SetName(string name);
    bool IsContinuous();
    void SetIsContinuous(bool continuous);
    void AddToBindedList(PlotEventInterface plotEvent, float mainProgress);
    List<PlotEventInterface> GetBindedList();
    float GetStartProgress();
    void SetStartProgress(float progress);
    float GetEndProgress();
    void SetEndProgress(float progress);
    PlotEventInterface GetBindPlotEvent();
    void SetBindPlotEvent(PlotEventInterface plotevent);
}
