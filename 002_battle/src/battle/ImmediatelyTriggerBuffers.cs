/*
 * Applies a fixed set of buffs once, during InitData, through ListenerUtil.ListenerTrigger with
 * the owner as source and null as target; the arguments are only pipe-separated buff ids.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class ImmediatelyTriggerBuffers : BaseListener
    {
        private List<int> _buffers;
        protected override void InitData()
        {
            string[] arr = _cfg.arguments.Split('|');
            _buffers = new List<int>();
            for (int i = 0; i < arr.Length; i++)
            {
                _buffers.Add(int.Parse(arr[i]));
            }
            ListenerChecker.CheckBufferCount(_cfg, _buffers);

            ListenerUtil.ListenerTrigger(_inputData.Owner, null, _cfg, delegate (Character arg1, Character arg2)
            {
                BuffUtil.AddBuffsToTarget(arg1, arg2, _buffers.ToArray(), _inputData.Level, null);

            }, true);
        }
    }
}
