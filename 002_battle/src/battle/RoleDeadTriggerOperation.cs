/*
 * Reacts to a character's death by applying buffs or by resetting matching buffs on that
 * character, depending on configuration. InitData reads a camp filter, a model id only for ONE,
 * the operation and the buff ids. HandleData drops deaths that fail the filter: ME and ENEMY are
 * fixed to the PLAYER_01 and PLAYER_02 camps rather than the owner's camp, and ANY passes
 * everything. Both operations go through ListenerUtil.ListenerTrigger with the owner as source and
 * the dead character as target.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class RoleDeadTriggerOperation : BaseListener
    {
        internal enum eCampType
        {
            ANY,//任意阵营
            ME,
            ENEMY,
            ONE,
        }

        internal enum eOperationType
        {
            RESET_BUFFERS_TIME,//重置所有相同Buffer的时间
            NEW_BUFFERS,
        }
        private eCampType _camp;
        private int _modelId;
        private eOperationType _type;
        private List<int> _buffers;
        protected override void InitData()
        {
            string[] arr = _cfg.arguments.Split('|');
            int index = 0;
            _camp = (eCampType)System.Enum.Parse(typeof(eCampType), arr[index++]);
            // Only ONE carries the extra model id, so for it the operation sits one field later.
            if (_camp == eCampType.ONE)
            {
                _modelId = int.Parse(arr[index++]);
            }
            _type = (eOperationType)System.Enum.Parse(typeof(eOperationType), arr[index++]);
            _buffers = new List<int>();
            for (; index < arr.Length; index++)
            {
                _buffers.Add(int.Parse(arr[index]));
            }
            ListenerChecker.CheckBufferCount(_cfg, _buffers);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            //死亡的目标
            Character deadTarget = (Character)dataEvent.Args[0];
            if (_camp == eCampType.ME)
            {
                if (deadTarget.m_playerCamp != BattleCommon.ePlayerCamp.PLAYER_01)
                {
                    return;
                }
            }
            else if (_camp == eCampType.ENEMY)
            {
                if (deadTarget.m_playerCamp != BattleCommon.ePlayerCamp.PLAYER_02)
                {
                    return;
                }
            }
            else if (_camp == eCampType.ONE)
            {
                if (deadTarget.ModelId != _modelId)
                {
                    return;
                }
            }
            switch (_type)
            {
                case eOperationType.RESET_BUFFERS_TIME:

                    resetBuffersTime(deadTarget);
                    break;
                case eOperationType.NEW_BUFFERS:
                    addBuffers(deadTarget);
                    break;
                default:
                    break;
            }
        }


        private void resetBuffersTime(Character target)
        {
            ListenerUtil.ListenerTrigger(_inputData.Owner, target, _cfg, delegate (Character arg1, Character arg2)
            {

                for (int i = 0; i < _buffers.Count; i++)
                {
                    // Each id is resolved at the owner's level; ids without a config are skipped.
                    BufferCfg bufferCfg = BuffCfgMgr.instance.GetBuffCfgById(_buffers[i], _inputData.Level);
                    if (bufferCfg == null)
                    {
                        continue;
                    }

                    // Looks buffs up by the resolved config's Id on the callback's second
                    // character.
                    BufferOutput bufferOutput = arg2.m_BuffMgr.GetBufferWithId(bufferCfg.Id);
                    if (bufferOutput.buffers.Count <= 0)
                    {
                        continue;
                    }

                    // Every held instance with that id is reset, not just the first.
                    for (int j = 0; j < bufferOutput.buffers.Count; j++)
                    {
                        Buffer buffer = bufferOutput.buffers[j];
                        arg2.m_BuffMgr.ResetBuffer(buffer);
                    }
                }
            }, true);
        }

        private void addBuffers(Character target)
        {
            ListenerUtil.ListenerTrigger(_inputData.Owner, target, _cfg, delegate (Character arg1, Character arg2)
            {
                BuffUtil.AddBuffsToTarget(arg1, arg2, _buffers.ToArray(), _inputData.Level, null);
            }, true);
        }
    }
}
