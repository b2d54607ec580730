/*
 * Snapshot of one role taken at construction. Level, career, star, quality, template and UUID are
 * read from the role, and combat power comes from the attribute holder for that UUID. Equipment,
 * total attributes and skills are fetched from game data by UUID and each is passed through
 * BeanCopyUtil.Clone before it is stored.
 */
using System.Collections.Generic;


public class RoleAdvanceBaseInfo
{
    public eSex sex { get; private set; }
    public eCareerType career { get; private set; }
    public int star { get; private set; }
    public string qualityId { get; private set; }
    public string roleId { get; private set; }
    public string uuid { get; private set; }

    public bool bPlayer { get; private set; }
    public int fighting { get; private set; }
    public List<EquipItem> equips { get; private set; }
    public AttrData attrData { get; private set; }
    public int level { get; private set; }
    public Dictionary<int, SkillItem> skills { get; private set; }

    public RoleAdvanceBaseInfo(tagRoleData role)
    {
        bPlayer = false;
        // Only tagPlayerData sets bPlayer and sex; any other role keeps bPlayer false and the
        // default eSex.
        if (role is tagPlayerData)
        {
            bPlayer = true;
            sex = (eSex)BeanCopyUtil.Clone((role as tagPlayerData).Sex);
        }

        level = role.Level;
        career = (eCareerType)BeanCopyUtil.Clone(role.Career);
        star = role.Star;
        qualityId = role.QualityId;
        roleId = role.TemplateId;
        uuid = role.UUID;
        fighting = NSGameData.GameData.GetAttrDatabyDataHolder(uuid).Fighting;

        equips = new List<EquipItem>();
        // GetEquipList is the UUID lookup, so a role with no equipment entry gives an empty list
        // here.
        List<EquipItem> equipList = NSGameData.GameData.Instance.GetEquipList(uuid).ToList<EquipItem>();
        for (int i = 0; i < equipList.Count; i++)
        {
            EquipItem equipItem = BeanCopyUtil.Clone(equipList[i]) as EquipItem;
            equips.Add(equipItem);
        }

        AttrData attrData = NSGameData.GameData.GetAttrDatabyDataHolder(role.UUID).TotalData;
        this.attrData = BeanCopyUtil.Clone(attrData) as AttrData;

        skills = new Dictionary<int, SkillItem>();
        List<SkillItem> skillList = NSGameData.GameData.Instance.GetHeroSkillList(role.UUID);
        for (int i = 0; i < skillList.Count; i++)
        {
            SkillItem skillItem = BeanCopyUtil.Clone(skillList[i]) as SkillItem;
            // Skills are keyed by Order, so two skills with the same Order make Dictionary.Add
            // throw and stop the constructor.
            skills.Add(skillItem.Order, skillItem);
        }
    }


}
