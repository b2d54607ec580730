/*
 * Keeps the target asleep until it loses a set amount of HP. Enable adds the LETHARGY status,
 * pauses the AI and records current life, and each loop update ends the buff once the loss reaches
 * BuffValue. OnDisable resumes the AI and calls the status action.
 */
using System;
using GameFramework;

namespace battle
{
    public class LethargyBuff : BaseBuff
    {
        private Action _removeAction;
        private long _orginLife;
        private int _value;

        public LethargyBuff()
        {
        }

        protected override void OnEnable()
        {
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);

            InterruptSkillMgr.instance.BuffInterrupt(m_TargetUnit, eBuffType.LETHARGY, CharacterStatus.Idle, true);

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.LETHARGY, m_BufferCfg.BuffValue);

            //暂停AI
            CharacterStatusPool.Instance.PauseAI(m_TargetUnit);
            _value = int.Parse(m_BufferCfg.BuffValue);
            _orginLife = m_TargetUnit.fightForceControl.Data.curLife;
        }

        protected override void UpdateLoopBuff()
        {
            // With 1000 life recorded and BuffValue "300", the buff ends on the first loop update
            // where life is 700 or lower; healing shrinks the counted loss.
            if (_orginLife - m_TargetUnit.fightForceControl.Data.curLife >= _value)
            {
                DisableBuffer();
            }
        }

        protected override void OnDisable()
        {
            //恢复AI
            CharacterStatusPool.Instance.ResumeAI(m_TargetUnit);

            _removeAction();
        }
    }
}
