/*
 * Adds the SILENCE status and shows the control UI. Unlike SilenceBuff, it neither interrupts a
 * running skill nor changes the proactive-skill flag.
 */
using System;
using GameFramework;

namespace battle
{
    public class SilentBuff : BaseBuff
    {
        private Action _removeAction;

        public SilentBuff()
        {
        }

        protected override void OnEnable()
        {
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.SILENCE, m_BufferCfg.BuffValue);
        }

        protected override void OnDisable()
        {
            _removeAction();
        }
    }
}
