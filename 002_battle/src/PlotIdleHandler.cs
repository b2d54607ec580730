/*
 * Switches an existing plot role, found by its id-and-mark key, to its idle animation. A missing
 * role only logs, and every path returns true.
 */
using GameFramework;
using System;
using UnityEngine;

class PlotIdleHandler : PlotEventHandler
{
    public PlotIdleHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr plotplayMgr = PlotPlayMgr.instance;
        String modelId = cfg.modelId;
        String modelMark = cfg.modelMark;
        string roleKey = plotplayMgr.GetPlotInfoKey(modelId, modelMark);
        if (!plotplayMgr.RoleInCreateList(roleKey))
        {
            GameDebug.Log("切换到待机：没有找到有效数据" + modelId + "_" + modelMark);
            return true;
        }

        // 获取角色动画调整表现
        PlotModelInfo roleModelInfo = plotplayMgr.GetPlotModelInfo(roleKey);
        if (roleModelInfo == null) return true;
        // GetComponent checks only the model's root object, so a role whose Animator sits on a
        // child is left unchanged.
        Animator childAnimator = roleModelInfo.modelObject.GetComponent<Animator>();
        if (childAnimator != null)
        {
            // 0.2 is a normalized transition duration, that is, a fraction of the state's length.
            childAnimator.CrossFade("idle", 0.2f);
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.Idle;
    }
}
