/*
 * Plain public fields describing one skill: id, name, text, level, type, range and level-up cost.
 */
using UnityEngine;

public class tagSkillData
{
    public int m_nSkillID;
    public string m_SkillName;
    public string m_Describe;
    public int m_nSkillLevel;
    public eSkillType m_eSkillType;
    public eSkillRangeType m_eSkillRangeType;
    public int m_nLevUpCostType;
    public int m_nLevUpCost;
}
