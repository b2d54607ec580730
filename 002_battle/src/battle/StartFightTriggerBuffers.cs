/*
 * Listener that applies buffs on START_FIGHT to characters selected around its owner. Arguments
 * are a lifecycle mode followed by buff ids. In follow mode it remembers each buffed character.
 * When a ROLE_DEAD event names the owner, it disables those buffs on every remembered character
 * that still tests true.
 */
using System; 
using System.Collections.Generic; 
using UnityEngine; 
namespace battle
{ 
    // TriggerType:9=START_FIGHT
    // 出战buff
    public class StartFightTriggerBuffers : BaseListener
    {
        internal enum eLifeCircleType
        {
            UNFOLLOW_OWNER=0,
            FOLLOW_OWNER=1,
        }

        private eLifeCircleType _lifeType;

        private List<int> _buffers;
        /// <summary>
        /// Filled only in FOLLOW_OWNER mode and only with characters chosen on START_FIGHT; nothing
        /// here removes entries.
        /// </summary>
        private List<Character> _followTargets = new List<Character>();

        public StartFightTriggerBuffers()
        {

        }

        protected override void InitData()
        {
            //0：不跟随主角，1：跟随主角
            //侦听类型:9|生命周期类型|buffid1配置ID|buffid2配置ID|....
            string[] param = _cfg.arguments.Split(new char[] { '|' });
            // Enum.Parse accepts "0", "1" or the member names. Another number parses without error
            // but matches neither mode, so START_FIGHT then applies nothing.
            _lifeType =(eLifeCircleType)Enum.Parse(typeof(eLifeCircleType), param[0]);
            _buffers = new List<int>();
            for (int i = 1; i < param.Length; i++)
            {
                _buffers.Add(int.Parse(param[i]));
            }

            ListenerChecker.CheckBufferCount<int>(_cfg, _buffers);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            if(dataEvent.Type==eTriggerDataType.START_FIGHT)
            {
                handleStartFightEvent(dataEvent);
            }
            else if (dataEvent.Type == eTriggerDataType.ROLE_DEAD)
            {
                handleRoleDeadEvent(dataEvent);
            }
            
           
        }

        private void handleStartFightEvent(TriggerDataEvent dataEvent)
        {
            if (_lifeType == eLifeCircleType.UNFOLLOW_OWNER)
            {
                // No event target is passed, so selection works from the owner alone, and buffs
                // are added without a skill wrapper.
                ListenerUtil.ListenerTrigger(_inputData.Owner, null, _cfg, (arg1, arg2) =>
                {
                    BuffUtil.AddBuffsToTarget(arg1, arg2, _buffers.ToArray(), _inputData.Level, null);
                });
            }
            else if(_lifeType== eLifeCircleType.FOLLOW_OWNER)
            {
                ListenerUtil.ListenerTrigger(_inputData.Owner, null, _cfg, (arg1, arg2) =>
                {
                    _followTargets.Add(arg2);
                    BuffUtil.AddBuffsToTarget(arg1, arg2, _buffers.ToArray(), _inputData.Level, null);
                });
            }
        }
       
        private void handleRoleDeadEvent(TriggerDataEvent dataEvent)
        {
            if (_lifeType == eLifeCircleType.UNFOLLOW_OWNER)
            {
                return;
            }

            // Args[0] is the dead character; only the owner's own death ends the follow-mode
            // buffs.
            Character target = (Character)dataEvent.Args[0];
            if (target != _inputData.Owner)
            {
                return;
            }
             
            for (int i=0;i<_followTargets.Count;i++)
            {
                // Entries that test false, such as null ones, are skipped.
                if (!_followTargets[i])
                {
                    continue;
                }

                disableUnitBuffers(_followTargets[i]);
            }
        }

        /// <summary>
        /// Disables each instance of the listed buffs rather than removing it, looking up each
        /// config at the listener's level.
        /// </summary>
        private void disableUnitBuffers(Character unit)
        {
            for (int i = 0; i < _buffers.Count; i++)
            {
                BufferCfg buffCfg = BuffCfgMgr.instance.GetBuffCfgById(_buffers[i], _inputData.Level);
                BufferOutput output = unit.m_BuffMgr.GetBufferWithId(buffCfg.Id);

                if(output.buffers.Count<=0)
                {
                    continue;
                }

                for (int j = output.buffers.Count - 1; j >= 0; j--)
                {
                    // Walks the instances from the last one back, so each is passed once even
                    // if the list shrinks.
                    Buffer buff = output.buffers[j];
                    unit.m_BuffMgr.DisableBuffer(buff);
                }
            }
        }
    }
}
