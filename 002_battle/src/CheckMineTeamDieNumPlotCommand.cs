/*
 * Looks up a MINE_TEAM_DIE_NUM assist plot and starts it when an entry with a triggerPlotId is
 * found. The count used is the number of entries in PlayerMgr's player list, with the hero flag
 * false and model id 0. Copy id and round are read when the command runs.
 */
using battle;
using CONFIG_plot;

class CheckMineTeamDieNumPlotCommand : IPlotCommand
{
    public CheckMineTeamDieNumPlotCommand()
    {
    }

    public void ExecuteCommand()
    {
        var realDieNum = PlayerMgr.Instance.GetPlayerList().Count;

        var cfg = AssistInFightingPlot.GetAssistInFightingPlot(TriggerType.MINE_TEAM_DIE_NUM, false, 0, realDieNum, BattleInfo.Instance.CopyID, BattleInfo.Instance.CurrentRound);
        if (cfg == null) return;
        if (string.IsNullOrEmpty(cfg.triggerPlotId)) return;
        PlotStatusMgr.Instance.AssistInFightingPlotStart(cfg);
    }
}
