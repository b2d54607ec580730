/*
 * Bundles one hero's base info, attributes, skills, equipment and inlays, set once at construction
 * and exposed read-only. GameData.getHeroItem builds one only when both base info and attribute
 * data exist for a uuid.
 */
using System.Collections.Generic;

public class HeroItem
{
    RoleBaseInfo roleBaseInfo = null;
    RoleAttrData roleAttrData = null;
    List<SkillItem> skillList = null;
    List<EquipItem> equipList = null;
    List<InlayItem> inlayList = null;

    /// <summary>
    /// Keeps the lists by reference as passed in, without copying them.
    /// </summary>
    public HeroItem(RoleBaseInfo roleBaseInfoP,
                    RoleAttrData roleAttrDataP,
                    List<SkillItem> skillListP,
                    List<EquipItem> equipListP,
                    List<InlayItem> inlayListP)
    {
        roleBaseInfo = roleBaseInfoP;
        roleAttrData = roleAttrDataP;
        skillList = skillListP;
        equipList = equipListP;
        inlayList = inlayListP;

    }
    public RoleBaseInfo RoleBaseInfo { get { return roleBaseInfo; } }
    public RoleAttrData RoleAttrData { get { return roleAttrData; } }
    public List<SkillItem> SkillList { get { return skillList; } }
    public List<EquipItem> EquipList { get { return equipList; } }
    public List<InlayItem> InlayList { get { return inlayList; } }

}
