/*
 * Puts a plot role into the scene under a key built from model id and mark. For the player, the
 * main role's model id replaces the configured one, and a key already in the create list ends the
 * step at once. A role marked as in battle is first placed by setting the transform of the battle
 * unit. If the role is not marked, or that placement fails, a model is created, placed, given its
 * starting action and registered with PlotPlayMgr. Every path returns true.
 */
using System;
using UnityEngine;

class PlotCreateRoleHandler : PlotEventHandler
{
    public PlotCreateRoleHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr plotplayMgr = PlotPlayMgr.instance;
        String modelId = cfg.modelId;
        String modelMark = cfg.modelMark;
        String posID = cfg.posId;
        BattleCommon.ePlayerType playType = cfg.playType;
        eDirection modelDictionary = cfg.modelDictionary;

        if (playType == BattleCommon.ePlayerType.Player)
        {
            var mainRole = NSGameData.GameData.MainRole;
            if (mainRole != null)
            {
                modelId = mainRole != null ? mainRole.ModelID.ToString() : modelId;
            }
        }


        string roleKey = plotplayMgr.GetPlotInfoKey(modelId, modelMark);
        if (plotplayMgr.RoleInCreateList(roleKey)) return true;

        String actionName = cfg.actionName;
        // The six camera fields give the role's local position and rotation; float.Parse throws on
        // bad values.
        float cameraRX = float.Parse(cfg.cameraRX);
        float cameraRY = float.Parse(cfg.cameraRY);
        float cameraRZ = float.Parse(cfg.cameraRZ);
        float cameraPX = float.Parse(cfg.cameraPX);
        float cameraPY = float.Parse(cfg.cameraPY);
        float cameraPZ = float.Parse(cfg.cameraPZ);
        Vector3 pos = new Vector3(cameraPX, cameraPY, cameraPZ);
        Vector3 rot = new Vector3(cameraRX, cameraRY, cameraRZ);

        bool isSet = cfg.roleModelIsInBattle;

        if (isSet)
        {
            // int.Parse throws if modelId is not numeric; a false result falls through to creating
            // a new model.
            isSet = battle.PlayerMgr.Instance.SetModelTransformWithModelId(int.Parse(modelId), cfg.modelCamp, pos, rot, Vector3.one);
        }

        if (!isSet)
        {
            // The action "enter" takes the character prefab from the pool by id; any other action,
            // null included, builds a monster model from the parsed id.
            var go = !"enter".Equals(actionName) ? battle.UnitModelLoader.Instance.CreateMonsterModel(int.Parse(modelId))
                                                 : GameFramework.Pools.CreateFromModelPool(string.Format("Assets/Model/Charactor/Prefab/{0}.prefab", modelId), null);

            if (go != null)
            {
                go.name = "plot_" + modelId + "_" + modelMark;
                go.transform.localPosition = pos;
                go.transform.localEulerAngles = rot;
                go.transform.localScale = Vector3.one;

                var roleAnimator = go.GetComponent<RoleActionCheck>();
                if (roleAnimator == null)
                {
                    roleAnimator = go.AddComponent<RoleActionCheck>();
                }
                roleAnimator.SetPlayAction(actionName, !cfg.isStopLastFrame);
                var roleModelInfo = new PlotModelInfo();
                roleModelInfo.modelObject = go;
                roleModelInfo.modelId = modelId;
                roleModelInfo.playType = playType;
                roleModelInfo.modelDictionary = modelDictionary;
                // Only a newly created model is registered here; a battle unit placed above gets
                // no entry from this handler.
                plotplayMgr.AddCreateRole2Scene(roleKey, roleModelInfo);
            }
            else
            {
                UnityEngine.Debug.LogError("创建模型：没有找到模型" + modelId);
            }
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.CreateRole;
    }
}
