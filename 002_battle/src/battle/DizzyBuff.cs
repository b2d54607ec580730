/*
 * Stuns the target. On enable it shows the control UI, interrupts the current skill back to Idle,
 * adds the DIZZY status, raises the dizzy-or-stun trigger event and blocks proactive skills.
 * OnDisable unblocks proactive skills and then calls the action that AddStatus returned.
 */
using System;
using GameFramework;

namespace battle
{
    public class DizzyBuff : BaseBuff
    {
        private Action _removeAction;

        public DizzyBuff()
        {
        }

        protected override void OnEnable()
        {
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);

            InterruptSkillMgr.instance.BuffInterrupt(m_TargetUnit, eBuffType.DIZZY, CharacterStatus.Idle, true);

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.DIZZY, m_BufferCfg.BuffValue);

            TriggerDataControl.SendRoleDizzyOrStunOtherEvent(m_Grantor, m_TargetUnit);

            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, false);
        }

        protected override void OnDisable()
        {
            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, true);
            _removeAction();
        }
    }
}
