/*
 * Singleton registry mapping each eListenerType to a constructor delegate. Create casts the
 * config's integer type, builds the matching listener, and runs InitWithCfg on it before returning
 * it. Unknown types log an error and return null, which ListenerControl.AddListener ignores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class ListenerFactory
    {
        /// <summary>
        /// Filled once in the private constructor. Dictionary.Add throws on a repeated key, so each
        /// type can be registered only once.
        /// </summary>
        private Dictionary<eListenerType, Func<BaseListener>> _map;

        private ListenerFactory()
        {
            _map = new Dictionary<eListenerType, Func<BaseListener>>();
            _map.Add(eListenerType.X_SKILL_TRIGGER_BUFFERS, () => { return new SkillTriggerBuffers(); });
            _map.Add(eListenerType.X_SECOND_TRIGGER_BUFFERS, () => { return new IntervalTimeTriggerBuffers(); });
            _map.Add(eListenerType.ATTRI_CHANGE_TRIGGER_BUFFERS, () => { return new AttriChangeTriggerBuffers(); });
            _map.Add(eListenerType.X_ATTACKED_TRIGGER_BUFFERS, () => { return new AttackedTriggerOperation(); });
            _map.Add(eListenerType.X_SKILL_TRIGGER_MODIF_SKILL, () => { return new AttackTriggerModifSkill(); });
            _map.Add(eListenerType.X_ATTACK_CERTAIN_STATUS_TRIGGER_BUFFERS, () => { return new AttackCertainStatusTriggerBuffers(); });
            _map.Add(eListenerType.X_ATTACK_CERTAIN_STATUS_TRIGGER_LIMITED_BUFFERS, () => { return new AttackCertainStatusTriggerLimitedBuffers(); });
            _map.Add(eListenerType.ROLE_DEAD_TRIGGER_OPERATION, () => { return new RoleDeadTriggerOperation(); });
            _map.Add(eListenerType.X_SKILL_TRIGGER_APPEND_ATTRI_OPERATION, () => { return new SkillTriggerAppendAttriOperation(); });
            _map.Add(eListenerType.START_FIGHT_TRIGGER_BUFFERS, () => { return new StartFightTriggerBuffers(); });
            _map.Add(eListenerType.COLLECT_SKILL_DATA_TRIGGER_OPERATION, () => { return new ColletSkillDataTriggerOperation(); });
            _map.Add(eListenerType.COLLECT_ROLE_STATUS_DATA_TRIGGER_OPERATION, () => { return new ColletRoleStatusDataTriggerOperation(); });
            _map.Add(eListenerType.SKILL_KILL_TARGET_TRIGGER_OPERATION, () => { return new SkillKillTargetTriggerOperation(); });
            _map.Add(eListenerType.CONDITION_TRIGGER_SUMMON, () => { return new ConditionTriggerSummon(); });
            _map.Add(eListenerType.IMMEDIATELY_TRIGGER_BUFFERS, () => { return new ImmediatelyTriggerBuffers(); });
            _map.Add(eListenerType.TEAM_TOTAL_DAMAGE_TRIGGER_BUFFERS, () => { return new TeamTotalDamageTriggerBuffers(); });
        }

        /// <summary>
        /// Created by the static field initializer, so every caller shares this one registry.
        /// </summary>
        private static ListenerFactory instance = new ListenerFactory();

        public static ListenerFactory Instance
        {
            get
            {
                return instance;
            }
        }

        public BaseListener Create(CONFIG_battle.ListenerCfg cfg,BaseListener.InputData inputData)
        {
            eListenerType type = (eListenerType)cfg.type;

            if(!_map.ContainsKey(type))
            {
                Debug.LogError(string.Format("[不包含该类型的技能侦听器类型，类型：{0}]", cfg.type));
                return null;
            }

            // Each call builds a new instance, so listeners never share counters or target lists.
            BaseListener baseListener= _map[type]();
            // InitData failures are caught inside InitWithCfg, so the returned listener may
            // already be marked invalid.
            baseListener.InitWithCfg(cfg, inputData);
            
            return baseListener;
        }

    }
}
