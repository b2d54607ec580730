/*
 * Pauses the battle while a story plot plays. Each registered battle event either asks
 * PlotStatusMgr whether a plot applies at a numbered battle point or receives that answer in the
 * event argument, and it calls Request only for a Strong_Plot result. Begin and Resume pause every
 * unit and the battle events, End resumes them, and the process stays running until the EndPlot
 * event marks it ended. ContinueToBattleForPlot and ShowBattleAndUI bring the units and the battle
 * view back without touching the process state.
 */
using System;
using battle;

namespace battle
{
    public class ProcessPlayPlot : PorcessBase
    {
        public ProcessPlayPlot()
        {
            m_ProcessPriority = ProcessPriority.playPlot;

            // All handlers are registered in the constructor, so each instance hooks these events
            // as soon as it is created.
            BattleEventRegisterControl.Register(BattleEvent.READY.ToString(), BattleReadyEvent);			          // 战斗准备
            BattleEventRegisterControl.Register(BattleEvent.ROUND_BEGIN.ToString(), RoundBeginEvent);		          // 回合开始 		
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.EndPlot.ToString(), EndPlot);		                  // 剧情结束事件，添加的时候注意关键帧事件捕获的时间的一致性
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.ContinueToBattleForPlot.ToString(), ContinueToBattleForPlot);     // 继续战斗
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.OutBattle.ToString(), OutBattle);
            BattleEventRegisterControl.Register(BattleEvent.FINISH.ToString(), FinishCallBack);         //  战斗结束回调
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.PlayEndingPlot.ToString(), PlayEndingPlot);
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.AllInBattleCheck.ToString(), AllInBattleCheck);
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.AssistInFightingPlotStart.ToString(), AssistInFightingPlotStart);
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.CheckTimeTriggerPlot.ToString(), CheckTimeTriggerPlot);
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.RoleTriggerPlot.ToString(), RoleTriggerPlot);
            BattleEventRegisterControl.Register(PlotPlayMgrEnum.ShowBattleAndUI.ToString(), ShowBattleAndUI);
        }


        public override void Begin()
        {
            base.Begin();
            // EndPlot acts only while this running state holds.
            m_ProcessState = EnumProcessState.running;

            // 暂停战斗
            UnitAIControl.Instance.PauseAllUnit();
            BattleEventControl.PauseBattle();
        }

        public override void Resume()
        {
            base.Resume();
            // Resuming this process pauses the units and the battle again, keeping the battle
            // still while the plot continues.
            UnitAIControl.Instance.PauseAllUnit();

            // 暂停战斗	
            BattleEventControl.PauseBattle();
        }


        public override void End()
        {
            base.End();

            // Battle events resume before unit AI, the reverse of the order used when pausing.
            BattleEventControl.ResumtBattle();
            UnitAIControl.Instance.ResumeAllUnit();
        }

        private void BattleReadyEvent(string type, System.Object arg)
        {
            // READY uses battle point 0, before any round.
            eBattleProcessing result = PlotStatusMgr.Instance.CheckPlotInBattlePoint(0);
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }
        }

        private void RoundBeginEvent(string type, System.Object arg)
        {
            int round = UIBattleMgr.instance.getCurrentRound();
            // ROUND_BEGIN passes the round number unchanged, while the other round-based checks
            // double it: round 3 gives point 3 here, 6 for OutBattle and FINISH, 7 for
            // AllInBattleCheck and 8 for PlayEndingPlot.
            eBattleProcessing result = PlotStatusMgr.Instance.CheckPlotInBattlePoint(round);
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }
        }

        private void EndPlot(string type, System.Object arg)
        {
            // An EndPlot that arrives while the process is not running is ignored.
            if (m_ProcessState == EnumProcessState.running)
                m_ProcessState = EnumProcessState.end;
        }

        private void ContinueToBattleForPlot(string type, System.Object arg)
        {
            // 显示所有角色出剧情的最后一个
            PlayerMgr.Instance.ShowAllUnits();

            // 恢复战斗界面和buffer
            UIBattleMgr.instance.ActiveBattleView(BattleViewType.CHEST_MODE);
        }

        private void OutBattle(string type, System.Object obj)
        {
            int round = UIBattleMgr.instance.getCurrentRound();
            // This is the same point FinishCallBack uses, so leaving battle and finishing in the
            // same round look up the same plot.
            eBattleProcessing result = PlotStatusMgr.Instance.CheckPlotInBattlePoint(round * 2);
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }
        }

        private void PlayEndingPlot(string type, System.Object obj)
        {
            int round = UIBattleMgr.instance.getCurrentRound();
            // Uses the next round's even point; the ending-plot UI event is raised only when this
            // lookup gives Strong_Plot.
            eBattleProcessing result = PlotStatusMgr.Instance.CheckPlotInBattlePoint((round + 1) * 2);
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
                UIEventSystem.UIEventMgr.Raise(PlotStatusEnum.PlayEndingPlot.ToString());
            }
        }

        private void AllInBattleCheck(string type, System.Object obj)
        {
            int round = UIBattleMgr.instance.getCurrentRound() * 2 + 1;
            eBattleProcessing result = PlotStatusMgr.Instance.CheckPlotInBattlePoint(round);
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }
        }

        private void AssistInFightingPlotStart(string type, System.Object obj)
        {
            // The sender has already made the decision; obj must unbox to eBattleProcessing, as in
            // RoleTriggerPlot.
            var result = (eBattleProcessing)obj;
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }
        }

        private void CheckTimeTriggerPlot(string type, System.Object obj)
        {
            // Time-based plots are checked without a battle point.
            var result = PlotStatusMgr.Instance.CheckTimeTriggerPlot();
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }

        }

        private void RoleTriggerPlot(string type, System.Object obj)
        {
            var result = (eBattleProcessing)obj;
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }
        }

        private void FinishCallBack(string type, System.Object obj)
        {
            int round = UIBattleMgr.instance.getCurrentRound();
            eBattleProcessing result = PlotStatusMgr.Instance.CheckPlotInBattlePoint(round * 2);
            if (result == eBattleProcessing.Strong_Plot)
            {
                Request();
            }
        }

        /// <summary>
        /// Does the same as ContinueToBattleForPlot and leaves m_ProcessState unchanged.
        /// </summary>
        private void ShowBattleAndUI(string type, System.Object obj)
        {
            // 显示所有角色出剧情的最后一个
            PlayerMgr.Instance.ShowAllUnits();

            // 恢复战斗界面和buffer
            UIBattleMgr.instance.ActiveBattleView(BattleViewType.CHEST_MODE);
        }
    }
}
