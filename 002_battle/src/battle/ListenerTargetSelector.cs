/*
 * Maps each listener target type to a selection function and works out which characters a listener
 * effect applies to. FindBufferTargetList handles SINGLE itself. For every other type it turns the
 * target type into a camp via GetTargetCamp and flips that camp when the attacker's status reports
 * IsPuzzle. It then calls the function registered in _typeDic, and a type with no entry logs an
 * error and gives an empty list.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using BattleCommon;

namespace battle
{
    /// <summary>
    /// 侦听单位选择器.
    /// </summary>
    public class ListenerTargetSelector
    {
        /// <summary>
        /// Each function receives the resolved camp, the attacker, the target and the caller's
        /// extra parameters. SINGLE has no entry because FindBufferTargetList returns before the
        /// lookup.
        /// </summary>
        public Dictionary<eListenerTargetType, Func<ePlayerCamp, Character, Character, object[], List<Character>>> _typeDic;

        private ListenerTargetSelector()
        {
            _typeDic = new Dictionary<eListenerTargetType, Func<ePlayerCamp, Character, Character, object[], List<Character>>>();
            _typeDic.Add(eListenerTargetType.ALL, TargetSelectorUtil.GetAllUnitsTarget);
            _typeDic.Add(eListenerTargetType.MIN_HP, TargetSelectorUtil.GetMinHpTarget);
            _typeDic.Add(eListenerTargetType.MAX_HP, TargetSelectorUtil.GetMaxHpTarget);
            _typeDic.Add(eListenerTargetType.MAX_PHYSICS_ATTACK, TargetSelectorUtil.GetMaxPhysicsAttackTarget);
            _typeDic.Add(eListenerTargetType.MAX_SPIRIT_ATTACK, TargetSelectorUtil.GetMaxSpiritAttackTarget);
            _typeDic.Add(eListenerTargetType.MAX_ATTACK_TOTAL, TargetSelectorUtil.GetMaxAttackTarget);
            _typeDic.Add(eListenerTargetType.MAX_DISTANCE, TargetSelectorUtil.GetFarDistanceTarget);
            _typeDic.Add(eListenerTargetType.SELF_CENTER_RANGE, TargetSelectorUtil.GetAttackerRangeUnitTarget);
            _typeDic.Add(eListenerTargetType.X_AXIS_NEAR, TargetSelectorUtil.GetXAxisNearTarget);
            _typeDic.Add(eListenerTargetType.REAL_NEAR, TargetSelectorUtil.GetRealNearDistanceTarget);
            _typeDic.Add(eListenerTargetType.TARGET_CENTER_RANGE, TargetSelectorUtil.GetRangeUnitTarget);
        }

        /// <summary>
        /// Created once during static initialization, so the table is filled before the first
        /// access to Instance.
        /// </summary>
        private static ListenerTargetSelector _listenerTargetSelector = new ListenerTargetSelector();
        public static ListenerTargetSelector Instance
        { get { return _listenerTargetSelector; } }

        public List<Character> FindBufferTargetList(Character attacker, Character target, eTargetType targetType, eListenerTargetType type, params object[] targetParams)
        {
            if (type == eListenerTargetType.SINGLE)
            {
                return GetSingleTarget(targetType, attacker, target);
            }

            ePlayerCamp cmp = GetTargetCamp(attacker, target, targetType);
            // When IsPuzzle is true the resolved camp is inverted. For example, Rival for a SELF
            // attacker gives ENEMY, which becomes SELF here. A NONE camp also becomes SELF through
            // the else branch.
            if (attacker.statusControl.IsPuzzle())
            {
                if (cmp == ePlayerCamp.SELF)
                    cmp = ePlayerCamp.ENEMY;
                else
                    cmp = ePlayerCamp.SELF;
            }
            var list = new List<Character>();
            if (this._typeDic.ContainsKey(type))
            {
                return this._typeDic[type](cmp, attacker, target, targetParams);
            }
            else
            {
                Debug.LogError(string.Format("[BUFF没有该目标类型，目标类型：{0}]", type));
                return list;
            }
        }

        /// <summary>
        /// Only Attacker and Targeter are valid here; Self and Rival name camps, so they log an
        /// error and give an empty list. Targeter with a null or destroyed target also gives an
        /// empty list, through Unity's object truthiness.
        /// </summary>
        private List<Character> GetSingleTarget(eTargetType type, Character attacker, Character target)
        {
            List<Character> list = new List<Character>();
            if (type == eTargetType.Attacker)
            {
                list.Add(attacker);
            }
            else if (type == eTargetType.Targeter)
            {
                if (target)
                    list.Add(target);
            }
            else
            {
                Debug.LogError(string.Format("[侦听器目标类型有误，单体不能选择我方或敌方类型，选择的目标类型：{0}]", type));
            }

            return list;
        }
        /// <summary>
        /// Attacker and Targeter take that character's own camp, and Targeter without a target
        /// falls back to the camp opposite the attacker. Self and Rival are relative to the
        /// attacker, and any attacker camp other than SELF counts as ENEMY. An unmatched target
        /// type returns NONE.
        /// </summary>
        private ePlayerCamp GetTargetCamp(Character attacker, Character target, eTargetType targetType)
        {
            ePlayerCamp cmp = ePlayerCamp.NONE;

            if (targetType == eTargetType.Attacker)
            {
                cmp = attacker.m_playerCamp;
            }
            else if (targetType == eTargetType.Targeter)
            {
                if (target != null)
                    cmp = target.m_playerCamp;
                else
                {
                    if (attacker.m_playerCamp == ePlayerCamp.SELF)
                        cmp = ePlayerCamp.ENEMY;
                    else
                        cmp = ePlayerCamp.SELF;
                }
            }
            else if (targetType == eTargetType.Self)
            {
                if (attacker.m_playerCamp == ePlayerCamp.SELF)
                    cmp = ePlayerCamp.SELF;
                else
                    cmp = ePlayerCamp.ENEMY;
            }
            else if (targetType == eTargetType.Rival)
            {
                if (attacker.m_playerCamp == ePlayerCamp.SELF)
                    cmp = ePlayerCamp.ENEMY;
                else
                    cmp = ePlayerCamp.SELF;
            }
            return cmp;
        }
    }
}
