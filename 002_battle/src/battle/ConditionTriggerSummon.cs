/*
 * Spawns summoned units when a configured condition is met and removes them on a lifetime, at
 * round end, or when the owner dies. InitData reads the condition type with its extra parameters,
 * then the summon id, count, mode, association, lifetime and position parameters. HandleData
 * routes skill start or hit events, deaths of non-summon characters and INTERVAL_TIME ticks to the
 * matching handler. Every created unit is kept in _summonList, which removeSummon empties along
 * with the lifetime timer; SINGLE mode empties it before each spawn so only one batch exists at a
 * time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class ConditionTriggerSummon : BaseListener
    {

        enum eConditionType
        {
            SKILL_BEGAN_OR_HIT,  //技能开始、技能命中
            ENEMY_ROLE_DEAD_AND_STATUS,//某角色死亡并且处于状态
            OUR_ROLE_DEAD,//任意自己角色死亡
        }
        enum eSummonMode
        {
            SINGLE, //单体
            MULTI   //不限
        }

        enum eSummonAssociationType
        {
            NOT_ASSOCIATION_GRANTOR,//召唤物死亡不影响召唤者
            ASSOCIATION_GRANTOR,    //召唤物死亡影响召唤者
        }

        private eConditionType _conditionType;
        List<string> _conditionParams = new List<string>();
        private string _summonId;
        private int _summonCount;
        private eSummonMode _summonMode;
        private eSummonAssociationType _associationType;
        private float _lifeCycleTime;
        List<string> _positionParams = new List<string>();

        /// <summary>
        /// Units created by this instance; removeSummon is the only place it is emptied.
        /// </summary>
        private List<Character> _summonList = new List<Character>();
        /// <summary>
        /// Time accumulated toward _lifeCycleTime while summons exist.
        /// </summary>
        private float _currentLifeCycleTime;
        /// <summary>
        /// Registers two battle-event handlers at construction: a round end that moves on to the
        /// next round removes all summons, and battle finish sets the lifetime to -1, which stops
        /// the lifetime countdown.
        /// </summary>
        public ConditionTriggerSummon()
        {
            BattleEventRegisterControl.Register(BattleEvent.ROUND_END.ToString(), delegate (string arg1, object arg2)
             {
                 var isNextRound = (bool)arg2;
                 if (isNextRound)
                 {
                     removeSummon();
                 }
             });
            BattleEventRegisterControl.Register(BattleEvent.FINISH.ToString(), delegate (string arg1, object arg2)
            {
                _lifeCycleTime = -1;
            });
        }


        protected override void InitData()
        {
            //解析参数
            string[] arr = _cfg.arguments.Split('|');
            int index = 0;
            _conditionType = (eConditionType)Enum.Parse(typeof(eConditionType), arr[index++]);
            // The condition type decides how many parameters follow: one skill id, two status
            // values, or none for OUR_ROLE_DEAD; index tracks where the shared fields begin.
            if (_conditionType == eConditionType.SKILL_BEGAN_OR_HIT)
            {
                _conditionParams.Add(arr[index++]);
            }
            else if (_conditionType == eConditionType.ENEMY_ROLE_DEAD_AND_STATUS)
            {
                _conditionParams.Add(arr[index++]);
                _conditionParams.Add(arr[index++]);
            }
            _summonId = arr[index++];
            _summonCount = int.Parse(arr[index++]);
            _summonMode = (eSummonMode)Enum.Parse(typeof(eSummonMode), arr[index++]);
            _associationType = (eSummonAssociationType)Enum.Parse(typeof(eSummonAssociationType), arr[index++]);
            // A negative lifetime means summons never expire by time.
            _lifeCycleTime = float.Parse(arr[index++]);
            // All remaining fields go unchanged to SummonCreator as position parameters.
            for (int i = index; i < arr.Length; i++)
            {
                _positionParams.Add(arr[i]);
            }
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            if (dataEvent.Type == eTriggerDataType.SKILL_BEGAN_RELEASE || dataEvent.Type == eTriggerDataType.SKILL_HIT)
            {
                if (_conditionType == eConditionType.SKILL_BEGAN_OR_HIT)
                {
                    handleSkillConditionEvent(dataEvent);
                }
            }
            else if (dataEvent.Type == eTriggerDataType.ROLE_DEAD)
            {
                var deadTarget = (Character)dataEvent.Args[0];
                // Deaths of summoned units are ignored entirely, so they neither spawn nor trigger
                // the association check.
                if (deadTarget.m_playerType == BattleCommon.ePlayerType.SUMMON_MODEL_CERTAIN ||
                    deadTarget.m_playerType == BattleCommon.ePlayerType.SUMMON_MODEL_CERTAIN_FIXEDDIREC ||
                    deadTarget.m_playerType == BattleCommon.ePlayerType.SUMMON_MODEL_RANDOM)
                {
                    return;
                }

                // Runs before the condition handlers, so when the owner dies under
                // ASSOCIATION_GRANTOR its summons go first, and an OUR_ROLE_DEAD condition can
                // still spawn for that same death.
                handleAssociationEvent(dataEvent);


                if (_conditionType == eConditionType.ENEMY_ROLE_DEAD_AND_STATUS)
                {
                    handleEnemyRoleDeadConditionEvent(dataEvent);
                }
                else if (_conditionType == eConditionType.OUR_ROLE_DEAD)
                {
                    handleOurRoleDeadConditionEvent(dataEvent);
                }
            }
            else if (dataEvent.Type == eTriggerDataType.INTERVAL_TIME)
            {
                handleLifeCycleEvent(dataEvent);
            }

        }

        /// <summary>
        /// 处理技能施放条件
        /// </summary>
        private void handleSkillConditionEvent(TriggerDataEvent dataEvent)
        {
            string skillID = (string)dataEvent.Args[0];
            // Substring match against the configured skill id.
            if (!skillID.Contains(_conditionParams[0]))
            {
                return;
            }
            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];
            // SINGLE replaces the existing batch; MULTI adds to it.
            if (_summonMode == eSummonMode.SINGLE)
            {
                removeSummon();
                createSummon(attacker, target);
            }
            else if (_summonMode == eSummonMode.MULTI)
            {
                createSummon(attacker, target);
            }
        }
        /// <summary>
        /// 召唤物影响召唤者
        /// </summary>
        private void handleAssociationEvent(TriggerDataEvent dataEvent)
        {
            Character deadTarget = (Character)dataEvent.Args[0];
            if (_associationType == eSummonAssociationType.ASSOCIATION_GRANTOR)
            {
                if (deadTarget == _inputData.Owner)
                {
                    removeSummon();
                    return;
                }
            }
        }

        /// <summary>
        /// 处理我方角色死亡召唤
        /// </summary>
        private void handleOurRoleDeadConditionEvent(TriggerDataEvent dataEvent)
        {
            Character deadTarget = (Character)dataEvent.Args[0];
            // Same-camp test, which also passes when the dead character is the owner.
            if (deadTarget.m_playerCamp != _inputData.Owner.m_playerCamp)
            {
                return;
            }

            createSummon(_inputData.Owner, deadTarget);
        }

        /// <summary>
        /// 处理敌方角色死亡并且拥有某状态召唤
        /// </summary>
        private void handleEnemyRoleDeadConditionEvent(TriggerDataEvent dataEvent)
        {
            Character deadTarget = (Character)dataEvent.Args[0];
            if (deadTarget.m_playerCamp == _inputData.Owner.m_playerCamp)
            {
                return;
            }
            // The first condition parameter names a RoleStatusEnum member; the second is compared
            // with each status's Param.
            var status = (RoleStatusEnum)Enum.Parse(typeof(RoleStatusEnum), _conditionParams[0]);
            List<RoleStatus> statusList = deadTarget.statusControl.GetStatusList(status);
            statusList.Filter(item =>
            {
                // The predicate matches statuses whose Param, cast to string, equals the second
                // condition parameter.
                return (string)item.Param == _conditionParams[1];
            });
            if (statusList.Count <= 0)
            {
                return;
            }

            createSummon(_inputData.Owner, deadTarget);
        }




        /// <summary>
        /// 处理生命周期
        /// </summary>
        private void handleLifeCycleEvent(TriggerDataEvent dataEvent)
        {
            // Set to -1 on battle finish, or configured negative to disable expiry.
            if (_lifeCycleTime < 0)
            {
                return;
            }
            // The timer only advances while summons exist; with MULTI a new batch does not restart
            // it, so all summons are removed together.
            if (_summonList.Count <= 0)
            {
                return;
            }

            float intervalTime = (float)dataEvent.Args[0];
            _currentLifeCycleTime += intervalTime;
            // A lifetime of 10 with ticks of 0.5 removes everything on the twentieth tick.
            if (_currentLifeCycleTime >= _lifeCycleTime)
            {
                removeSummon();
                _currentLifeCycleTime = 0;
            }
        }

        /// <summary>
        /// 创建召唤物
        /// </summary>
        private void createSummon(Character attacker, Character target)
        {
            if (string.IsNullOrEmpty(_summonId))
            {
                Debug.LogError(string.Format("[召唤错误，召唤ID为空，请检查配置表！BufferID = {0}]", _summonId));
                return;
            }

            ListenerUtil.ListenerTrigger(attacker, target, _cfg, delegate (Character arg1, Character arg2)
            {
                // Each iteration creates one unit, registers it with the UI and PlayerMgr, and
                // records it for later removal.
                for (int j = 0; j < _summonCount; j++)
                {
                    Character summon = SummonCreator.Instance.Create(arg1, arg2, _summonId, _inputData.Level, _positionParams);
                    UIUnitMgr.instance.InitUnitUI(summon);
                    PlayerMgr.Instance.AddSummonUnit(summon);
                    _summonList.Add(summon);
                }
            }, true);
        }

        /// <summary>
        ///  清除召唤物
        /// </summary>
        private void removeSummon()
        {
            for (int i = 0; i < _summonList.Count; i++)
            {
                var summonUnit = _summonList[i];
                // Units PlayerMgr no longer holds are skipped here but still leave the list at
                // Clear below.
                if (!PlayerMgr.Instance.IsContainSummonUnit(summonUnit))
                {
                    continue;
                }

                //1.移除角色
                PlayerMgr.Instance.RemoveUnit(summonUnit);

                //2.修改角色状态
                BehaviourCommandControl.ExecuteSummonDieCommand(summonUnit);
            }
            _summonList.Clear();
            // Clearing the summons also restarts the lifetime timer.
            _currentLifeCycleTime = 0;
        }
    }
}
