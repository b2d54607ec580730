/*
 * Plays a plot step's animation by loading the text asset named by cfg.animationFile and passing
 * its text to a PlotAnimationLoader on the SceneCtrl object. A non-instant step registers
 * endAction with PlotPlayMgr and also gives it to the loader, so the end of the animation calls
 * PlotPlayMgr.ExecutePlot to continue. An instant step loads with no callback.
 */
using System;
using UnityEngine;

class PlotAnimationHandler : PlotEventHandler
{
    public PlotAnimationHandler(PlotEventContainer container)
        : base(container)
    {
    }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        var mgr = PlotPlayMgr.instance;
        Action endAction = () =>
        {
            mgr.ExecutePlot();
        };

        // Needs a scene object named SceneCtrl. The loader component is added on first use and
        // reused afterwards.
        var go = GameObject.Find("SceneCtrl");
        var loader = go.GetComponent<PlotAnimationLoader>();
        if (loader == null)
        {
            loader = go.AddComponent<PlotAnimationLoader>();
        }

        var textAsset = AssetManager.Instance.LoadRes(cfg.animationFile, typeof(TextAsset)) as TextAsset;
        if (!cfg.isInstant)
        {
            PlotPlayMgr.instance.AddAction(endAction);
            loader.Load(textAsset.text, endAction);
        }
        else
        {
            loader.Load(textAsset.text);
        }

        // True tells the caller the step is already done. False means the plot waits for
        // endAction.
        return cfg.isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.Animation;
    }
}
