/*
 * Describes one candidate sex and career pairing for the career-change screen. It builds a config
 * key from the two values, caches the matching career config, and converts that config's percent
 * strings to floats. It also rebuilds a skill list from the role's upgraded skills and prices the
 * change against the main role. CareerLogic creates a new instance each time the selection
 * changes.
 */
using System;
using System.Collections.Generic;
using NSGameData;

public class CareerData
{
    public eCareerType career;
    public eSex sex;
    public int modelId;

    private CareerCfg _cfg;

    public List<SkillItem> skills { get; private set; }

    public int tick
    {
        // Seconds between the last change time and server time, both in milliseconds.
        get { return (int) ((GameData.GetUserGameDataByDataHolder().LastChangeInfoTime - TimeUtil.GetServerTime()) / 1000); }
    }

    public string id
    {
        // Joins the numeric enum values with an underscore, so sex 2 with career 3 gives "2_3",
        // the key used for the config lookup.
        get { return (int) sex + "_" + (int) career; }
    }

    public CareerCfg cfg
    {
        get
        {
            // Only a non-null result is cached, so a missing config is looked up again on every
            // access.
            if (_cfg == null)
                _cfg = ICfgHelper<CareerCfgHelper, CareerCfg>.instance.GetCfg(id);

            return _cfg;
        }
    }

    public List<float> percent
    {
        get
        {
            // Starting from an empty array makes a missing config yield an empty list; float.Parse
            // throws on any entry that is not a number.
            string[] p = new string[] {};
            if (cfg != null)
                p = cfg.parcents;

            List<float> nums = new List<float>();
            for (int i = 0; i < p.Length; i++)
                nums.Add(float.Parse(p[i]));

            return nums;
        }
    }

    public FP.Tuple<string, string>[] goods
    {
        get { return cfg.GetGoodDesc(); }
    }

    public void setSkills(List<string> ids, List<SkillItem> reskill)
    {
        if (skills == null)
            skills = new List<SkillItem>();

        // Clearing makes each call replace the list rather than append to it.
        skills.Clear();

        //已经获得并升级的技能。
        for (int i = 0; i < reskill.Count; i++)
        {
            var skillInfo = reskill[i];
            if (skillInfo == null)
            {
                continue;
            }
            var cfgSkill = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillInfo.SkillId);
            if (cfgSkill == null) continue;
            // Drops skills whose config has an empty next-skill id while their level is 1 or
            // lower; all other skills are kept.
            if (string.Empty.Equals(cfgSkill.nextSillId) && skillInfo.Level <= 1)
                continue;

            int order = skillInfo.Order;
            // The stored Order must be a valid index into ids, because the new item takes its id
            // from that slot and its level from the stored skill.
            SkillItem item = new SkillItem(null, null, ids[order], skillInfo.Level, order, 0, 0, 0, null);
            skills.Add(item);
        }
    }

    public int needCost
    {
        get
        {
            // Divides the seconds by 60 to get minutes for the time-banded lookup, so a tick of
            // 3600 looks up band 60.
            ChangeRoleInfoCfg cfgs = ICfgHelper<ChangeRoleInfoCfgHelper, ChangeRoleInfoCfg>.instance.GetCfgByTime(tick / 60);
            tagPlayerData data = GameData.MainRole;

            if (cfgs == null)
                return 0;

            int cost = 0;
            // When only the sex differs, the cost is just sexCost; when both differ, jobCost and
            // sexCost are added.
            cost += (career == data.Career) ? 0 : cfgs.jobCost; //职业相同无需花费
            cost += (sex == data.Sex) ? 0 : cfgs.sexCost; //性别相同不需花费
            return cost;
        }
    }
}
