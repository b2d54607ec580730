/*
 * The constructor sorts the step IDs, turns each config into an action and links each action to
 * the one after it, keeping the first as the head. The chain is built once here and nothing in
 * this class changes it afterwards.
 */
using System.Collections.Generic;

/// <summary>
/// A plot as a chain of actions: its steps linked in stepId order, each step as the action class
/// of its type. Action is the head of the chain.
/// </summary>
public class PlotLine
{
    public int PlotId { get; private set; }
    public PlotActionLine Action { get; private set; }

    public PlotLine(int plotId, Dictionary<int, PlotCfg> steps)
    {
        PlotId = plotId;
        List<int> stepIds = new List<int>(steps.Keys);
        // Sorting gives ascending order whatever the dictionary's order: keys 3, 1, 2 become steps
        // 1, 2, 3, and gaps between IDs are allowed.
        stepIds.Sort();
        PlotActionLine last = null;
        for (int i = 0; i < stepIds.Count; i++)
        {
            PlotActionLine action = CreateAction(steps[stepIds[i]]);
            // The first action becomes the head; an empty steps table leaves Action null.
            if (last == null)
            {
                Action = action;
            }
            else
            {
                last.Next = action;
            }
            last = action;
        }
    }

    private PlotActionLine CreateAction(PlotCfg cfg)
    {
        switch (cfg.actionType)
        {
            case eActionType.MoveCamera:
                return new PlotMoveCameraAction(cfg);
            case eActionType.TweenCamera:
                return new PlotTweenCameraAction(cfg);
            case eActionType.CameraAnimation:
                return new PlotCameraAnimationAction(cfg);
            case eActionType.Explain:
                return new PlotExplainAction(cfg);
            case eActionType.PopupSay:
                return new PlotPopupSayAction(cfg);
            case eActionType.BattleSay:
                return new PlotBattleSayAction(cfg);
            case eActionType.PlayEffect:
                return new PlotFxAction(cfg);
            case eActionType.BattleOrder:
                // Only the battle-order action receives the plot ID.
                return new PlotBattleOrderAction(cfg, PlotId);
            case eActionType.AssistEnter:
                return new PlotAssistEnterAction(cfg);
            default:
                // An unknown action type still gets a plain PlotActionLine, so the chain never has
                // a gap.
                return new PlotActionLine(cfg);
        }
    }
}
