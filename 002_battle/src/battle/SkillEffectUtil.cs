/*
 * Picks the character that owns an effect from a marker in its name and strips the marker from the
 * caller's string.
 */
using UnityEngine;

namespace battle
{
    public class SkillEffectUtil
    {
        public SkillEffectUtil() { 
        }

        /// <summary>
        /// 特效的拥有者是谁
        /// </summary>
        /// <param name="effectName"></param>
        /// <returns></returns>
        public static Character GetEffectOwer(Character attack, Character target, ref string effectName, Character defaultOwer)
        {
            // Markers match anywhere and Replace strips every copy: "A:Fx" becomes "Fx" owned by
            // the attacker, and the attacker marker wins if both appear.
            if (effectName.Contains("A:"))
            {
                effectName = effectName.Replace("A:", string.Empty);
                return attack;
            }

            if (effectName.Contains("T:"))
            {
                effectName = effectName.Replace("T:", string.Empty);
                return target;
            }
            return defaultOwer;

        }
    
    }

}
