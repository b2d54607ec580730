/*
 * Serializable per-skill settings with editor defaults, the element type of SkillManager's Skills
 * array.
 */
using UnityEngine;

[System.Serializable]
public class SkillData
{
    public string SkillName = "Skill Name";
    public string Descrtiption = "Description";
    public Texture2D SkillIcon;
    public int ManaCost;
    public GameObject SkillObject;
    public int m_AttackDistance = 2;
    public GameObject m_SelfEffect;
}
