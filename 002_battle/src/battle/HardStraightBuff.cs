/*
 * Interrupts the target into the HardStraight character status rather than Idle, then adds the
 * HARDSTRAIGHT status and blocks proactive skills. OnDisable unblocks proactive skills before it
 * calls the action that AddStatus returned.
 */
using System;
using GameFramework;

namespace battle
{
    public class HardStraightBuff : BaseBuff
    {
        private Action _removeAction;

        public HardStraightBuff()
        {
        }

        protected override void OnEnable()
        {
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);

            InterruptSkillMgr.instance.BuffInterrupt(m_TargetUnit, eBuffType.HARDSTRAIGHT, CharacterStatus.HardStraight, true);

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.HARDSTRAIGHT, m_BufferCfg.BuffValue);

            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, false);
        }

        protected override void OnDisable()
        {
            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, true);
            _removeAction();
        }
    }
}
