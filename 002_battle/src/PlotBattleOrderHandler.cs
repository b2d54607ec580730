/*
 * Carries out one battle command picked by cfg.battleOrder. The commands fill a character's energy
 * or the magic energy, force a skill, re-stage the camera for the current copy and round, bring an
 * assist hero in or out, or raise UI events for skipping and for immediate settlement. The
 * constructor fills a result-to-status map that only the settlement case reads. The method returns
 * true whatever the branch, including for an order that matches no case.
 */
using battle;
using System.Collections.Generic;
using UIEventSystem;

class PlotBattleOrderHandler : PlotEventHandler
{
    /// <summary>
    /// Maps the three plot results to battle statuses; a cfg.result with no entry makes the indexer
    /// in the settlement case throw KeyNotFoundException.
    /// </summary>
    private Dictionary<eBattleResult, BattleEnums.eBattleStatus> map = new Dictionary<eBattleResult, BattleEnums.eBattleStatus>(3);

    public PlotBattleOrderHandler(PlotEventContainer container)
        : base(container)
    {
        map.Add(eBattleResult.Win, BattleEnums.eBattleStatus.Win);
        map.Add(eBattleResult.Lose, BattleEnums.eBattleStatus.Lose);
        map.Add(eBattleResult.TimesUp, BattleEnums.eBattleStatus.TimesUp);
    }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr plotplayMgr = PlotPlayMgr.instance;

        bool result = true;

        switch (cfg.battleOrder)
        {
            case eBattleOrder.EnergyFull:
                int roleId = 0;
                // A modelId that does not parse leaves roleId at 0, and the same holds for pid
                // below.
                int.TryParse(cfg.modelId, out roleId);

                result = BattlePlotUtil.FullCharacterEnergy(roleId, cfg.modelCamp);
                break;
            case eBattleOrder.MagicFull:
                result = BattlePlotUtil.FullMagicEnergy();
                break;
            case eBattleOrder.PlaySkill:
                int pid = 0;
                int.TryParse(cfg.modelId, out pid);
                result = BattlePlotUtil.ForceDoSkill(pid, cfg.skillName, cfg.modelCamp);
                break;
            case eBattleOrder.SwitchCamera:
                UIBattleMgr.instance.HideBattleUIView();
                battle.StageControl.ChangeStageConfig(BattleInfo.Instance.CopyID, BattleInfo.Instance.CurrentRound);
                battle.StageControl.ChangeStageCamera(BattleInfo.Instance.CopyID, BattleInfo.Instance.CurrentRound);
                UIBattleMgr.instance.SwitchUI();
                break;
            case eBattleOrder.AssistHeroIn:
                // The assist key joins id and mark with an underscore, so modelId "1001" and
                // modelMark "a" give "1001_a"; the AssistHeroOut case builds its key the same way.
                PlotSupport.CreateRoleAssistInFighting(cfg.modelId + "_" + cfg.modelMark);
                break;
            case eBattleOrder.AssistHeroOut: 
                PlotSupport.AssistHeroEnd(cfg.modelId + "_" + cfg.modelMark);
                break;
            case eBattleOrder.None_Skip:
                UIEventMgr.Raise(PlotEditorEvent.None_Skip.ToString());
                break;
            case eBattleOrder.ShowBattleCalcView:
                // The camera recovery event is raised before the settlement event, which carries
                // the mapped status as its argument.
                UIEventMgr.Raise(PlotEditorEvent.None_Recovery_Battle_Camera.ToString());
                UIEventMgr.Raise(BattleEnums.eBattleStatus.ImmedSettle.ToString(), map[cfg.result]);
                break;
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.BattleOrder;
    }
}
