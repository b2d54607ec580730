/*
 * Standard PVP mode with begin, role entrance, fight, run-for-battle and settle steps, the default
 * time-up checker and the PVP status checker. OnStart installs the default damage and result
 * modes.
 */
namespace battle
{
    /// <summary>
    /// PVP流程模块
    /// </summary>
    public class ProcessModePVP : PorcessModeBase
    {
        public ProcessModePVP()
        {
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessEnterRoles());
            AddProcess(new ProcessFight());
            AddProcess(new ProcessRunForBattle());
            AddProcess(new ProcessSettle());
            timeUpChecker = new DefaultTimeUpChecker();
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
