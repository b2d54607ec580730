/*
 * Holds the skill list and returns the entry at an index, or null for any out-of-range index.
 */
using UnityEngine;

public class SkillManager : MySingleton<SkillManager>
{
    public SkillData[] Skills;

    public SkillData GetSkillData(int skillIndex) {
        if (skillIndex < 0 || skillIndex >= Skills.Length)
        {
            return null;
        }
        return Skills[skillIndex];
    }
}
