/*
 * Settles the battle. The Settle and ImmedSettle events record the outcome carried in the event
 * argument and request the process. Begin dismisses all magic and hides the battle UI, and Running
 * then waits until no magic is in progress before raising the win, lose or time-up event, then
 * FINISH, and handing the result to BattleResultLogicMgr.
 */
using System;

namespace battle
{
    public class ProcessSettle : PorcessBase
    {
        private BattleEnums.eBattleStatus settleStatus;
        private bool isImmedSettle;
        /// <summary>
        /// Set after the result is handed over, so later Running calls do nothing; nothing here
        /// resets it, so an instance settles only once.
        /// </summary>
        private bool isSettle = false;

        public ProcessSettle()
        {
            m_ProcessPriority = ProcessPriority.settle;

            BattleEventRegisterControl.Register(BattleEnums.eBattleStatus.Settle.ToString(), Settle);	// 结算
            BattleEventRegisterControl.Register(BattleEnums.eBattleStatus.ImmedSettle.ToString(), ImmedSettlt);	// 立刻结算
        }

        public override void Running()
        {
            base.Running();

            if (isSettle)
            {
                return;
            }
            if (MagicMgr.Instance.IsInMagic)
                return;
            // Any status other than these three raises no outcome event, but Finish and result
            // handling still run.
            switch (settleStatus)
            {
                case BattleEnums.eBattleStatus.Win:
                    BattleEventControl.Win();
                    break;
                case BattleEnums.eBattleStatus.Lose:
                    BattleEventControl.Lose();
                    break;
                case BattleEnums.eBattleStatus.TimesUp:
                    BattleEventControl.TimeUp();
                    break;

            }
            BattleEventControl.Finish();
            BattleResultLogicMgr.HandleBattleResult(settleStatus, isImmedSettle);
            isSettle = true;
        }

        public override void Begin()
        {
            base.Begin();

            MagicMgr.Instance.DismissAllMagic();

            UIBattleMgr.instance.HideBattleUIView(false);
            

            m_ProcessState = EnumProcessState.running;
        }

        public override bool ProcessWhenRequest()
        {
            return true;
        }

        private void Settle(string type, System.Object obj)
        {
            isImmedSettle = false;
            settleStatus = (BattleEnums.eBattleStatus)obj;
            // Only a normal win raises the PlayEndingPlot UI event; the immediate path never does.
            if (settleStatus == BattleEnums.eBattleStatus.Win)
            {

                UIEventSystem.UIEventMgr.Raise(PlotPlayMgrEnum.PlayEndingPlot.ToString());
            }

            Request();
        }

        private void ImmedSettlt(string type, System.Object obj)
        {
            isImmedSettle = true;
            settleStatus = (BattleEnums.eBattleStatus)obj;
            Request();
        }


    }
}
