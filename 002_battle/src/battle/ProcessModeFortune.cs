/*
 * PVE-style mode with begin, role entrance, fight, run-for-battle and settle steps, plus the
 * default time-up and PVE status checkers. It installs the Fortune damage and result modes. It
 * ticks the drop boxes on every AlwaysUpdate, even after FINISH. At each round start it switches
 * the battle view to gold mode and turns drop tips on.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 福袋PVE模式
    /// </summary>
    public class ProcessModeFortune : PorcessModeBase
    {
        public ProcessModeFortune()
        {
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessEnterRoles());
            AddProcess(new ProcessFight());
            AddProcess(new ProcessRunForBattle());
            AddProcess(new ProcessSettle());
            timeUpChecker = new DefaultTimeUpChecker();
            statusChecker = new PVEStatusChecker();
        }
        public override void OnStart()
        {
            base.OnStart();

            DamageModeControl.SetMode(new FortuneDamageMode());
            ResultDataControl.SetMode(new FortuneResultData());
        }

        public override void AlwaysUpdate()
        {
            base.AlwaysUpdate();
            DropBoxMgr.instance.OnUpdate();
        }

        public override void OnRoundBegin()
        {
            UIBattleMgr.instance.SetViewMode(BattleViewType.GOLD_MODE);
            UIBattleMgr.instance.SetDropTipState(true);
        }
    }
}
