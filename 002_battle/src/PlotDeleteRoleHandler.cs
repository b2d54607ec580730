/*
 * Removes a plot role. A role marked as in battle is hidden on the battle unit found by model id
 * and camp; any other role is removed from PlotPlayMgr by its id-and-mark key. Every path returns
 * true.
 */
using System;

class PlotDeleteRoleHandler : PlotEventHandler
{
    public PlotDeleteRoleHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        String modelId = cfg.modelId;
        String modelMark = cfg.modelMark;
        bool isSet = cfg.roleModelIsInBattle;
        if (isSet)
        {
            int mId = 0;
            // An unparsable id leaves mId at 0.
            int.TryParse(modelId, out mId);
            var character = battle.PlayerMgr.Instance.GetRoleByModelId(mId, cfg.modelCamp);
            if (character != null)
            {
                character.Hide();
            }
        }
        else
        {
            string roleKey = PlotPlayMgr.instance.GetPlotInfoKey(modelId, modelMark);
            PlotPlayMgr.instance.RemoveRoleInScene(roleKey);
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.DeleteRole;
    }
}
