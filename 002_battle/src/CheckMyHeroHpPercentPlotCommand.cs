/*
 * Follows the same flow as the enemy HP check, but uses the MINE_HP_LOW_LIMIT trigger. The
 * character's hero flag, model id and HP percent, plus the copy id and round captured in the
 * constructor, select the assist plot that PlotStatusMgr starts.
 */
using battle;
using CONFIG_plot;

class CheckMyHeroHpPercentPlotCommand : IPlotCommand
{
    private Character character;
    private int copyId;
    private int round;

    public CheckMyHeroHpPercentPlotCommand(Character character)
    {
        this.character = character;
        this.copyId = BattleInfo.Instance.CopyID;
        this.round = BattleInfo.Instance.CurrentRound;
    }

    public void ExecuteCommand()
    {
        var plot = AssistInFightingPlot.GetAssistInFightingPlot(TriggerType.MINE_HP_LOW_LIMIT, character.m_playerType == BattleCommon.ePlayerType.Hero, character.ModelId, character.fightForceControl.Data.HpPercent, copyId, round);
        if (plot == null) return;
        if (string.IsNullOrEmpty(plot.triggerPlotId)) return;
        PlotStatusMgr.Instance.AssistInFightingPlotStart(plot);
    }
}
