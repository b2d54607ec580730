/*
 * Shared parsing and triggering helpers for listeners. StringParseToEnumList turns '|'-separated
 * eTriggerDataType names into enum values. ListenerTrigger asks ListenerTargetSelector for targets
 * using the config's target type, selection type and parsed selection params, then runs a callback
 * for each found character. ListenerTriggerBuffs uses that path to apply buffs with the attacker,
 * target and skill wrapper taken from event args 1 to 3. AdjustBufferCount adds or removes stacks
 * until each listed buff reaches a given count on one character.
 */
using battle;
using CONFIG_battle;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class ListenerUtil
    {
        public ListenerUtil()
        {

        }

        public static List<eTriggerDataType> StringParseToEnumList(string value)
        {
            List<eTriggerDataType> list = new List<eTriggerDataType>();
            // Empty segments, such as those from "A||B" or a trailing '|', are skipped.
            string[] split = value.Split(new char[] { '|' });

            for (int i = 0; i < split.Length; i++)
            {
                if(string.IsNullOrEmpty(split[i]))
                {
                    continue;
                }

                // A segment that is neither a member name nor a number makes Enum.Parse throw.
                object type = System.Enum.Parse(typeof(eTriggerDataType), split[i]);
                if (type!=null)
                {
                    list.Add((eTriggerDataType)type);
                }
                else
                {
                    Debug.LogError(string.Format("[解析ListenerCfg中的触发类型错误，错误值：{0}]",value));
                }
                
            }

            return list;
        }

        private static List<Character> GetBufferTargets(Character attacker, Character target,ListenerCfg cfg)
        {
            eTargetType targetType = (eTargetType)cfg.targetType;
            eListenerTargetType selectType = (eListenerTargetType)cfg.selectTargetType;

            List<object> builderParams = GetBufferTargetParams(selectType,cfg);

            return ListenerTargetSelector.Instance.FindBufferTargetList(
                attacker, target, 
                targetType, 
                selectType,
                builderParams.ToArray());
        }

        /// <summary>
        /// Range selection types get float params; every other type gets int params, and a
        /// non-numeric segment throws.
        /// </summary>
        private static List<object> GetBufferTargetParams(eListenerTargetType type, ListenerCfg cfg)
        {
            string[] split = cfg.selectTargetParam.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            List<object> args = new List<object>();

            for (int i = 0; i < split.Length; i++)
            {
                switch (type)
                {
                    case eListenerTargetType.SELF_CENTER_RANGE:
                    case eListenerTargetType.TARGET_CENTER_RANGE:
                        // Each non-empty '|' segment of selectTargetParam must parse; empty
                        // segments are dropped by the split.
                        args.Add(float.Parse(split[i]));
                        break;
                    default:
                        args.Add(int.Parse(split[i]));
                        break;
                }
                
            }
           
            return args;
        }

        /// <summary>
        /// The callback receives the original attacker and each selected character, not the event's
        /// own target.
        /// </summary>
        public static void ListenerTrigger(Character attacker, Character target, ListenerCfg cfg, Action<Character, Character> execAction,bool isNeedCheckTarget= true)
        {
            List<Character> findList = GetBufferTargets(attacker, target, cfg);

            if (isNeedCheckTarget && findList.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < findList.Count; i++)
            {
                execAction(attacker, findList[i]);
            }
        }

        /// <summary>
        /// Expects the event's Args to hold the attacker at 1, the target at 2 and a SkillCfgWraper
        /// at 3. Args[0] is not read here.
        /// </summary>
        public static void ListenerTriggerBuffs(TriggerDataEvent dataEvent,ListenerCfg cfg, List<int> buffers, int level)
        {

            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];
            SkillCfgWraper wraper = (SkillCfgWraper)dataEvent.Args[3];

            ListenerTrigger(attacker, target, cfg, (arg1, arg2) =>
            {
                BuffUtil.AddBuffsToTarget(arg1, arg2, buffers.ToArray(), level, wraper);
            });
        }

        /// <summary>
        /// Example with count 3 and 1 current stack: two AddBuffToTarget calls. With count 1 and 3
        /// stacks: two RemoveBuffer calls. Buffs added here go through the overload without a skill
        /// wrapper.
        /// </summary>
        public static void AdjustBufferCount(int count,Character attacker, Character triggerTarget,SkillCfgWraper wraper, List<int> buffers, int level)
        {
            for (int i = 0; i < buffers.Count; i++)
            {
                BufferCfg buffCfg = BuffCfgMgr.instance.GetBuffCfgById(buffers[i], level);
                BufferOutput output;

                int curCount = triggerTarget.m_BuffMgr.GetBufferOverlappingCount(out output,buffCfg);
                if (count == curCount)
                {
                    continue;
                }

                if (count > curCount)
                {
                    for (int j = 0; j < count- curCount; j++)
                    {
                        BuffUtil.AddBuffToTarget(attacker, triggerTarget, buffers[i], level);
                    }
                }
                else if (count < curCount)
                {
                    // The number of removals is fixed before the loop starts, whatever happens to
                    // output.buffers during it.
                    for (int j = 0; j < curCount - count; j++)
                    {

                        // Uses instance j while j is within the list, otherwise instance 0.
                        // Example with 3 instances and 2 removals: instances 0 and 1.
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
}
