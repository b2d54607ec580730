/*
 * Applies configured buffs each time accumulated tick time reaches a fixed interval. The first
 * argument is the interval, parsed as an integer and stored as a float; the rest are buff ids.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class IntervalTimeTriggerBuffers : BaseListener
    {
        private float _intervalTime;//间隔时间
        private List<int> _buffers;
        private float _currentIntervalTime;//当前时间
        protected override void InitData()
        {
            string[] arr = _cfg.arguments.Split('|');
            _intervalTime = int.Parse(arr[0]);
            _buffers = new List<int>();
            for (int i = 1; i < arr.Length; i++)
            {
                _buffers.Add(int.Parse(arr[i]));
            }
            ListenerChecker.CheckBufferCount(_cfg, _buffers);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            float intervalDeltaTime = (float)dataEvent.Args[0];
            // Interval 3 with ticks of 1 fires on the third tick; resetting to zero discards any
            // time beyond the interval.
            _currentIntervalTime += intervalDeltaTime;
            if (_currentIntervalTime < _intervalTime)
            {
                return;
            }
            _currentIntervalTime = 0;
            // Args[1] is the source character; this trigger call passes false as its last
            // argument, where the other listeners here pass true.
            Character attacker = (Character)dataEvent.Args[1];
            ListenerUtil.ListenerTrigger(attacker, null, _cfg, delegate (Character arg1, Character arg2)
            {
                BuffUtil.AddBuffsToTarget(arg1, arg2, _buffers.ToArray(), _inputData.Level, null);
            }, false);
        }
    }
}
