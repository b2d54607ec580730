/*
 * Runs the phase in which units move onto the field. The RUNFOR_BATTLE event requests it, and
 * Begin resumes unit AI and puts every player unit into the RunForBattle status with a run effect.
 * Running then polls a checker each tick until a StartBattle event ends the process. PVP,
 * DEAD_TYPE_PVP and THREE_TEAM_PK use the PVP checker, and all other modes use the PVE one.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    public class ProcessRunForBattle : PorcessBase
    {

        IRunForBattleChecker _runForBattleChecker;

        public ProcessRunForBattle()
        {
            m_ProcessPriority = ProcessPriority.runForBattle;
            BattleEventRegisterControl.Register(BattleEvent.RUNFOR_BATTLE.ToString(), RunForBattle);			// 进入战场
            BattleEventRegisterControl.Register(BattleEnums.eUnitBattleStatus.StartBattle.ToString(), StartBattle);			// 战斗已经开始

            // The mode is read only at construction, so the checker chosen here stays for the life
            // of the instance.
            if (BattleInfo.Instance.battleMode == eBattleMode.PVP || 
                BattleInfo.Instance.battleMode == eBattleMode.DEAD_TYPE_PVP || 
                BattleInfo.Instance.battleMode == eBattleMode.THREE_TEAM_PK)
                _runForBattleChecker = new PVPRunForBattleChecker();
            else
                _runForBattleChecker = new PVERunForBattleChecker();


        }

        /// <summary>
        /// Set by Pause and cleared by Resume and Begin; while it is true, Running skips the
        /// checker.
        /// </summary>
        bool pausing = false;
        public override void Begin()
        {
            base.Begin();

            pausing = false;

            this.m_ProcessState = EnumProcessState.running;
            UnitAIControl.Instance.ResumeAllUnit();
            triggerRunForBattle();
        }


        public override void Pause()
        {
            base.Pause();
            pausing = true;
        }

        public override void Resume()
        {
            base.Resume();
            pausing = false;
        }


        public override void Running()
        {
            base.Running();

            if (pausing)
                return;

           _runForBattleChecker.Check();
        }

        private void triggerRunForBattle()
        {
            List<Character> list = PlayerMgr.Instance.GetPlayerList();
            for (int ii = 0; ii < list.Count; ii++)
            {
                Character unit = list[ii];
                unit.m_status = BattleEnums.eUnitBattleStatus.RunForBattle;
                UnitEffectControl.instance.PlayRunEffect(unit);
            }
        }

        private void RunForBattle(string type, System.Object arg)
        {
            Request();
        }

        private void StartBattle(string type, System.Object arg)
        {
            m_ProcessState = EnumProcessState.end;
        }
    }
}
