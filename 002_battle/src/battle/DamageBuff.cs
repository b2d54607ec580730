/*
 * Applies periodic HP or SP loss. OnEnable parses the configured amount once, and each loop
 * trigger multiplies it by the stack count and passes it to the HP or SP reduction helper chosen
 * by the buff type.
 */
using UnityEngine;

namespace battle
{
    public class DamageBuff : BaseBuff
    {
        private int _buffValue;

        public DamageBuff()
        {
        }

        protected override void OnEnable()
        {
            _buffValue = int.Parse(m_BufferCfg.BuffValue);
        }

        public override void OnTriggerInLoop()
        {
            // With BuffValue "20" and three stacks, each trigger removes 60; buff types other than
            // REDUCE_HP and REDUCE_SP apply nothing.
            applyDamage(_buffValue * m_AddingOverlappingCount);
        }

        private void applyDamage(int buffValue)
        {
            switch (m_BufferType)
            {
                case eBuffType.REDUCE_HP:
                    DamageUtil.OnReduceHp(m_Grantor, m_TargetUnit, buffValue, m_BuffEffect.Name);
                    break;
                case eBuffType.REDUCE_SP:
                    EnergyUtil.OnReduceSp(m_TargetUnit, buffValue, m_BuffEffect.Name);
                    break;
            }
        }
    }
}
