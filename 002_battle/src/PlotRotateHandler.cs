/*
 * Turns an existing plot role, found by its id-and-mark key, by cfg.playAngle through
 * PlotPlayMgr.RotateRoleFace. A missing role, model info or model ends the step, and every path
 * returns true.
 */
using System;
using UnityEngine;

class PlotRotateHandler : PlotEventHandler
{
    public PlotRotateHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr plotplayMgr = PlotPlayMgr.instance;
        String modelId = cfg.modelId;
        String modelMark = cfg.modelMark;

        string roleKey = plotplayMgr.GetPlotInfoKey(modelId, modelMark);
        if (!plotplayMgr.RoleInCreateList(roleKey))
        {
            Debug.Log("角色转向：没有找到有效数据" + modelId + "_" + modelMark);
            return true;
        }
        // 获取角色动画朝向
        PlotModelInfo roleModelInfo = plotplayMgr.GetPlotModelInfo(roleKey);
        if (roleModelInfo == null) return true;
        GameObject roleGameObject = roleModelInfo.modelObject;
        // Unity's null check also treats a destroyed model as null.
        if (roleGameObject == null) return true;
        plotplayMgr.RotateRoleFace(roleGameObject, cfg.playAngle);

        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.Rotate;
    }
}
