/*
 * Revives the target once. While the buff is held, a RIVIVAL calculator that always returns false
 * stays registered, and each loop update adds delta time to a counter while the target is dead.
 */
using System;

namespace battle
{
    public class RivivalBuff : BaseBuff
    {
        private Action _removeAction;
        private float m_TimeCount;
        bool isFirstDie = true;
        public RivivalBuff()
        {
        }

        protected override void OnEnable()
        {
            _removeAction = m_TargetUnit.m_BuffMgr.CalculateControl.Add(eBuffType.RIVIVAL, (param) => { return false; });
        }

        protected override void UpdateLoopBuff()
        {
            switch (m_BufferType)
            {
                case eBuffType.RIVIVAL:
                    if (m_TargetUnit.IsDie())
                    {
                        m_TimeCount += TimeHelper.GetSystemDeltaTime();
                        // After more than five seconds dead, HP is set to the life value,
                        // BackToLife is sent and the buff disables itself; isFirstDie stops this
                        // from running a second time.
                        if (m_TimeCount > 5 && isFirstDie)
                        {
                            isFirstDie = false;
                            m_TargetUnit.fightForceControl.SetHp(m_TargetUnit.fightForceControl.Data.life);
                            m_TargetUnit.SendEvent(CharacterEvent.BackToLife);
                            DisableBuffer();
                        }
                    }
                    break;
            }
        }

        protected override void OnDisable()
        {
            _removeAction();
        }
    }
}
