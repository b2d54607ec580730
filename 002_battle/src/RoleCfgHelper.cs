/*
 * Answers role-table queries by scanning RoleCfg rows: hero lists, rank chains, lookups by model,
 * template, sex and career, skill lists and quality-coloured names. Most lookups read the static
 * RoleCfg table through GetByKey or Values, while GetByTemplateID scans the helper's own list
 * loaded by ReLoad. Quality text combines RoleQualityCfgHelper, for the quality number and name,
 * with RoleQualityColorCfgHelper, for the colour tag.
 */
using System;
using System.Collections.Generic;

using ConfigHelper;
using CONFIG_role;

//角色常用信息获取
public class RoleCfgHelper : ICfgHelper<RoleCfgHelper, RoleCfg>
{
    public RoleCfgHelper()
    {
        //注意：角色可以在游戏中动态新增
    }

    public override void ReLoad()
    {
        base.LoadByPath(ConfigMgr.instance.m_Rolecfg);
    }

    
    public IEnumerable<RoleCfg> GetAllHeroCfg()
    {
        // Heroes are the rows with roleType 0.
        return RoleCfg.Values().Filter(cfg => cfg.roleType == 0);        
    }

    /// <summary>
    /// 由当前roleid得到下一等军阶的预定义
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public RoleCfg GetNextConfig(string roleId)
    {
        RoleCfg currCfg = RoleCfg.GetByKey(roleId);
        if (currCfg != null)
        {
            // Follows the nextRoleId link one step. The result is null when roleId is unknown or
            // its next id has no row.
            return RoleCfg.GetByKey(currCfg.nextRoleId);
        }
        return null;

    }
    /// <summary>
    /// 得到前一等军阶的配置
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public RoleCfg GetBeforeConfig(string roleId)
    {
        IEnumerable<RoleCfg> cfgs = RoleCfg.Values();
        // Rows only link forward, so the previous rank is the row whose nextRoleId equals roleId.
        return cfgs.Find(s => s.nextRoleId == roleId);
    }
    /// <summary>
    /// 由模型id得到配置
    /// </summary>
    /// <param name="modelId">模型id</param>
    /// <param name="starLevel">星级</param>
    /// <returns>表配置</returns>
    public RoleCfg GetByModelIdAndStar(int modelId, int starLevel = 1)
    {
        IEnumerable<RoleCfg> cfgs = RoleCfg.Values();
        foreach (var item in cfgs)
        {
            if (item.modelId == modelId && item.starLevel == starLevel)
            {
                return item;
            }
        }
        // A miss returns a new default RoleCfg, not null.
        return new RoleCfg();
    }
    public RoleCfg GetByModelId(string nId)
    {
        IEnumerable<RoleCfg> cfgs = RoleCfg.Values();
        foreach (var item in cfgs)
        {
            // nId is parsed for each row, so a non-numeric id throws FormatException once a row is
            // checked. Only rows with summonFlag 1 qualify.
            if (item.modelId == int.Parse(nId) && item.summonFlag == 1 )
            {
                return item;
            }

        }
        return new RoleCfg();
    }
    /// <summary>
    ///  方法改名为GetByTemplateID() (原名称GetByRoleId())
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public RoleCfg GetByTemplateID( string nId)
    {
        // Scans the list loaded by ReLoad, not the static RoleCfg table. The match is exact and
        // case-sensitive.
        List<RoleCfg> cfgs = GetAllCfg();
        foreach (var item in cfgs)
        {
            if (string.Equals(item.roleId, nId))
            {
                return item;
            }
        }
        return new RoleCfg();
    }

    /// <summary>
    /// 查找名字添加品质的命名
    /// </summary>
    /// <param name="name"></param>
    /// <param name="qualityId"></param>
    /// <returns></returns>
    public string GetNameAddQuality(string name, string qualityId)
    {
        RoleQualityCfg qualityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(qualityId);
        if (qualityCfg == null)
        {
            return name;
        }
        // Example: colour "[ff0000]", name "Hero" and quality name "Blue+2" give
        // "[ff0000]Hero+2[-]", where "[-]" closes the colour tag.
        return GetHeroQualityColor(qualityCfg.quality) + name + GetQualityName(qualityId) + "[-]";

    }

