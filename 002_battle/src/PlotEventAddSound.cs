/*
 * Plays an effect sound once when the timeline reaches the event, reading its path from the event
 * data.
 */
using UnityEngine;

public class PlotEventAddSound : PlotEventBase
{
    public PlotEventAddSound(float progress) : base(progress)
    {
    }
    public override void OnAdd()
    {

    }
    public override string GetDes()
    {
        if (string.IsNullOrEmpty(GetName()))
        {
            return "ID: " + plotEventID + " 添加声音事件，请进一步编辑";
        }
        return "ID: " + plotEventID + " 添加声音 " + GetName();
    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.addSound;
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            string soundPath = plotEventData["soundPath"];
            GameFramework.SoundManager.Instance.PlayEffectSound(soundPath, true, false);
            plotEventState = PlotEventState.Finished;
        }
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        // Clearing only rearms the event so that a later pass plays the sound again; this code
        // does not stop a sound that is already playing.
        plotEventState = PlotEventState.BeforeRun;
    }
}
