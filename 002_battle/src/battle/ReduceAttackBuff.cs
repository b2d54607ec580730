/*
 * Lowers the target's attack through the REDUCE_ATTACK status event. The handler subtracts
 * BuffValue times the stack count from the value passed in and clamps the result at zero, so 50
 * attack with "20" and three stacks yields 0. Enable and disable are skipped when the target is
 * missing.
 */
using UnityEngine;
using battle;

namespace battle
{
    public class ReduceAttackBuff : BaseBuff
    {
        public ReduceAttackBuff()
        {

        }

        protected override void OnEnable()
        {
            if (!m_TargetUnit)
            {
                return;
            }
            m_TargetUnit.AddStatusEvent(StatusEventType.REDUCE_ATTACK, ReduceAttackEvent);
        }

        protected override void OnDisable()
        {
            if (!m_TargetUnit)
            {
                return;
            }
            m_TargetUnit.RemoveStatusEvent(StatusEventType.REDUCE_ATTACK, ReduceAttackEvent);
        }

        private object ReduceAttackEvent(object[] obj)
        {
            float attack = (float)obj[0];
            attack -= float.Parse(m_BufferCfg.BuffValue) * m_AddingOverlappingCount;
            return attack > 0 ? attack : 0;
        }
    }
}
