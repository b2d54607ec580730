/*
 * Handles the change of rounds in the three-team mode. On OUT_BATTLE it requests itself. Begin
 * reports RoundEnd and, if both sides can continue, schedules the mask animation. During that
 * animation CreateNextRound rebuilds any wiped-out side, and StartNextRound shows the units, ends
 * this step and raises RoundBegin. CloseMaskView, on INTERRUPT_BATTLE, passes the pending task
 * through DoOnceNull and closes the mask.
 */
using System;
namespace battle
{
    /// <summary>
    /// 三队伍对战循环处理
    /// </summary>
    public class PorcessTurnRoundThreeTeam : PorcessBase
    {
        private UIBattleMask m_BattleMask;
        private Action cancel;
        public PorcessTurnRoundThreeTeam()
        {
            m_ProcessPriority = ProcessPriority.turnRound;
            BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), OutBattle);
            BattleEventRegisterControl.Register(BattleEvent.INTERRUPT_BATTLE.ToString(), CloseMaskView);
        }

        public override void Begin()
        {
            base.Begin();
            // Example: if every enemy is dead and BattleMonsterControl has no next round, hasNext
            // is false and the step ends at once. Otherwise it stays running until StartNextRound
            // sets end.
            bool hasNext = HasNextRound();
            BattleEventControl.RoundEnd(hasNext);
            if (hasNext)
            {
                cancel = cancel.DoOnceNull();
                cancel = MultiTasks.AsynUITask.Run(2f, PlayNextRoundAnimation, null);
                m_ProcessState = EnumProcessState.running;
            }
            else
            {
                m_ProcessState = EnumProcessState.end;
            }
        }

        private void PlayNextRoundAnimation()
        {
            m_BattleMask = UIBattleMask.Show(2f, 1.5f, CreateNextRound, StartNextRound);
        }

        /// <summary>
        /// A side continues if it still has living units or another team to field, and both sides
        /// must hold.
        /// </summary>
        private bool HasNextRound()
        {
            return (BattleMonsterControl.Instance.HasNextRound() || !PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Enemy)) &&
                (BattleRoleControl.Instance.HasNextRoundByOurTeam() || !PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Our));
        }

        private void CreateNextRound()
        {
            // Only a camp that is fully dead is replaced; a surviving team stays on the field.
            if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Our))
            {
                TeamMembersGenerateFactory.CreateOurTeamWihtPVP();
            }
            if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Enemy))
            {
                TeamMembersGenerateFactory.CreateEnemyTeamWithLocalPVP();
            }
            EmbattleMgr.Instance.EmbattleLocalPVP();
            UIBattleMgr.instance.HideBattleUIView(false);
            UIBattleMgr.instance.SwitchUI();
            PlayerMgr.Instance.HideAllUnits();
        }

        private void StartNextRound()
        {
            PlayerMgr.Instance.ShowAllUnits();
            m_ProcessState = EnumProcessState.end;
            GameFramework.UIManager.Instance.CloseView(ViewID.UIBattleMask, null);
            BattleEventControl.RoundBegin();
        }

        private void OutBattle(string type, object obj)
        {
            Request();
        }

        private void CloseMaskView(string type, object obj)
        {
            cancel = cancel.DoOnceNull();
            GameFramework.UIManager.Instance.CloseView(ViewID.UIBattleMask, null);
        }
    }
}
