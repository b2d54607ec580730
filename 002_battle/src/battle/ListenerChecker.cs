/*
 * Static checks used while listeners parse their config. One logs an error when a parsed buff list
 * is empty. The other tests whether a skill id matches a configured filter list.
 */
using CONFIG_battle;
using System.Collections.Generic;
using UnityEngine;
namespace battle
{
    public class ListenerChecker 
    {
        public ListenerChecker()
        {

        }

        /// <summary>
        /// Only logs; it does not throw, so the listener stays valid with an empty buff list.
        /// </summary>
        public static void CheckBufferCount<T>(ListenerCfg cfg, List<T> buffers)
        {
            if (buffers.Count<=0)
            {
                Debug.LogError(string.Format("[帧听器解析数据错误，BUFF列表或者操作参数为空，请检查配置！侦听器ID：{0}]", cfg.id));
            }
        }

        /// <summary>
        /// An empty filter matches every skill. Otherwise the match is by substring, so the filter
        /// "1001" matches "10012" because "10012".Contains("1001") is true.
        /// </summary>
        public static bool CheckSkillCondition(List<string> skillIdList,string targetSkillId)
        {
            if (skillIdList.Count>0)
            {
                bool find = false;

                for (int i = 0; i < skillIdList.Count; i++)
                {
                    if (targetSkillId.Contains(skillIdList[i]))
                    {
                        find = true;
                        break;
                    }
                }
                return find ;
            }
            return true;
        }
    }
}
