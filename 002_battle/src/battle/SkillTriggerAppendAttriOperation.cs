/*
 * After a configured skill has been seen a set number of times, reduces or restores health or
 * energy by an amount derived from the attacker's or target's current state. InitData reads seven
 * fields in order: the count, a skill id matched by substring, the operation, whose state to read,
 * which quantity, a multiplier and a cap. HandleData counts matching events and, on reaching the
 * count, resets it and calls ListenerUtil.ListenerTrigger, whose callback computes the amount with
 * GetAppendAttriValue, clamps it to the cap and applies it through the callback's characters.
 */
using System;
using UnityEngine;


namespace battle
{
    public class SkillTriggerAppendAttriOperation : BaseListener
    {
        internal enum eAppendTarget
        {
            ME,
            ENEMY,
        }
        internal enum eOperationType
        {
            REDUCE_HP,
            RECOVER_HP,
            REDUCE_SP,
            RECOVER_SP,
        }
        internal enum eAppendAttriType
        {
            REDUCE_HP_PERCENT,
            REDUCE_ENERGY_PERCENT,
            REMAIN_HP_PERCENT,
            REMAIN_ENERGY_PERCENT,
        }

        private int _skillCount;
        private string _skillId;
        private eOperationType _operationType;
        private eAppendTarget _appendTarget;
        private eAppendAttriType _appendAttriType;
        /// <summary>
        /// Applied as a plain multiplier, so 0.1 means ten percent.
        /// </summary>
        private float _appendAttriParam;
        /// <summary>
        /// Upper bound only; no lower bound is applied.
        /// </summary>
        private int _appendAttriMax;

        private int _currentSkillCount;
        protected override void InitData()
        {
            string[] arr = _cfg.arguments.Split('|');
            _skillCount = int.Parse(arr[0]);
            _skillId = arr[1];
            _operationType = (eOperationType)Enum.Parse(typeof(eOperationType), arr[2]);
            _appendTarget = (eAppendTarget)Enum.Parse(typeof(eAppendTarget), arr[3]);
            _appendAttriType = (eAppendAttriType)Enum.Parse(typeof(eAppendAttriType), arr[4]);
            _appendAttriParam = float.Parse(arr[5]);
            _appendAttriMax = int.Parse(arr[6]);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            string skillID = (string)dataEvent.Args[0];
            if (!skillID.Contains(_skillId))
            {
                return;
            }
            _currentSkillCount++;
            // With a count of 3 the third, sixth and ninth match fire; 0 or 1 fires on every
            // match.
            if (_currentSkillCount < _skillCount)
            {
                return;
            }
            _currentSkillCount = 0;
            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];
            SkillCfgWraper skillCfgWraper = (SkillCfgWraper)dataEvent.Args[3];

            ListenerUtil.ListenerTrigger(attacker, target, _cfg, delegate (Character arg1, Character arg2)
            {
                // The amount is computed from the event's attacker and target, while the
                // callback's arg1 and arg2 only receive the effect.
                int appendValue = GetAppendAttriValue(attacker, target);
                if (appendValue > _appendAttriMax)
                {
                    appendValue = _appendAttriMax;
                }

                switch (_operationType)
                {
                    case eOperationType.REDUCE_HP:
                        DamageUtil.OnReduceHp(arg1, arg2, appendValue, UnitUIControl.AppendDamage);
                        break;
                    case eOperationType.RECOVER_HP:
                        DamageUtil.OnRecoverHp(arg2, appendValue, null);
                        break;
                    case eOperationType.REDUCE_SP:
                        EnergyUtil.OnReduceSp(arg2, appendValue, null);
                        break;
                    case eOperationType.RECOVER_SP:
                        EnergyUtil.OnRecoverSp(arg2, appendValue, false);
                        break;
                    default:
                        break;
                }
            }, true);
        }


        /// <summary>
        /// 获取附加属性值
        /// </summary>
        private int GetAppendAttriValue(Character attacker, Character target)
        {
            // ME reads the attacker's state; anything else reads the target's.
            Character appendTarget = _appendTarget == eAppendTarget.ME ? attacker : target;
            float appendValue = 0;
            switch (_appendAttriType)
            {
                case eAppendAttriType.REDUCE_HP_PERCENT:
                    {
                        // Missing health times the multiplier: life 1000, curLife 600 and
                        // multiplier 0.5 give 200.
                        appendValue = (appendTarget.fightForceControl.Data.life - appendTarget.fightForceControl.Data.curLife) * _appendAttriParam;
                    }
                    break;
                case eAppendAttriType.REDUCE_ENERGY_PERCENT:
                    {
                        appendValue = (appendTarget.fightForceControl.Data.energy - appendTarget.fightForceControl.Data.curEnergy) * _appendAttriParam;
                    }
                    break;
                case eAppendAttriType.REMAIN_HP_PERCENT:
                    {
                        appendValue = appendTarget.fightForceControl.Data.curLife * _appendAttriParam;
                    }
                    break;
                case eAppendAttriType.REMAIN_ENERGY_PERCENT:
                    {
                        appendValue = appendTarget.fightForceControl.Data.curEnergy * _appendAttriParam;
                    }
                    break;
            }
            // The cast truncates toward zero before the cap is checked.
            return (int)appendValue;
        }
    }
}
