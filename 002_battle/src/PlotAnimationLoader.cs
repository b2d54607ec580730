/*
 * Drives a loaded plot timeline from frame time: Load prepares the manager and cameras and starts
 * the clock, Update turns elapsed time into progress for the timeline's Tick, and end or skip
 * events raised through UIEventMgr pause playback and clear created objects. An end event runs the
 * optional callback given to Load, while a skip drops it.
 */
using UnityEngine;
using GameFramework;
using System;

public class PlotAnimationLoader : MonoBehaviour
{
    public TextAsset txt;

    float timeCal;
    float totalTime;
    bool isPause;
    Action actionAnimationEnd;
    public PlotAnimationLoader()
    {
    }

    System.Action cancleAction;
    void Awake()
    {
        // The values Register returns for both handlers are combined here and handed to
        // DelegateExtension.DoOnceNull in OnDestroy.
        cancleAction += UIEventSystem.UIEventMgr.Register(PlotAnimationEnum.PlotAnimationEnd.ToString(), OnGetPlotAnimationEnd);
        cancleAction += UIEventSystem.UIEventMgr.Register(PlotPlayMgrEnum.SkipPlot.ToString(), SkipPlot);

        if (txt != null)
        {
            Load(txt.text);
        }
    }

    private void OnDestroy()
    {
        cancleAction = DelegateExtension.DoOnceNull(cancleAction);
    }

    public void Load(string jsonStr, System.Action actionEnd = null)
    {
        // isPlayMode must be set before the camera Init, which then skips looking up the
        // CameraPlotAnimation camera.
        PlotAnimationManager.Instance.isPlayMode = true;
        PlotAnimationCameraManager.Instance.Init();
        PlotAnimationManager.Instance.LoadTimeLine(jsonStr);
        totalTime = PlotAnimationManager.Instance.timeLine.totalTime;
        timeCal = 0;
        actionAnimationEnd = actionEnd;
        Pause(false);
    }

    public void Pause(bool pause)
    {
        isPause = pause;
    }

    void Update()
    {
        if (!isPause)
        {
            timeCal += Time.deltaTime;
            // The frame that passes the end plays the end itself, as the editor's player does, so an event at progress 1 runs.
            if (timeCal > totalTime && timeCal - Time.deltaTime < totalTime) timeCal = totalTime;
            if (timeCal <= totalTime)
            {
                // For example, 2.5 s elapsed of a 5 s timeline ticks progress 0.5; once elapsed
                // time is past the end, ticking stops.
                float curentProgress = timeCal / totalTime;
                PlotAnimationManager.Instance.timeLine.Tick(curentProgress);
            }
        }
    }

    void EndPlotAnimation()
    {
        Pause(true);
        PlotAnimationManager.Instance.HideAllCreateObject();
        PlotAnimationManager.Instance.ClearAllCreateObject();
        // 回到主摄像机
        PlotAnimationCameraManager.Instance.orginCamera.gameObject.SetActive(true);
    }

    void SkipPlot(string typ, object arg)
    {
        EndPlotAnimation();
        actionAnimationEnd = null;
    }

    void OnGetPlotAnimationEnd(string typ, object arg)
    {
        EndPlotAnimation();

        if (actionAnimationEnd != null)
        {
            actionAnimationEnd();
            actionAnimationEnd = null;
        }
    }
}
