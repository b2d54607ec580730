/*
 * Holds a character's monster AI entries grouped by check-condition type and picks which passed
 * entry fires. SetCheckList builds the grouping. EventTriggerAgent then advances every entry's
 * timer through addCdCount, marks entries passed, and asks GetActiveCfg for a pick weighted by
 * percentage and ordered by priority.
 */
using System.Collections.Generic;
using System;
using CONFIG_battle;

namespace battle
{
    public class ConditionChecker
    {
        /// <summary>
        /// After SetCheckList there is one list per enum value, possibly empty; the wrappers are
        /// shared, so passed flags set by callers are seen by GetActiveCfg.
        /// </summary>
        private Dictionary<BattleEnums.eAICheckConditionType, List<AICfgWraper>> checkMap = new Dictionary<BattleEnums.eAICheckConditionType, List<AICfgWraper>>();
        private Random random = new Random();

        public ConditionChecker()
        {
        }

        /// <summary>
        /// Adds a key for every enum value, so a second call on the same instance throws, because
        /// Dictionary.Add rejects existing keys.
        /// </summary>
        public void SetCheckList(List<monsterAI> checkListP)
        {
            var conditionTypes = Enum.GetValues(typeof(BattleEnums.eAICheckConditionType));
            for (int i = 0; i < conditionTypes.Length; i++) {
                BattleEnums.eAICheckConditionType type = (BattleEnums.eAICheckConditionType)(int)conditionTypes.GetValue(i);
                // Rows whose checkConditionType matches no enum value end up in no list.
                List<AICfgWraper> list = getByTypeFromInputList(checkListP, type);
              checkMap.Add(type, list);
            }
        }

        private List<AICfgWraper> getByTypeFromInputList(List<monsterAI> checkListP, BattleEnums.eAICheckConditionType checkType)
        {
            List<AICfgWraper> list = new List<AICfgWraper>();
            for (int i = 0; i < checkListP.Count; i++)
            {
                monsterAI mo = checkListP[i];
                if (mo.checkConditionType == (int)checkType)
                {
                    list.Add(new AICfgWraper(mo));
                }
            }
            return list;
        }

        public List<AICfgWraper> getByType(BattleEnums.eAICheckConditionType checkType)
        {
            List<AICfgWraper> list = null;
            // Before SetCheckList, a type gets a fresh empty list that is not stored.
            if (checkMap.ContainsKey(checkType))
            {
                list = checkMap[checkType];
            }
            else
            {
                list = new List<AICfgWraper>();
            }
            return list;
        }

        public void addCdCount(float delta)
        {
            foreach (KeyValuePair<BattleEnums.eAICheckConditionType, List<AICfgWraper>> j in checkMap)
            {
                List<AICfgWraper> list = j.Value;
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        list[i].addCdCount(delta);
                    }
                }
            }
        }

        public AICfgWraper GetActiveCfg() {
            List<AICfgWraper> list = new List<AICfgWraper>();
            foreach (KeyValuePair<BattleEnums.eAICheckConditionType, List<AICfgWraper>> j in checkMap)
            {
                List<AICfgWraper> passedList = j.Value;
                if (passedList.Count > 0)
                {
                    for (int i = 0; i < passedList.Count; i++)
                    {
                        if (passedList[i].passed) {
                            list.Add(passedList[i]);
                        }
                    }
                }
            }
            AICfgWraper activeAIWrap = null;
            // Lowest priority value comes first; List.Sort is unstable, so ties have no fixed
            // order. One roll serves every candidate: with priorities 1 (percentage 30) and 2
            // (percentage 80), a roll of 50 returns the second entry and a roll of 90 returns
            // null.
            list.Sort((AICfgWraper source, AICfgWraper target) => { return source.cfg.priority - target.cfg.priority; });
            int randomNum = random.Next(100);
            for (int k = 0; k < list.Count; k++)
            {
                if (randomNum < list[k].cfg.percentage)
                {
                    activeAIWrap = list[k];
                    break;
                }
            }
            return activeAIWrap;
        }
    }
}
