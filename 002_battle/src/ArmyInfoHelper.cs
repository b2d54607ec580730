using System.Collections.Generic;
using NSGameData;

/// <summary>
/// Builds the army a battle starts from out of the local roles: the main role becomes the army's
/// Player, every other role a hero in list order; the magic and outfit are the main role's.
/// </summary>
public static class ArmyInfoHelper
{
    public static ArmyInfo buildArmy(this List<tagRoleData> roleList)
    {
        return BuildArmy(roleList, null);
    }

    /// <summary>
    /// curAttrList[i] holds the current life and energy of roleList[i]; a role without one starts
    /// at full life and zero energy.
    /// </summary>
    public static ArmyInfo BuildArmy(List<tagRoleData> roleList, List<CurAttrData> curAttrList)
    {
        ArmyInfo armyInfo = new ArmyInfo();
        tagPlayerData mainRole = GameData.MainRole;
        armyInfo.PlayerName = mainRole.Name;
        armyInfo.PlayerHeadImage = mainRole.HeadImage;
        armyInfo.GuildName = mainRole.GuildName;

        for (int i = 0; i < roleList.Count; i++)
        {
            tagRoleData role = roleList[i];
            if (role == null)
            {
                continue;
            }
            bool isPlayer = role.UUID == mainRole.UUID;
            CurAttrData curAttr = (curAttrList != null && i < curAttrList.Count) ? curAttrList[i] : null;
            ArmyHero hero = BuildHero(role, isPlayer, curAttr);
            if (isPlayer)
            {
                armyInfo.Player = hero;
            }
            else
            {
                armyInfo.HeroList.Add(hero);
            }
        }

        tagMagicData magic = mainRole.GetMagic();
        if (magic != null)
        {
            ArmyMagic armyMagic = new ArmyMagic(magic.modelId, magic.GetLevel());
            armyMagic.Id = magic.id;
            armyInfo.ArmyMagic = armyMagic;
        }
        armyInfo.ArmyFashion = FashionMgr.GetArmyFashion();
        return armyInfo;
    }

    private static ArmyHero BuildHero(tagRoleData role, bool isPlayer, CurAttrData curAttr)
    {
        ArmyHero hero = new ArmyHero();
        hero.RoleBaseInfo = GameData.GetRoleBaseInfobyDataHolder(role.UUID);
        RoleAttrData attrData = GameData.GetAttrDatabyDataHolder(role.UUID);
        if (attrData != null)
        {
            hero.AttrData = attrData.TotalData;
            hero.Fighting = attrData.Fighting;
        }
        List<SkillItem> skills = GameData.Instance.GetHeroSkillList(role.UUID);
        if (skills != null)
        {
            hero.SkillList = new List<SkillItem>(skills);
        }
        hero.IsPlayer = isPlayer;
        hero.Position = role.Position;

        if (curAttr == null)
        {
            curAttr = new CurAttrData();
            curAttr.Id = role.UUID;
            if (hero.AttrData != null)
            {
                curAttr.MaxLife = hero.AttrData.Life;
                curAttr.CurLife = hero.AttrData.Life;
                curAttr.MaxEnergy = hero.AttrData.Energy;
            }
            curAttr.CurEnergy = 0;
        }
        hero.CurAttrData = curAttr;
        return hero;
    }
}
