/*
 * Process step that requests itself on READY and runs the stage entrance for the player list,
 * ending when StageEnterMgr calls back. End then shows and initialises the battle view and boss HP
 * and raises RoundBegin, which starts the round.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 小兵出场
    /// </summary>
    public class ProcessEnterRoles : PorcessBase
    {
        public ProcessEnterRoles()
        {
            m_ProcessPriority = ProcessPriority.enterRoles;
            BattleEventRegisterControl.Register(BattleEvent.READY.ToString(), BattleReadyEvent);
        }

        public override void Begin()
        {
            base.Begin();
            //成员出场
            StageEnterMgr.Instance.DoEnter(PlayerMgr.Instance.GetPlayerList(),()=> { m_ProcessState = EnumProcessState.end; });
            m_ProcessState = EnumProcessState.running;
        }

        private void BattleReadyEvent(string type, object arg)
        {
            Request();
        }

        public override void End()
        {
            base.End();
            UIBattleMgr.instance.ShowBattleView();
            UIBattleMgr.instance.InitBattleView();
            UIBattleMgr.instance.ChangeBossHp();
            BattleEventControl.RoundBegin();
        }
    }
}
