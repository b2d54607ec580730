/*
 * Each time it runs, it first turns off whichever camera is current and records it as lastCammera.
 * It then either re-enables the origin camera or makes the bound event's object current and hands
 * its AnimationControl the Play clip.
 */
using UnityEngine;

/// <summary>
/// Switches the active camera, either back to the main camera or to another event's object, and
/// starts that camera's "Play" animation: in play mode the animator plays it on its own, otherwise
/// it is driven from timeline progress.
/// </summary>
public class PlotEventChangeCamera : PlotEventBase
{
    /// <summary>
    /// Searched for in the children of the bound object; it stays null when none is found, which
    /// leaves the event Running.
    /// </summary>
    AnimationControl targetAnimationControl;
    public PlotEventChangeCamera(float progress) : base(progress)
    {
        SetIsContinuous(true);
    }
    public override string GetDes()
    {
        return "ID: " + plotEventID + " 切换摄像机 " + GetName();
    }
    public override void OnAdd()
    {

    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.changeCamera;
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            if (PlotAnimationCameraManager.Instance.currentCammera != null)
            {
                PlotAnimationCameraManager.Instance.lastCammera = PlotAnimationCameraManager.Instance.currentCammera;
                PlotAnimationCameraManager.Instance.currentCammera.gameObject.SetActive(false);
            }
            
            string isorigin = plotEventData["isorigin"];
            // With isorigin "1", currentCammera still points at the camera that was just turned
            // off, so the next change turns that camera off again.
            if (isorigin.Equals("1"))
            {
                PlotAnimationCameraManager.Instance.orginCamera.gameObject.SetActive(true);
                plotEventState = PlotEventState.Finished;
            }
            else
            {
                PlotAnimationCameraManager.Instance.orginCamera.gameObject.SetActive(false);

                // The bound event must already exist; its transform, which may be null, becomes
                // both currentCammera and this event's transform.
                int id = int.Parse(plotEventData["bindid"]);
                PlotEventInterface plotEvent = PlotAnimationManager.Instance.GetPlotEventByID(id);
                PlotAnimationCameraManager.Instance.currentCammera = plotEvent.GetEventTransform();
                if (PlotAnimationCameraManager.Instance.currentCammera != null)
                {
                    PlotAnimationCameraManager.Instance.currentCammera.gameObject.SetActive(true);
                }
                SetEventTransform(plotEvent.GetEventTransform());
                if (GetEventTransform() != null)
                {
                    targetAnimationControl = GetEventTransform().GetComponentInChildren<AnimationControl>();
                    if (PlotAnimationManager.Instance.isPlayMode && targetAnimationControl != null)
                    {
                        targetAnimationControl.TransferToAnimation("Play");
                        plotEventState = PlotEventState.Finished;
                    }
                }
                // In play mode the animator plays the camera itself and the event is Finished;
                // otherwise it is driven through the timer below.
                if (plotEventState != PlotEventState.Finished)
                {
                    plotEventState = PlotEventState.Running;
                }
            }
        }
        if (plotEventState == PlotEventState.Running)
        {
            if (targetAnimationControl != null)
            {
                // Elapsed seconds since this event started: with startProgress 0.2, mainProgress
                // 0.5 and a 10 s timeline, the clip is sampled at 3 s.
                float animationTimer = (mainProgress - startProgress) * PlotAnimationManager.Instance.timeLine.totalTime;
                // The false argument treats Play as non-looping, so the event finishes once the
                // clip reports that it has completed.
                bool isCompleted = targetAnimationControl.UpdateByExcuteTime(animationTimer, "Play", false);
                if (isCompleted)
                {
                    plotEventState = PlotEventState.Finished;
                }
            }
            else
            {
                // Logged on every Running tick while no AnimationControl has been found.
                Debug.LogError("targetAnimationControl == null  " + (GetEventTransform() != null ? GetEventTransform().name : "null"));
            }
        }


    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        // Only the event state is reset; the cameras keep whatever state this event left them in.
        plotEventState = PlotEventState.BeforeRun;
    }
}
