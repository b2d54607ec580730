/*
 * Full PVE mode with plot, begin, boss entrance, role entrance, fight, run-for-battle and settle
 * steps, plus the default time-up and PVE status checkers. OnStart installs the default damage and
 * result modes and initialises PlotStatusMgr, which AlwaysUpdate then ticks along with the drop
 * boxes.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// PVE流程模块
    /// </summary>
    public class ProcessModePVE : PorcessModeBase
    {
        public ProcessModePVE()
        {
            AddProcess(new ProcessPlayPlot());
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessBossEnter());
            AddProcess(new ProcessEnterRoles());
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
            DropBoxMgr.instance.OnUpdate();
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
