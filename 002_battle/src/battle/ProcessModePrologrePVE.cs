/*
 * PVE mode that plays plot, then uses ProcessPrologreBeginBattle in place of the usual begin step,
 * with a boss entrance but no role entrance step. It initialises and ticks PlotStatusMgr without
 * drop box updates, and installs the default damage and result modes.
 */
namespace battle
{
    /// <summary>
    /// PVE流程模块
    /// </summary>
    public class ProcessModePrologrePVE : PorcessModeBase
    {
        public ProcessModePrologrePVE()
        {
            AddProcess(new ProcessPlayPlot());
            AddProcess(new ProcessBossEnter());
            AddProcess(new ProcessPrologreBeginBattle());
            AddProcess(new ProcessFight());
            AddProcess(new ProcessRunForBattle());
            AddProcess(new ProcessSettle());
            timeUpChecker = new DefaultTimeUpChecker();
            statusChecker = new PVEStatusChecker();
        }

        public override void AlwaysUpdate()
        {
            base.AlwaysUpdate();
            PlotStatusMgr.Instance.OnUpdate();
        }

        public override void OnStart()
        {
            base.OnStart();
            DamageModeControl.SetMode(new DefaultDamageMode());
            ResultDataControl.SetMode(new DefaultResultData());
            PlotStatusMgr.Instance.Init();
        }
    }
}
