/*
 * Registers a calculator for EXTERN_ATTACK on the target's buff manager that returns the parsed
 * BuffValue times the current stack count. Because the product is worked out at each query, it
 * follows stack changes without registering again. The action returned by Add is called in
 * OnDisable.
 */
using System;
using UnityEngine;
using battle;

namespace battle
{
    public class ExternDamageBuff : BaseBuff
    {
        private Action _removeAction;
        int m_ExternDamage;
        public ExternDamageBuff()
        {
        }

        protected override void OnEnable()
        {
            m_ExternDamage = int.Parse(m_BufferCfg.BuffValue);
            _removeAction = m_TargetUnit.m_BuffMgr.CalculateControl.Add(eBuffType.EXTERN_ATTACK, GetExternDamage);
            
        }

        protected override void OnDisable()
        {
            _removeAction();
        }

        private object GetExternDamage(object param)
        {
            return m_ExternDamage * m_AddingOverlappingCount;
        }
    }
}
