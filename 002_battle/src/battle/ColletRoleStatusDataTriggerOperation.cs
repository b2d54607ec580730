/*
 * Counts stun events that involve the owner and, on every Nth one, either applies buffs or
 * activates skills. InitData reads a counting mode, the threshold N, an operation and its
 * parameters, kept as strings. HandleData acts only on ROLE_DIZZY_OR_STUN events, reading Args[0]
 * as the character that stunned and Args[1] as the one stunned; the mode decides whether the owner
 * must be the first or the second. _recordCount is shared by both counting paths and returns to
 * zero whenever it reaches N.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class ColletRoleStatusDataTriggerOperation : BaseListener
    {
        private enum eStatusDataType
        {
            STUN_TARGET_COUNT,
            BE_DIZZY_COUNT,
        }

        private enum eOperationType
        {
            NEW_BUFFERS,
            RELEASE_SKILL,
        }

        private eStatusDataType _statusDataType;
        private int _statusDataParam;
        private eOperationType _operationType;
        /// <summary>
        /// Strings, because the same list holds buff ids for NEW_BUFFERS and skill ids for
        /// RELEASE_SKILL.
        /// </summary>
        private List<string> _operationParams = new List<string>();
        /// <summary>
        /// Qualifying events seen since the last trigger.
        /// </summary>
        private int _recordCount;
        protected override void InitData()
        {
            string[] arr = _cfg.arguments.Split('|');
            _statusDataType = (eStatusDataType)System.Enum.Parse(typeof(eStatusDataType), arr[0]);
            // The threshold N of events per trigger.
            _statusDataParam = int.Parse(arr[1]);
            _operationType = (eOperationType)System.Enum.Parse(typeof(eOperationType), arr[2]);
            for (int i = 3; i < arr.Length; i++)
            {
                _operationParams.Add(arr[i]);
            }
            ListenerChecker.CheckBufferCount(_cfg, _operationParams);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            switch (dataEvent.Type)
            {
                case eTriggerDataType.ROLE_DIZZY_OR_STUN:

                    if (_statusDataType == eStatusDataType.STUN_TARGET_COUNT)
                    {
                        handleStunTargetCountEvent(dataEvent);
                    }
                    else if (_statusDataType == eStatusDataType.BE_DIZZY_COUNT)
                    {
                        handleBeDizzyCountEvent(dataEvent);
                    }
                    break;
                default:
                    break;
            }

        }

        private void handleStunTargetCountEvent(TriggerDataEvent dataEvent)
        {
            Character attacker = (Character)dataEvent.Args[0];
            Character triggerTarget = (Character)dataEvent.Args[1];
            // STUN_TARGET_COUNT counts only stuns the owner caused.
            if (_inputData.Owner == attacker)
            {
                _recordCount++;
                // With N = 3 the third, sixth and ninth stun trigger; N of 0 or 1 triggers on
                // every event.
                if (_recordCount >= _statusDataParam)
                {
                    _recordCount = 0;
                    handleTrigger(attacker, triggerTarget);
                }
            }
        }

        private void handleBeDizzyCountEvent(TriggerDataEvent dataEvent)
        {
            Character attacker = (Character)dataEvent.Args[0];
            Character triggerTarget = (Character)dataEvent.Args[1];
            // BE_DIZZY_COUNT counts only stuns the owner suffered.
            if (_inputData.Owner == triggerTarget)
            {
                _recordCount++;
                if (_recordCount >= _statusDataParam)
                {
                    _recordCount = 0;
                    // Arguments are swapped: the stunned owner becomes the source and the
                    // character that stunned it becomes the target.
                    handleTrigger(triggerTarget, attacker);
                }
            }
        }

        private void handleTrigger(Character attacker, Character target)
        {
            ListenerUtil.ListenerTrigger(attacker, target, _cfg, delegate (Character arg1, Character arg2)
            {
                switch (_operationType)
                {
                    case eOperationType.NEW_BUFFERS:

                        handleNewBuffersTrigger(arg1, arg2);
                        break;
                    case eOperationType.RELEASE_SKILL:

                        handleReleaseSkillTrigger(arg1, arg2);
                        break;
                    default:
                        break;
                }
            }, true);
        }

        private void handleNewBuffersTrigger(Character attacker, Character triggetTarget)
        {
            BuffUtil.AddBuffsToTarget(attacker, triggetTarget, _operationParams.ToArray(), _inputData.Level, null);
        }

        private void handleReleaseSkillTrigger(Character attacker, Character triggetTarget)
        {
            for (int i = 0; i < _operationParams.Count; i++)
            {
                // Each configured skill id is activated on the callback's second character, not on
                // the first.
                triggetTarget.skillControl.ActiveSkill(_operationParams[i]);
            }
        }
    }
}
