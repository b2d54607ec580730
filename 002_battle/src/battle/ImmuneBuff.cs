/*
 * Maps the buff type to one of three immunity statuses (physical attack, magic attack or group
 * immunity), adds it with BuffValue and keeps the returned action for OnDisable.
 */
using System;
using UnityEngine;

namespace battle
{
    public class ImmuneBuff : BaseBuff
    {
        private Action _removeAction;

        public ImmuneBuff()
        {
        }

        protected override void OnEnable()
        {
            switch (m_BufferType)
            {
                case eBuffType.IMMUNE_PHYSICAL_ATTACK:
                    _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.IMMUNEPA, m_BufferCfg.BuffValue);
                    break;
                case eBuffType.IMMUNE_MAGIC_ATTACK:
                    _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.IMMUNEMA, m_BufferCfg.BuffValue);
                    break;
                case eBuffType.IMMUNE:
                    _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.GROUP_IMMUNE, m_BufferCfg.BuffValue);
                    break;
            }
        }

        protected override void OnDisable()
        {
            // Any other buff type leaves _removeAction null, and this check makes disabling such a
            // buff do nothing.
            if (_removeAction != null)
                _removeAction();
        }
    }
}
