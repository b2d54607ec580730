/*
 * Counts hits from a configured skill and, on every Nth one, adds a list of buffers through
 * ListenerUtil.ListenerTrigger if the hit target has a status of a given type whose Param equals a
 * given string. InitData parses the pipe-separated arguments once. HandleData first calls
 * isMeetSkillCount, which owns the running counter, and checks the status inside the trigger
 * callback. Subclasses reuse the parsed fields and both checks.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 攻击指定技能id的技能使,指定状态的目标触发指定buffer
    /// 参数plus1:攻击指定技能id多少次出发
    /// 参数plus2:指定技能id
    /// 参数plus3:状态类型
    /// 参数plus4:状态类型参数
    /// 参数plus5-xx:buffer列表
    /// </summary>
    public class AttackCertainStatusTriggerBuffers : BaseListener
    {
        /// <summary>
        /// Set by InitData from field 0; a value of 1 or less makes every matching skill event pass
        /// the count check.
        /// </summary>
        protected int _skillCount;
        protected string _skillId;
        protected RoleStatusEnum _statusType;
        protected string _statusParam;
        protected List<int> _buffers;

        /// <summary>
        /// Running count of matching skill events since the last trigger; it persists across
        /// HandleData calls on this listener and returns to 0 each time the threshold is reached.
        /// </summary>
        private int _currentSkillCount;

        /// <summary>
        /// 获取到参数,初始化
        /// </summary>
        protected override void InitData()
        {
            // Fields 0 to 3 are fixed and every field from index 4 on is a buffer id; int.Parse
            // and Enum.Parse throw on a malformed field, and fewer than four fields throws
            // IndexOutOfRangeException.
            string[] plus = _cfg.arguments.Split('|');
            _skillCount = int.Parse(plus[0]);
            _skillId = plus[1];
            _statusType = (RoleStatusEnum)Enum.Parse(typeof(RoleStatusEnum), plus[2]);
            _statusParam = plus[3];

            _buffers = new List<int>();
            for (int i = 4; i < plus.Length; i++)
            {
                _buffers.Add(int.Parse(plus[i]));
            }

            ListenerChecker.CheckBufferCount(_cfg, _buffers);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            // The counter advances before any status check, so a hit on a target without the
            // status still uses up the Nth count.
            if (!isMeetSkillCount(dataEvent))
            {
                return;
            }

            // Args layout read here: 0 the skill id string, 1 the attacker, 2 the target, 3 the
            // skill wrapper; any other layout fails these casts.
            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];
            SkillCfgWraper skill = (SkillCfgWraper)dataEvent.Args[3];

            ListenerUtil.ListenerTrigger(attacker, target, _cfg,
                (arg1, arg2) =>
                {
                    if (!isMeetStatus(target))
                    {
                        return;
                    }

                    // Buffers are added at the listener's own level, with the triggering skill
                    // passed along.
                    BuffUtil.AddBuffsToTarget(arg1, arg2, _buffers.ToArray(), _inputData.Level, skill);
                });
        }

        /// <summary>
        /// 技能id读数
        /// </summary>
        /// <returns></returns>
        protected bool isMeetSkillCount(TriggerDataEvent dataEvent)
        {
            string curSkillId = (string)dataEvent.Args[0];
            // This is a substring match: with _skillId "101", an id such as "1012_3" also counts.
            if (!curSkillId.Contains(_skillId))
            {
                return false;
            }

            // Example with _skillCount 3: the counter goes to 1 and 2, both returning false, then
            // to 3, which resets it to 0 and returns true.
            _currentSkillCount++;
            if (_currentSkillCount < _skillCount)
            { 
                return false; 
            }

            _currentSkillCount = 0;
            return true;
        }

        /// <summary>
        /// 检查目标状态
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        protected bool isMeetStatus(Character target)
        {
            //是否有对应类型的状态
            if (!target.statusControl.IsContainStatus(_statusType))
            {
                    return false;
            }

            //对应的状态列表
            List<RoleStatus> statusList = target.statusControl.GetStatusList(_statusType);
            for (int i = 0; i < statusList.Count; i++)
            {
                // Param is cast to string; a null Param matches only a null _statusParam, and ==
                // compares the text, not the reference.
                string itemParam = (string)statusList[i].Param;
                if (itemParam == _statusParam)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
