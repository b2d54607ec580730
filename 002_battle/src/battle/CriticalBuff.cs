/*
 * Registers a critical-rate provider with the owner's calculation control on enable and removes it
 * on disable by invoking the action returned at registration. The rate scales with stacks:
 * BuffValue 5 with 3 stacks yields 15.
 */
namespace battle
{
    public class CriticalBuff : BaseBuff
    {
        private System.Action _removeAction;
        private int m_CriticalRate;
        
        public CriticalBuff()
        {
        }

        protected override void OnEnable()
        {
            m_CriticalRate = int.Parse(m_BufferCfg.BuffValue);
            _removeAction = m_TargetUnit.m_BuffMgr.CalculateControl.Add(eBuffType.CRITICAL, GetCriticalRate);
        }

        protected override void OnDisable() {
            _removeAction.Invoke();
        }

        private object GetCriticalRate(object param)  {
            return m_CriticalRate * m_AddingOverlappingCount;
        }
    }
}
