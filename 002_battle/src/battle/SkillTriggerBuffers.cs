/*
 * Listener that counts casts of a configured skill. Each time the count reaches the threshold, it
 * applies its buff list to the selected targets and marks itself triggered. Any other configured
 * trigger type is the stop path: if triggered, it clears the flag and removes every instance of
 * those buffs from the selected targets.
 */
using System; 
using System.Collections.Generic; 
using UnityEngine; 
namespace battle
{ 
    // TriggerType:0
    // 技能计数达到时触发/退出此技能时终止的buff列表
    public class SkillTriggerBuffers : BaseListener
    {
        private int _skillCount;
        private string _skillId;
        private List<int> _buffers;

        private int _currentSkillCount;
        private bool _isTrigger;

        public SkillTriggerBuffers()
        {

        }

        /// <summary>
        /// Example: "3|1001|501|502" gives count 3, skill filter "1001" and buffs [501, 502]. Fewer
        /// than two fields or a non-numeric value throws, and InitWithCfg then marks the listener
        /// invalid.
        /// </summary>
        protected override void InitData()
        {
            // 技能计数|技能名称|buff列表(以buff列表最后一个元素为基准): buff1|buff2
            string[] param = _cfg.arguments.Split(new char[] { '|'});
            _skillCount = int.Parse(param[0]);
            _skillId = param[1];
            _buffers = new List<int>();
            for(int i=2;i<param.Length;i++)
            {
                _buffers.Add(int.Parse(param[i]));
            }

            ListenerChecker.CheckBufferCount<int>(_cfg, _buffers);
            
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            // Args[0] is the cast skill id, matched by substring, so "1001" also accepts "10012".
            string skillId = (string)dataEvent.Args[0];
            if (!skillId.Contains(_skillId))
            {
                return;
            }
            
            // The first configured trigger type is the counting event, so the order of names in
            // triggerType matters.
            if (dataEvent.Type== _triggerDataTypeList[0])//技能计数控制
            {
                // With a count of 3, casts 1 and 2 return early, and the third resets the counter
                // and applies the buffs. A count of 0 or 1 fires on every cast.
                _currentSkillCount++;
                if (_currentSkillCount<_skillCount)
                {
                    return;
                }
                _currentSkillCount = 0;
                ListenerUtil.ListenerTriggerBuffs(dataEvent, _cfg, _buffers, _inputData.Level);

                _isTrigger = true;
            }
            else //终止时 删除所有buff
            {
                if (!_isTrigger)
                {
                    return;
                }

                // Cleared before removal, so repeated stop events do nothing until the next
                // trigger.
                _isTrigger = false;

                Character attacker = (Character)dataEvent.Args[1];
                Character target = (Character)dataEvent.Args[2];
                SkillCfgWraper wraper = (SkillCfgWraper)dataEvent.Args[3];
                ListenerUtil.ListenerTrigger(attacker, target, _cfg, (arg1, arg2) =>
                {
                    removeAllBuffer(arg2, wraper);
                });
            }       
            
        }

        /// <summary>
        /// Looks up each buff config at the listener's level and removes all current instances of
        /// that id on the character.
        /// </summary>
        private void removeAllBuffer(Character triggerTarget,SkillCfgWraper wraper)
        {
            for (int i = 0; i < _buffers.Count; i++)
            {
                BufferCfg buffCfg = BuffCfgMgr.instance.GetBuffCfgById(_buffers[i],_inputData.Level);
                BufferOutput output = triggerTarget.m_BuffMgr.GetBufferWithId(buffCfg.Id);

                int count = output.buffers.Count;
                if(count<=0)
                {
                    continue;
                }

                for (int j = 0; j < count; j++)
                {
                    // Uses instance j while j is within the list, otherwise instance 0; the number
                    // of removals is fixed before the loop.
                    Buffer buff = output.buffers[0];
                    if (output.buffers.Count> j)
                    {
                        buff = output.buffers[j];
                    }

                    triggerTarget.m_BuffMgr.RemoveBuffer(buff, buffCfg);
                }
            }
        }
    }

   
}
