/*
 * Counts the events that reach this listener and, on every Nth one, either adds configured buffers
 * or sends back a percentage of the damage. In both cases the event's target and attacker are
 * passed to ListenerTrigger in the reverse order from the attack listeners. InitData parses a
 * count, an operation type and a list of integer parameters. HandleData checks the count and
 * dispatches to createBuffers or handlePercentTurnTheBlade, without filtering by skill id.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace battle
{
    public class AttackedTriggerOperation : BaseListener
    {
        /// <summary>
        /// Parsed from field 1 by name or number; a numeric value outside these two names makes
        /// HandleData reset the counter and do nothing else.
        /// </summary>
        enum eOperationType { 
            NEW_BUFFERS = 0,
            PERCENT_TURN_THE_BLADE = 1,
        }

        private int _attackedCount;
        private eOperationType _operationType;
        private List<int> _operationParams;
        private int _currentAttackedCount;

        protected override void InitData()
        {
            string[] dataArr = _cfg.arguments.Split('|');
            _attackedCount = int.Parse(dataArr[0]);
            //解析操作类型
            _operationType = (eOperationType)Enum.Parse(typeof(eOperationType), dataArr[1]);

            _operationParams = new List<int>();
            // Every field from index 2 on is an integer: buffer ids for NEW_BUFFERS, and a
            // percentage in the first slot for PERCENT_TURN_THE_BLADE.
            for (int i = 2; i < dataArr.Length; i++)
            {
                _operationParams.Add(int.Parse(dataArr[i]));
            }

            if (_operationType == eOperationType.NEW_BUFFERS) {
                ListenerChecker.CheckBufferCount(_cfg, _operationParams);
            }
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            // Example with _attackedCount 2: the first event returns here, and the second resets
            // the counter to 0 and acts.
            _currentAttackedCount++;
            if (_currentAttackedCount < _attackedCount) {
                return;
            }
            _currentAttackedCount = 0;

            if (_operationType == eOperationType.NEW_BUFFERS)
            {
                createBuffers(dataEvent);
            }
            else if (_operationType == eOperationType.PERCENT_TURN_THE_BLADE) {
                handlePercentTurnTheBlade(dataEvent);
            }
        }

        private void createBuffers(TriggerDataEvent dataEvent) {
            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];

            ListenerUtil.ListenerTrigger(target, attacker, _cfg, (arg1, arg2) =>
            {
                BuffUtil.AddBuffsToTarget(arg1,arg2, _operationParams.ToArray(),_inputData.Level, null);
            });
        }

        /// <summary>
        /// 处理转刃
        /// </summary>
        /// <param name="dataEvent"></param>
        private void handlePercentTurnTheBlade(TriggerDataEvent dataEvent) {
            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];
            // Args[4] must hold a boxed float; unboxing a value boxed as any other numeric type
            // throws InvalidCastException.
            float finalHurt = (float)dataEvent.Args[4];

            // With a parameter of 30 and finalHurt 250, the damage sent back is 75; the int cast
            // below drops any fraction.
            finalHurt *= _operationParams[0] / 100f;

            ListenerUtil.ListenerTrigger(target, attacker, _cfg, (arg1, arg2) =>
            {
                DamageUtil.OnReduceHp(arg1, arg2, (int)finalHurt, UnitUIControl.DamageReflect);
            });
        }

    }
}
