/*
 * Process step for the fighting phase. Begin and Resume start the UI timer and signal InBattle,
 * and Pause freezes all unit AI. Each Running step checks whether either camp has been wiped out
 * and, if no magic is playing, raises OutBattle. The Win, Lose and TimesUp events set haveFinish,
 * after which Running does nothing.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 进入战斗
    /// </summary>
    public class ProcessFight : PorcessBase
    {
        /// <summary>
        /// Set by any of the three result events; no method here clears it.
        /// </summary>
        private bool haveFinish = false;
        public ProcessFight()
        {
            m_ProcessPriority = ProcessPriority.fight;
            BattleEventRegisterControl.Register(BattleEvent.READY.ToString(), BattleReadyEvent);
            BattleEventRegisterControl.Register(BattleEnums.eBattleStatus.Win.ToString(), Win);
            BattleEventRegisterControl.Register(BattleEnums.eBattleStatus.Lose.ToString(), Lose);
            BattleEventRegisterControl.Register(BattleEnums.eBattleStatus.TimesUp.ToString(), TimesUp);
        }

        public override void Begin()
        {
            base.Begin();
            m_ProcessState = EnumProcessState.running;
            UIBattleMgr.instance.StartTimeCount();
            BattleEventControl.InBattle();
        }

        public override void Pause()
        {
            base.Pause();
            UnitAIControl.Instance.PauseAllUnit();
        }

        public override void Resume()
        {
            base.Resume();
            UIBattleMgr.instance.StartTimeCount();
            BattleEventControl.InBattle();
            UnitAIControl.Instance.ResumeAllUnit();
        }

        public override void Running()
        {
            base.Running();
            if(haveFinish)
            {
                return;
            }
            // ProcessManager calls Running on every update while this step is current, so this
            // check repeats. A wipe-out during a magic is deferred, and OutBattle fires on a later
            // step once the magic ends.
            if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Our) ||
                PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Enemy))
            {
                checkPlayersCanOutBattle();
            }
        }

        private void checkPlayersCanOutBattle()
        {
            bool canOutBattle = true;

            if (MagicMgr.Instance.IsInMagic)
            {
                canOutBattle = false;
            }
            if (canOutBattle)
            {
                BattleEventControl.OutBattle();
            }
        }

        private void BattleReadyEvent(string type, object arg)
        {
            Request();
        }

        private void Win(string type,object obj)
        {
            haveFinish = true;
        }

        private void Lose(string type, object obj)
        {
            haveFinish = true;
        }

        private void TimesUp(string type, object obj)
        {
            haveFinish = true;
        }
    }
}