    private string GetQualityName(string qualityId)
    {
        RoleQualityCfg qualityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(qualityId);
        if (qualityCfg == null)
        {
            return string.Empty;
        }
        string qualityName = qualityCfg.qualityName;//加"+1"
        // Only the part after the first '+' is kept: "X+3" gives "+3", "X+1+2" gives "+1", and a
        // name without '+' gives an empty suffix.
        string[] _nameArr = qualityName.Split('+');
        if (_nameArr.Length > 1)
        {
            string num = _nameArr[1];
            qualityName = "+" + num;
        }
        else
        {
            qualityName = string.Empty;
        }
        return qualityName;
    }


    /// <summary>
    /// 由品质Id获取英雄的角色品质颜色 [ffffff]-[-]
    /// </summary>
    /// <param name="qualityId">品质id</param>
    /// <returns></returns>
    public static string GetHeroQualityColor(int qualityId)
    {
        RoleQualityColorCfg cfg = RoleQualityColorCfgHelper.instance.GetCfg(qualityId.ToString());
        if (cfg == null)
        {
            GameDebug.LogError("找不到品质颜色配置");
            // A missing colour falls back to the white tag so the text still renders; the error is
            // logged.
            return "[ffffff]";
        }
        return cfg.Color;
    }

    public string getNameBuyQuality(int qualityId)
    {
        RoleQualityColorCfg cfg = RoleQualityColorCfgHelper.instance.GetCfg(qualityId.ToString());
        if (cfg == null)
        {
            GameDebug.LogError("找不到品质颜色配置");
            // A missing colour returns the text of entry "49" from the code-text table instead of
            // a colour name.
            return CodeChineseHelper.instance.GetCfg("49").Text;
        }
        return cfg.ColorName;
    }

     /// <summary>
    /// 返回技能的字符串列表
    /// </summary>
    /// <returns></returns>
    public List<string> GetSkill(string heroId)
    {
        RoleCfg roleCfg = RoleCfg.GetByKey(heroId);
        List<string> SkillList = new List<string>();
        SkillList.Add(roleCfg.skillId01);
        SkillList.Add(roleCfg.skillId02);
        SkillList.Add(roleCfg.skillId03);
        SkillList.Add(roleCfg.skillId04);
        SkillList.Add(roleCfg.skillId05);

        return SkillList;
    }
    /// <summary>
    /// 返回技能和武将的通用攻击的字符串列表 通用攻击[0] 技能列表[1,2,3,4,5]
    /// </summary>
    /// <returns></returns>
    public List<string> GetAllSkill(string heroId)
    {
        RoleCfg roleCfg = RoleCfg.GetByKey(heroId);
        List<string> SkillList = new List<string>();
        // Index 0 is the normal attack and indexes 1 to 5 are the five skill columns, in order.
        SkillList.Add(roleCfg.attackId);
        SkillList.Add(roleCfg.skillId01);
        SkillList.Add(roleCfg.skillId02);
        SkillList.Add(roleCfg.skillId03);
        SkillList.Add(roleCfg.skillId04);
        SkillList.Add(roleCfg.skillId05);

        return SkillList;
    }

    /// <summary>
    /// 根据职业、性别、星级返回配置文件
    /// </summary>
    /// <param name="sex">性别</param>
    /// <param name="careerType">职业</param>
    /// <param name="star">星级</param>
    public RoleCfg GetCfg(int sex,int careerType,int star)
    {
        IEnumerable<RoleCfg> cfgs = RoleCfg.Values();
        foreach (var item in cfgs)
        {
            // Unlike GetAllHeroCfg, this matches roleType 1. It returns the first row with the
            // requested sex, career and star, or null.
            if (item.roleType == 1
                && item.sex == sex
                && item.careerType == careerType
                && item.starLevel == star)
            {
                return item;
            }
        }
        return null;

    }

    public RoleCfg GetCfg(eSex sex, eCareerType careerType, int star)
    {
        return GetCfg((int)sex, (int)careerType, star);
    }

    /// <summary>
    /// 由攻击类型值确定类型字符串
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetAttackTypeStr(int type)
    {
        // 1 gives "Fa"; 0 and every other value give "Wu".
        if (type == 1)
        {
            return  "Fa";
        }
        else if (type == 0)
        {
            return "Wu";
        }
        return "Wu";
    }

    public string GetAttackTypeStr(string templateID)
    {
        // An unknown template gets the default RoleCfg from GetByTemplateID, so the result follows
        // that object's attackType.
        RoleCfg roleCfg = GetByTemplateID(templateID);
        return GetAttackTypeStr(roleCfg.attackType);
    }
}
