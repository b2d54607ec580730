/*
 * Registers a calculator under its own buff type that returns the parsed float BuffValue times the
 * stack count, worked out at each query. The action returned by Add is called in OnDisable.
 */
using System;

namespace battle
{
    public class PerCutDefenseBuff : BaseBuff
    {
        private Action _removeAction;
        private float m_CutValue;

        public PerCutDefenseBuff()
        {
        }

        protected override void OnEnable()
        {
            m_CutValue = float.Parse(m_BufferCfg.BuffValue);
            _removeAction = m_TargetUnit.m_BuffMgr.CalculateControl.Add(m_BufferType, GetCutValue);
        }

        protected override void OnDisable()
        {
            _removeAction();
        }

        private object GetCutValue(object param)
        {
            return m_CutValue * m_AddingOverlappingCount;
        }
    }
}
