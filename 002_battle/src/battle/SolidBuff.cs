/*
 * Freezes the target in place. After showing the control UI and interrupting to Idle, it pauses
 * the AI and the animator, adds the SOLID status and blocks proactive skills. OnDisable resumes
 * animation and AI first, then unblocks proactive skills and calls the status action.
 */
using System;
using GameFramework;

namespace battle
{
    public class SolidBuff : BaseBuff
    {
        private Action _removeAction;

        public SolidBuff()
        {
        }

        protected override void OnEnable()
        {
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);

            InterruptSkillMgr.instance.BuffInterrupt(m_TargetUnit, true, eBuffType.DEFAULT, CharacterStatus.Idle, false);

            //暂停AI
            CharacterStatusPool.Instance.PauseAI(m_TargetUnit);

            //暂停动画播放
            m_TargetUnit.animatorControl.Pause();

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.SOLID, m_BufferCfg.BuffValue);
            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, false);
        }

        protected override void OnDisable()
        {
            //恢复动画播放
            m_TargetUnit.animatorControl.Resume();

            //恢复AI
            CharacterStatusPool.Instance.ResumeAI(m_TargetUnit);

            m_TargetUnit.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, true);
            _removeAction();
        }
    }
}
