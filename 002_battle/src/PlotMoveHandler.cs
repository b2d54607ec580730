/*
 * Walks an existing plot role to a named position. It may turn the role toward the target, then
 * plays the run action, records the destination on the role's RoleActionCheck and tweens the role
 * there. A non-instant step moves the plot on when the tween finishes. The return value is
 * cfg.isInstant, and a missing role returns true at once.
 */
using System;
using UnityEngine;

class PlotMoveHandler : PlotEventHandler
{
    public PlotMoveHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        String modelId = cfg.modelId;
        String modelMark = cfg.modelMark;
        String movedesPosId = cfg.movedesPosId;
        eDirection direction = cfg.modelDictionary;
        string roleKey = mgr.GetPlotInfoKey(modelId, modelMark);
        if (!mgr.RoleInCreateList(roleKey))
        {
            GameDebug.Log("人物移动：没有找到有效数据" + modelId + "_" + modelMark);
            return true;
        }
        PlotModelInfo roleModelInfo = mgr.GetPlotModelInfo(roleKey);
        if (roleModelInfo == null) return true;
        GameObject roleGameObject = roleModelInfo.modelObject;
        Vector3 vec = PlotUtils.GetVec3PosByPosition(movedesPosId);
        // Only the x distance sets the tween's length, which is 0.5 times that distance: a move
        // from x = 2 to x = 6 takes 2, and a target at the same x takes 0.
        float z = Mathf.Abs(vec.x - roleGameObject.transform.position.x);
        // RotateRoleFace gets 90 only for a right-facing role whose target lies to its right, and
        // -90 only for any other facing with the target to its left; otherwise it is not called.
        if (direction == eDirection.Right)
        {
            if (vec.x > roleGameObject.transform.position.x)
            {
                mgr.RotateRoleFace(roleGameObject, 90);
            }
        }
        else
        {
            if (vec.x < roleGameObject.transform.position.x)
            {
                mgr.RotateRoleFace(roleGameObject, -90);
            }
        }
        PlotUtils.PlayAction(modelId, "run", modelMark);
        RoleActionCheck roleAnimator = roleModelInfo.modelObject.GetComponent<RoleActionCheck>();
        if (roleAnimator == null)
        {
            roleAnimator = roleModelInfo.modelObject.AddComponent<RoleActionCheck>();
        }
        roleAnimator.SetMoveDesPosition(vec, roleModelInfo.modelDictionary);

        TweenPosition.Begin(roleGameObject, 0.5f * z, vec)
            .SetOnFinished(new EventDelegate.Callback(() =>
            {
                // cfg.isInstant is read when the tween finishes, not when it starts.
                if (!cfg.isInstant)
                {
                    mgr.ExecutePlot();
                }
            }));
        return cfg.isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.Move;
    }
}
