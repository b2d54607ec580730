using UnityEngine;

public enum GroupSkillType
{
    /// <summary>
    /// Explicit values starting at 1.
    /// </summary>
    ATTACK = 1,
    DEFENSE = 2,
    GENERAL = 3,
}

public enum GroupSkillViewType
{
    /// <summary>
    /// LEARN and DISCUSS are the two skill tabs.
    /// </summary>
    LEARN = 0,
    DISCUSS = 1,
}
