/*
 * Describes an enemy or player team as nested read-only data. TeamInfo holds a HeroInfo list, an
 * ArmyMagic, and player details such as name, level, VIP and fighting power. Each HeroInfo holds
 * base info, equipment, skills and gem ids. EquipInfo and SkillInfo pair an id string with a
 * level. MSDungeonInfo.EnimyTeam holds a TeamInfo. Only HeroInfo.baseInfo gets a value in this
 * code; every other field keeps its default until assigned from outside these classes.
 */
using System.Collections.Generic;

public class EquipInfo
{
    string tId;
    int eLevel;

    public EquipInfo()
    {

    }

    public string TId
    {
        get { return tId; }
    }

    public int ELevel
    {
        get { return eLevel; }
    }


}

public class HeroInfo
{
    /// <summary>
    /// baseInfo is created eagerly, so BaseInfo starts non-null while the equip, skill and gem
    /// lists start null.
    /// </summary>
    HeroBaseInfo baseInfo = new HeroBaseInfo();
    List<EquipInfo> equip;
    List<SkillInfo> skill;
    List<string> gem;

    public HeroInfo()
    {

    }

    public HeroBaseInfo BaseInfo
    {
        get { return baseInfo; }
    }

    public List<EquipInfo> Equip
    {
        get { return equip; }
    }

    public List<SkillInfo> Skill
    {
        get { return skill; }
    }

    public List<string> Gem
    {
        get { return gem; }
    }
}


public class SkillInfo
{
    string skillId;
    int skillLevel;

    public SkillInfo()
    {

    }

    public string SkillId
    {
        get { return skillId; }
    }

    public int SkillLevel
    {
        get { return skillLevel; }
    }
}

namespace MagicFamTeamInfo
{
    /// <summary>
    /// TeamInfo alone sits in the MagicFamTeamInfo namespace, which is why MSDungeonInfo refers to
    /// it as MagicFamTeamInfo.TeamInfo.
    /// </summary>
    public class TeamInfo
    {
        List<HeroInfo> hero;
        ArmyMagic magic;
        int vip;
        string name;
        int career;
        string headId;
        string groupName;
        int teamFighting;
        int level;
        string uuid;

        public TeamInfo()
        {

        }

        public List<HeroInfo> Hero
        {
            get { return hero; }
        }

        public ArmyMagic Magic
        {
            get { return magic; }
        }

        public int Vip
        {
            get { return vip; }
        }

        public string Name
        {
            get { return name; }
        }

        public int Career
        {
            get { return career; }
        }

        public string HeadId
        {
            get { return headId; }
        }

        public string GroupName
        {
            get { return groupName; }
        }

        public int TeamFighting
        {
            get { return teamFighting; }
        }

        public int Level
        {
            get { return level; }
        }

        public string Uuid
        {
            get { return uuid; }
        }
    }
}
