/*
 * Holds one FLAG status on the target for each stack. Each AddStatus call returns an action that
 * is kept in a list, so the length of the list equals the number of statuses this buff holds.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    public class FlagBuff : BaseBuff
    {
        private List<Action> _removeActions = new List<Action>();

        public FlagBuff()
        {

        }

        protected override void OnEnable()
        {
            _removeActions.Add(m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.FLAG, m_BufferCfg.BuffValue));
        }

        /// <summary>
        /// When the stack count changes, the list is trimmed from the end or grown until its length
        /// matches. For example, with three held and one stack left, entries 2 and then 1 are
        /// called and removed.
        /// </summary>
        protected override void OnOverlappingChangeEvent()
        {
            int count = _removeActions.Count;
            if (count > m_AddingOverlappingCount)
            {
                for (int i = count - 1; i >= m_AddingOverlappingCount; i--)
                {
                    _removeActions[i]();
                    _removeActions.RemoveAt(i);
                }
            }
            else if (count < m_AddingOverlappingCount)
            {
                for (int i = count; i < m_AddingOverlappingCount; i++)
                {
                    _removeActions.Add(m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.FLAG, m_BufferCfg.BuffValue));
                }
            }
        }

        protected override void OnDisable()
        {
            for (int i = 0; i < _removeActions.Count; i++)
            {
                _removeActions[i]();
            }
            _removeActions.Clear();
        }
    }
}
