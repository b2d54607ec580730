/*
 * Static helpers shared by the effect classes: a whitespace-aware empty check, parsing of combo
 * interval lists, a contact distance between two characters, and handing the effect to a
 * PullAround component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class EffectHelper
    {
        public EffectHelper()
        {
        }

        public static bool IsNullOrEmpty(string input)
        {
            // The input is trimmed first, so "  " counts as empty.
            return ((input == null) || string.IsNullOrEmpty(input.Trim()));
        }

        public static List<float> GetIntervalTime(CONFIG_battle.skillEffect skillCfg)
        {
            string[] strArray = skillCfg.EffectFlyCombo.Split(new char[] { ','});
            List<float> list = new List<float>();
            for (int i = 0; i < strArray.Length; i++)
            {
                string str = strArray[i];
                if (!string.IsNullOrEmpty(str))
                {
                    // float.Parse throws on a non-numeric entry; empty entries are skipped, so
                    // "0.1,,0.3" gives [0.1, 0.3].
                    list.Add(float.Parse(str));
                }
            }
            return list;
        }

        public static float GetUnitDistance(Character source, Character target)
        {
            // Half of each volume radius is summed: radii 2 and 1 give 1 + 0.5 = 1.5.
            return ((source.fightForceControl.Data.volumeRadius / 2f) + (target.fightForceControl.Data.volumeRadius / 2f));
        }

        public static void SetExtraScriptAttribute(BaseEffect baseEffect, GameObject effectObject)
        {
            PullAround component = effectObject.GetComponent<PullAround>();
            if (component)
            {
                component.SetTarget(baseEffect);
            }
        }
    }
}
