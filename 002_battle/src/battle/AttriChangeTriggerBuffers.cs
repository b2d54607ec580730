/*
 * Reacts to health-change events by applying configured buffs to the character whose health
 * changed, in one of three modes chosen by the configuration string. InitData splits the arguments
 * into a mode, a count of percentage thresholds, the thresholds themselves and the remaining buff
 * ids. HandleData ignores every event type except HP_CHANGE and passes the changed character to
 * ListenerUtil.ListenerTrigger, whose callback picks the mode handler. The one-time and stacking
 * modes share _recordData, the thresholds already fired, so one instance keeps that memory across
 * events.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class AttriChangeTriggerBuffers : BaseListener
    {
        private enum eTriggerType
        {
            RISE_AND_FALL,  //升高降低
            ONE_TIME,       //一次
            EVERYTIME,      //叠加
        }
        private eTriggerType _triggerType;
        /// <summary>
        /// Percentage thresholds: RISE_AND_FALL reads only the first one, as a step size, while the
        /// other two modes treat each entry as a health level to fall to.
        /// </summary>
        private List<int> _triggerParams = new List<int>();
        private List<int> _buffers = new List<int>();
        /// <summary>
        /// Thresholds already crossed; ONE_TIME never clears this list, while EVERYTIME removes an
        /// entry once health rises above it again.
        /// </summary>
        private List<int> _recordData = new List<int>();
        protected override void InitData()
        {
            // Layout is mode|count|thresholds|buff ids, so "ONE_TIME|2|50|20|1001|1002" gives
            // thresholds 50 and 20 and buffs 1001 and 1002.
            string[] arr = _cfg.arguments.Split('|');
            _triggerType = (eTriggerType)System.Enum.Parse(typeof(eTriggerType), arr[0]);
            int paramCount = int.Parse(arr[1]);
            // i is shared by both loops, so buff parsing starts right after the last threshold.
            int i = 2;
            for (; i < paramCount + 2; i++)
            {
                _triggerParams.Add(int.Parse(arr[i]));
            }
            for (; i < arr.Length; i++)
            {
                _buffers.Add(int.Parse(arr[i]));
            }
            ListenerChecker.CheckBufferCount(_cfg, _buffers);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            if (dataEvent.Type != eTriggerDataType.HP_CHANGE)
            {
                return;
            }

            handleHpData(dataEvent);
        }

        private void handleHpData(TriggerDataEvent dataEvent)
        {
            // Args[0] is the character whose health changed; the event is skipped when the check
            // on it fails, for example when it is null.
            Character triggerTarget = (Character)dataEvent.Args[0];
            if (!triggerTarget)
            {
                return;
            }
            // The changed character goes in as the first argument and null as the second; the
            // callback hands its two characters on to the mode handler in that order.
            ListenerUtil.ListenerTrigger(triggerTarget, null, _cfg, delegate (Character arg1, Character arg2)
            {
                switch (_triggerType)
                {
                    case eTriggerType.RISE_AND_FALL:

                        handleRiseAndFallEvent(arg1, arg2);
                        break;
                    case eTriggerType.ONE_TIME:

                        handleOneTimeEvent(arg1, arg2);
                        break;
                    case eTriggerType.EVERYTIME:

                        handleEveryTimeEvent(arg1, arg2);
                        break;
                    default:
                        break;
                }
            }, true);
        }

        /// <summary>
        /// 升高降低类触发的BUFF
        /// </summary>
        private void handleRiseAndFallEvent(Character attacker, Character triggerTarget)
        {
            // Health lost in whole percent: an HpPercent of 0.5 gives 50.
            int currentValue = (int)((1 - triggerTarget.fightForceControl.Data.HpPercent) * 100);
            // Integer division counts whole steps lost: with a step of 20, 50 percent lost gives
            // 2.
            int modifyCount = currentValue / _triggerParams[0];
            // AdjustBufferCount receives the step count, not the raw percentage.
            ListenerUtil.AdjustBufferCount(modifyCount, attacker, triggerTarget, null, _buffers, _inputData.Level);
        }

        /// <summary>
        /// 仅触发一次的BUFF
        /// </summary>
        private void handleOneTimeEvent(Character attacker, Character triggerTarget)
        {
            // Once every threshold is recorded nothing can fire again, so the scan is skipped;
            // this mode never clears the record.
            if (_recordData.Count >= _triggerParams.Count)
            {
                return;
            }
            // Remaining health in whole percent, compared directly with the thresholds.
            int currentValue = (int)(triggerTarget.fightForceControl.Data.HpPercent * 100);
            for (int i = 0; i < _triggerParams.Count; i++)
            {
                if (_recordData.Contains(_triggerParams[i]))
                {
                    continue;
                }
                // One large drop can cross several thresholds in a single call, and each one
                // crossed applies the full buff list: at 15 percent with thresholds 50 and 20,
                // both fire.
                if (currentValue <= _triggerParams[i])
                {
                    _recordData.Add(_triggerParams[i]);
                    BuffUtil.AddBuffsToTarget(attacker, triggerTarget, _buffers.ToArray(), _inputData.Level, null);
                }
            }
        }

        /// <summary>
        /// 叠加类型的BUFF
        /// </summary>
        private void handleEveryTimeEvent(Character attacker, Character triggerTarget)
        {
            int currentValue = (int)(triggerTarget.fightForceControl.Data.HpPercent * 100);
            // Thresholds the health has climbed back above are forgotten, so they can fire again on
            // the next drop. The loop runs backwards so removals do not skip entries.
            for (int i = _recordData.Count - 1; i >= 0; i--)
            {
                if (currentValue > _recordData[i])
                {
                    _recordData.Remove(_recordData[i]);
                }
            }
            for (int i = 0; i < _triggerParams.Count; i++)
            {
                if (_recordData.Contains(_triggerParams[i]))
                {
                    continue;
                }

                // Same crossing rule as the one-time mode, but because recovered thresholds were
                // dropped above, a threshold can fire again after each new fall below it.
                if (currentValue <= _triggerParams[i])
                {
                    _recordData.Add(_triggerParams[i]);
                    BuffUtil.AddBuffsToTarget(attacker, triggerTarget, _buffers.ToArray(), _inputData.Level, null);
                }
            }
        }
 
    }
}
