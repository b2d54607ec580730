/*
 * Applies the PUZZLE control status without showing the control UI. It interrupts the current
 * skill back to Idle, adds the status and blocks proactive skills. OnDisable unblocks proactive
 * skills and calls the action that AddStatus returned.
 */
using System;
using GameFramework;

namespace battle
{
    public class PuzzleBuff : BaseBuff
    {
        private Action _removeAction;

        public PuzzleBuff()
        {
        }

        protected override void OnEnable()
        {
            InterruptSkillMgr.instance.BuffInterrupt(m_TargetUnit, eBuffType.PUZZLE, CharacterStatus.Idle, true);

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.PUZZLE, m_BufferCfg.BuffValue);

            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, false);
        }

        protected override void OnDisable()
        {
            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, true);
            _removeAction();
        }
    }
}
