/*
 * Loads an effect prefab, binds it under a named scene object if one is given, places it by the
 * step's camera fields, and destroys it after effectDelayTime; a non-instant step then moves the
 * plot on. A prefab that fails to load ends the step with true and nothing scheduled.
 */
using System;
using UnityEngine;

class PlotPlayEffectHandler : PlotEventHandler
{
    public PlotPlayEffectHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        string effectName = cfg.effectName;
        string effectPosition = cfg.effectPostion;
        int effectDelayTime = cfg.effectDelayTime;

        // A name such as "Effect/Fx_hit" gives "Assets/Effect/Fx_hit.prefab".
        string effectPath = "Assets/" + effectName + ".prefab";
        GameObject effectObject = PlotUtils.LoadRes(effectPath, typeof(GameObject)) as GameObject;

        if (effectObject != null)
        {
            float cameraRX = float.Parse(cfg.cameraRX);
            float cameraRY = float.Parse(cfg.cameraRY);
            float cameraRZ = float.Parse(cfg.cameraRZ);
            float cameraPX = float.Parse(cfg.cameraPX);
            float cameraPY = float.Parse(cfg.cameraPY);
            float cameraPZ = float.Parse(cfg.cameraPZ);
            GameObject gameObject = effectObject;
            if (!string.IsNullOrEmpty(cfg.effectBind))
            {
                // A name that matches no object makes parentObject null, and the effect stays unparented.
                GameObject parentObject = GameObject.Find(cfg.effectBind);
                if (parentObject != null)
                {
                    gameObject.transform.parent = parentObject.transform;
                }
            }

            // Position and rotation are set as local values after any parenting, so for a bound
            // effect they are offsets from the parent.
            gameObject.transform.localPosition = new Vector3(cameraPX, cameraPY, cameraPZ);
            gameObject.transform.localEulerAngles = new Vector3(cameraRX, cameraRY, cameraRZ);
            // The delay is divided by 1000, so 1500 gives 1.5.
            float continueTime = effectDelayTime / 1000f;
            bool isInstant = cfg.isInstant;
            Action action = null;
            action = () =>
            {
                if (gameObject)
                {
                    UnityEngine.Object.Destroy(gameObject);
                }
                if (!isInstant)
                {
                    PlotPlayMgr.instance.ExecutePlot();
                }
            };
            MultiTasks.AsynUITask.Run(continueTime, action);
            // The same delegate is also handed to AddAction.
            PlotPlayMgr.instance.AddAction(action);
            return isInstant;
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.PlayEffect;
    }
}
