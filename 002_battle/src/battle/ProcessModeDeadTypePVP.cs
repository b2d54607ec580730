/*
 * PVP mode with begin, role entrance, fight, run-for-battle and settle steps,
 * KilledAllTimeUpChecker and the PVP status checker. OnStart installs the default damage and
 * result modes.
 */
namespace battle
{
    /// <summary>
    /// 复仇者PVP模式
    /// </summary>
    public class ProcessModeDeadTypePVP : PorcessModeBase
    {
        public ProcessModeDeadTypePVP()
        {
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessEnterRoles());
            AddProcess(new ProcessFight());
            AddProcess(new ProcessRunForBattle());
            AddProcess(new ProcessSettle());
            timeUpChecker = new KilledAllTimeUpChecker();
            statusChecker = new PVPStatusChecker();
        }

        public override void OnStart()
        {
            base.OnStart();
            DamageModeControl.SetMode(new DefaultDamageMode());
            ResultDataControl.SetMode(new DefaultResultData());
        }
    }
}
