/*
 * Adds the INVINCIBLE status with BuffValue on enable and calls the action that AddStatus returned
 * when the buff is disabled.
 */
using System;
using battle;

namespace battle
{
    public class InvincibleBuff : BaseBuff
    {
        private Action _removeAction;

        public InvincibleBuff() { }

        protected override void OnEnable()
        {
            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.INVINCIBLE, m_BufferCfg.BuffValue);
        }

        protected override void OnDisable()
        {
            _removeAction();
        }
    }
}
