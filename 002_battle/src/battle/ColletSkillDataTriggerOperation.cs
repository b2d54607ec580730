/*
 * Adds up the damage a configured skill deals during a release and, when the release ends, turns a
 * percentage of that total into a health or energy change. HandleData filters events by skill id,
 * adds Args[4] of each SKILL_DAMAGE_RESULT to _colletDataTotal, and on SKILL_ENDED_RELEASE hands
 * over to handleColletDataFinishEvent, which zeroes the total afterwards. Args[1] and Args[2]
 * supply the characters passed on to the trigger.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class ColletSkillDataTriggerOperation : BaseListener
    {
        private enum eColletDataType
        {
            TOTAL_DAMAGE,
        }

        private enum eOperationType
        {
            REDUCE_HP,
            RECOVER_HP,
            REDUCE_SP,
            RECOVER_SP,
        }

        private string _skillId;
        private eColletDataType _colletDataType;
        private eOperationType _operationType;
        private List<int> _operationParams;
        private float _colletDataTotal = 0;
        protected override void InitData()
        {
            string[] arr = _cfg.arguments.Split('|');
            // Matched by substring: any incoming skill id that contains this text counts.
            _skillId = arr[0];
            _colletDataType = (eColletDataType)Enum.Parse(typeof(eColletDataType), arr[1]);
            _operationType = (eOperationType)Enum.Parse(typeof(eOperationType), arr[2]);
            _operationParams = new List<int>();
            for (int i = 3; i < arr.Length; i++)
            {
                // The first value is the percentage of the collected total that is applied.
                _operationParams.Add(int.Parse(arr[i]));
            }
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            string skillID = (string)dataEvent.Args[0];
            if (!skillID.Contains(_skillId))
            {
                return;
            }
            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];
            if (dataEvent.Type == eTriggerDataType.SKILL_DAMAGE_RESULT)
            {
                // Args[4] is unboxed as float, so the event must carry a boxed float in that slot.
                _colletDataTotal += (float)dataEvent.Args[4];
            }
            else if (dataEvent.Type == eTriggerDataType.SKILL_ENDED_RELEASE)
            {
                handleColletDataFinishEvent(attacker, target);
            }
        }

        private void handleColletDataFinishEvent(Character attacker, Character target)
        {
            ListenerUtil.ListenerTrigger(attacker, target, _cfg, delegate (Character arg1, Character arg2)
            {
                // A total of 850 at 40 percent gives 850 * 0.4 = 340; the cast truncates toward
                // zero.
                int finalValue = (int)(_colletDataTotal * (_operationParams[0] / 100f));
                switch (_operationType)
                {
                    case eOperationType.REDUCE_HP:

                        DamageUtil.OnReduceHp(arg1, arg2, finalValue, null);
                        break;
                    case eOperationType.RECOVER_HP:
                        DamageUtil.OnRecoverHp(arg2, finalValue, null);
                        break;
                    case eOperationType.REDUCE_SP:

                        EnergyUtil.OnReduceSp(arg2, finalValue, null);
                        break;
                    case eOperationType.RECOVER_SP:
                        EnergyUtil.OnRecoverSp(arg2, finalValue, false);
                        break;
                    default:
                        break;
                }
            }, true);
            // Runs after ListenerTrigger returns, whatever the callback did, so each release
            // starts counting from zero.
            _colletDataTotal = 0;
        }


    }
}
