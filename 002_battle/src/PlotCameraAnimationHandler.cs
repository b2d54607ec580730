/*
 * Loads a camera animation prefab named by the step. After the step's duration it destroys the
 * prefab and, for a non-instant step, moves the plot on. The return value is cfg.isInstant.
 */
using System;
using UnityEngine;

class PlotCameraAnimationHandler : PlotEventHandler
{
    public PlotCameraAnimationHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        string cameraAnimationName = cfg.cameraAnimationName;
        string cameraAnimationTime = cfg.cameraAnimationTime;
        float cameraAnimationTimeValue = 0;
        // An unparsable time leaves the delay at 0.
        float.TryParse(cameraAnimationTime, out cameraAnimationTimeValue);

        GameObject cameraAnimation = (PlotUtils.LoadRes("Assets/Model/Scenes/Prefab/" + cameraAnimationName + ".prefab", typeof(GameObject))) as GameObject;
        GameObject cameraAnimationExample = cameraAnimation;
        bool isInstant = cfg.isInstant;
        Action action = () =>
        {
            // Unity's bool check is false for a destroyed or missing object, so Destroy is skipped
            // then.
            if (cameraAnimationExample)
            {
                UnityEngine.Object.Destroy(cameraAnimationExample);
            }
            if (!isInstant)
            {
                PlotPlayMgr.instance.ExecutePlot();
            }
        };
        MultiTasks.AsynUITask.Run(cameraAnimationTimeValue, action);
        // The same delegate is both scheduled and handed to AddAction.
        PlotPlayMgr.instance.AddAction(action);
        return isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.CameraAnimation;
    }
}
