/*
 * Applies the LAUGHED control status. It shows the control UI, interrupts the current skill back
 * to Idle, adds the status and blocks proactive skills. OnDisable unblocks proactive skills and
 * calls the action that AddStatus returned.
 */
using System;
using GameFramework;

namespace battle
{
    public class LaughedBuff : BaseBuff
    {
        private Action _removeAction;

        public LaughedBuff()
        {
        }

        protected override void OnEnable()
        {
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);

            InterruptSkillMgr.instance.BuffInterrupt(m_TargetUnit, eBuffType.LAUGHED, CharacterStatus.Idle, true);

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.LAUGHED, m_BufferCfg.BuffValue);

            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, false);
        }

        protected override void OnDisable()
        {
            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, true);
            _removeAction();
        }
    }
}
