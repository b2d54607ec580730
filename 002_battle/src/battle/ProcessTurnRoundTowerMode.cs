/*
 * Handles round changes in tower mode. When the OUT_BATTLE event requests it, Begin checks that
 * another monster round exists and that player 1's side still has a living unit, and reports the
 * result to RoundEnd. If both hold, it pauses the round timer and starts goingUp through
 * AsynUITask.Run, which plays the level's rise animation and shows a battle mask. The mask is
 * given callbacks that reset the animation, create the next enemy team and position the players,
 * then close the mask, begin the round and end the process. Otherwise the process ends at once.
 */
using System;
using GameFramework;
using MultiTasks;
using UnityEngine;

namespace battle
{
    /// <summary>
    ///     回合切换
    /// </summary>
    public class ProcessTurnRoundTowerMode : PorcessBase
    {
        private Action cancel;
        
        private Animator m_RoundEndAnimator;
        private UIBattleMask m_BattleMask;
        #region public

        /// <summary>
        ///     构造函数
        /// </summary>
        public ProcessTurnRoundTowerMode()
        {
            m_ProcessPriority = ProcessPriority.turnRound;

            BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), OutBattle); // 暴雷，结束战斗
            BattleEventRegisterControl.Register(BattleEvent.INTERRUPT_BATTLE.ToString(),CloseMaskView);

            // The animator is looked up once at construction; if ScenesBuilding is absent it stays
            // null, and the animation steps are skipped.
            var levelBuilding = GameObject.Find("ScenesBuilding");
            if (levelBuilding)
            {
                var animationTrans = levelBuilding.transform.Find("Animator");
                m_RoundEndAnimator = animationTrans.GetComponent<Animator>();
            }
        }

        /// <summary>
        ///     开始
        /// </summary>
        public override void Begin()
        {
            base.Begin();

            bool result = BattleMonsterControl.Instance.HasNextRound() && !PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.ePlayerCamp_Player1);
            BattleEventControl.RoundEnd(result);
            if (result)
            {
                // 暂停表演
                UIBattleMgr.instance.PauseTimeCount();
                // Any stored task is passed through DoOnceNull before the new one replaces it, the
                // same call CloseMaskView makes when the battle is interrupted.
                cancel = cancel.DoOnceNull();
                cancel = AsynUITask.Run(1.5f, goingUp);
                m_ProcessState = EnumProcessState.running;
            }
            else
            {
                m_ProcessState = EnumProcessState.end;
            }

        }

        void goingUp()
        {
            if (m_RoundEndAnimator)
            {
                m_RoundEndAnimator.Play("Ani_Up");
            }
            m_BattleMask = UIBattleMask.Show(2f,1.5f,enableNextRound,startNextRound);
        }

        void enableNextRound()
        {
            if (m_RoundEndAnimator)
            {
                m_RoundEndAnimator.Play("Ani_Reset");
            }
            TeamMembersGenerateFactory.CreateEnemyTeamWithPVE();
            EmbattleMgr.Instance.EmbattlePlayerPosition();
        }

        void startNextRound()
        {
            ((ViewManager)UIManager.Instance).CloseView(ViewID.UIBattleMask);
            BattleEventControl.RoundBegin();
            // The process ends only here or in Begin, so on the next-round path it stays running
            // until the mask calls this method.
            m_ProcessState = EnumProcessState.end;

            UIBattleMgr.instance.StartTimeCount();

        }

        /// <summary>
        ///     暴雷
        /// </summary>
        /// <param name="type"></param>
        /// <param name="obj"></param>
        private void OutBattle(string type, System.Object obj)
        {
            Request();
        }

        private void CloseMaskView(string type, System.Object obj)
        {
            cancel = cancel.DoOnceNull();
            ((ViewManager)UIManager.Instance).CloseView(ViewID.UIBattleMask);
        }

        #endregion
    }
}
