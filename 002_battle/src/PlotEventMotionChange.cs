using UnityEngine;

/// <summary>
/// Starts a named animation on another event's object; in play mode the animator plays it on its own,
/// otherwise it is driven from timeline progress until it completes; a cycling animation never finishes.
/// </summary>
public class PlotEventMotionChange : PlotEventBase
{
    AnimationControl targetAnimationControl;
    string animation;
    bool isCycle;
    public PlotEventMotionChange(float progress) : base(progress)
    {
        // Continuous, so ticks keep reaching the Running branch after the event starts.
        SetIsContinuous(true);
    }
    public override void OnAdd()
    {

    }
    public override string GetDes()
    {
        if (string.IsNullOrEmpty(GetName()))
        {
            return "ID: " + plotEventID + " 切换动作事件，请进一步编辑";
        }

        return "ID: " + plotEventID + " 切换动作事件 " + GetName() + "  " + plotEventData["bindmotion"];
    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.changeMotion;
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            int id = int.Parse(plotEventData["bindid"]);
            animation = plotEventData["bindmotion"];
            isCycle = (plotEventData["cycle"].Equals("1") ? true : false);
            PlotEventInterface plotEvent = PlotAnimationManager.Instance.GetPlotEventByID(id);
            // Registers with the bound event at the current progress so that event knows which
            // events depend on it.
            plotEvent.AddToBindedList(this, mainProgress);
            SetEventTransform(plotEvent.GetEventTransform());
            if (GetEventTransform() != null)
            {
                // The target is activated first, because a hidden object would not show the new
                // motion.
                GetEventTransform().gameObject.SetActive(true);
                targetAnimationControl = GetEventTransform().GetComponentInChildren<AnimationControl>();
                if (PlotAnimationManager.Instance.isPlayMode)
                {
                    targetAnimationControl.TransferToAnimation(animation);
                    plotEventState = PlotEventState.Finished;
                }
            }
            // In play mode the animator plays the motion itself and the event is Finished;
            // otherwise the motion is stepped by the timer below.
            if (plotEventState != PlotEventState.Finished)
            {
                plotEventState = PlotEventState.Running;
            }
        }
        if (plotEventState == PlotEventState.Running)
        {
            if (targetAnimationControl != null)
            {
                // Time since this event started, in seconds; for example, progress 0.8, start 0.6
                // and total 5 seconds give 1 second.
                float animationTimer = (mainProgress - startProgress) * PlotAnimationManager.Instance.timeLine.totalTime;
                bool isCompleted = targetAnimationControl.UpdateByExcuteTime(animationTimer, animation, isCycle);
                // A cycling animation keeps looping, so the event stays Running until the timeline
                // is cleared.
                if (isCompleted && !isCycle)
                {
                    plotEventState = PlotEventState.Finished;
                }
            }
            else
            {
                Debug.LogError("targetAnimationControl == null  " + (GetEventTransform() != null ? GetEventTransform().name : "null"));
            }
        }
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        plotEventState = PlotEventState.BeforeRun;
    }
}
