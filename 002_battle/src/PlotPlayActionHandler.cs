/*
 * Plays a named action on an existing plot role, both through PlotPlayMgr.PlayAnimation and
 * through the model's RoleActionCheck, which is added if missing. A role not in the create list
 * only logs, and every path returns true.
 */
using System;
using UnityEngine;

class PlotPlayActionHandler : PlotEventHandler
{
    public PlotPlayActionHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr plotplayMgr = PlotPlayMgr.instance;
        String modelId = cfg.modelId;
        String modelMark = cfg.modelMark;
        String actionName = cfg.actionName;

        string roleKey = plotplayMgr.GetPlotInfoKey(modelId, modelMark);
        if (!plotplayMgr.RoleInCreateList(roleKey))
        {
            Debug.Log("播放动作：没有找到有效数据" + modelId + "_" + modelMark);
            return true;
        }
        // 获取角色动画调整表现
        PlotModelInfo roleModelInfo = plotplayMgr.GetPlotModelInfo(roleKey);
        if (roleModelInfo == null) return true;
        plotplayMgr.PlayAnimation(roleModelInfo, actionName);


        RoleActionCheck roleAnimator = roleModelInfo.modelObject.GetComponent<RoleActionCheck>();
        if (roleAnimator == null)
        {
            roleAnimator = roleModelInfo.modelObject.AddComponent<RoleActionCheck>();
        }
        // Uses the single-argument SetPlayAction, unlike the create handler, which also passes
        // !cfg.isStopLastFrame.
        roleAnimator.SetPlayAction(actionName);



        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.PlayAction;
    }
}
