/*
 * Shows a text panel over the UI that fades in over blankScreenTime, holds for continueTime, then
 * fades out over hideChangeTime and is destroyed. After that, a non-instant step moves the plot
 * on. The return value is cfg.isInstant.
 */
using System;
using UnityEngine;

class PlotExplainHandler : PlotEventHandler
{
    public PlotExplainHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        string text = cfg.sayText;
        float blackScreenTime = float.Parse(cfg.blankScreenTime);
        float continueTime = float.Parse(cfg.continueTime);
        float hideChangeTime = float.Parse(cfg.hideChangeTime);
        GameObject prefab = PlotUtils.LoadRes("Assets/UIPrefab/MainCity/Plot/UI_BlackSay.prefab", typeof(GameObject)) as GameObject;
        GameObject sayObj = GameFramework.UIUtility.AddChildToTarget(UnityEngine.GameObject.Find("UI Root"), prefab, false);

        UIPanel panel = sayObj.AddComponent<UIPanel>();
        panel.alpha = 0;
        // The panel starts fully transparent, with the top view sort order, so the fade-in below
        // reveals it.
        panel.sortingOrder = GameFramework.UIUtility.GetTopViewSortOrder();

        // The panel is moved by -(UIMaxDepth + 5050) in z, and its children get depth UIMaxDepth +
        // 5050; for example, 100 gives 5150.
        sayObj.transform.localPosition += new Vector3(0, 0, -(UIMgr.instance.UIMaxDepth + 5050));
        GameUtil.SetChildrenDepth(sayObj.transform, UIMgr.instance.UIMaxDepth + 5050);

        // Literal backslash-n pairs in the configured text become line breaks.
        sayObj.transform.Find("Label").GetComponent<UILabel>().text = text.Replace("\\n", "\n");
        TweenAlpha.Begin(sayObj, blackScreenTime, 1);
        bool isInstant = cfg.isInstant;
        Action action = () =>
            {
                // If the panel is already gone, the callback does nothing and ExecutePlot is not
                // called.
                if (sayObj)
                {
                    TweenAlpha.Begin(sayObj, hideChangeTime, 0).SetOnFinished(new EventDelegate.Callback(() =>
                    {
                        UnityEngine.Object.Destroy(sayObj, hideChangeTime);
                        if (!isInstant)
                        {
                            PlotPlayMgr.instance.ExecutePlot();
                        }
                    }));
                }
            };
        // With times 1, 3 and 1, the fade-out starts at 4 and ends at 5, and Destroy then waits a
        // further hideChangeTime.
        MultiTasks.AsynUITask.Run(blackScreenTime + continueTime, action);
        PlotPlayMgr.instance.AddAction(action);
        return isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.Explain;
    }
}
