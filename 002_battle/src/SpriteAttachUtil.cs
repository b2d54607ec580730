/*
 * Collects helper routines for a hero's sprite attachments: prefab paths and localized message
 * strings, lookups of a hero's six attachment configs, parsing of attribute and pre-sprite strings
 * from config, unlock checks, and experience and gold math over level-cost tables. Unlock checks
 * read the hero's level and quality from GameData and the levels of other attachments from
 * SpriteAttachHolder. CalDisplayLvAndExp and CalUpgradeGold both walk a plan's per-level cost rows
 * one level at a time, spending experience against each row's Exp.
 */
using System.Collections.Generic;
using NSGameData;

public static class SpriteAttachUtil
{
    //资源
    //属性item
    public const string attrPrefabPath = "Assets/UIPrefab/MainCity/SpiritOf/Part_SpiritItem.prefab";
    public const string upgradeViewAttrPath = "Assets/UIPrefab/MainCity/SpiritOf/Part_AttrItem.prefab";
    public const string goodsContainerPath = "Assets/UIPrefab/MainCity/SpiritOf/Part_SpriteAttachContainer.prefab";
    public const string goodsPaht = "Assets/UIPrefab/MainCity/Common/Part_GoodsItem.prefab";
    public const string attachItemPrefab = "Assets/UIPrefab/MainCity/SpiritOf/Part_SpriteAttach.prefab";
    /// <summary>
    /// These static strings are read from ChineseCfgHelper once, during the class's static
    /// initialization, and are not read again afterwards.
    /// </summary>
    public static string chooseGoods = ChineseCfgHelper.instance.GetString("AttachChooseMaterial");
    public static string maxLv = ChineseCfgHelper.instance.GetString("AttachReachMaxLv");
    public static string heroLvLimit = ChineseCfgHelper.instance.GetString("AttachHeroLvLimit");
    public static string attachNotOpen = ChineseCfgHelper.instance.GetString("AttachNotOpen");
    public static string notAttachItem = ChineseCfgHelper.instance.GetString("AttachNotStone");
    public static string secondSure = ChineseCfgHelper.instance.GetString("AttachSecondSure");
    public static string allStone = ChineseCfgHelper.instance.GetString("AttachAllStone");
    public static string noMaterial = ChineseCfgHelper.instance.GetString("AttachNoMaterial");

    /// <summary>
    /// Builds one item per config slot of the hero, each with a random level;
    /// UnityEngine.Random.Range with ints excludes the upper bound, so levels fall in 0 to 19, and
    /// Exp stays at its default.
    /// </summary>
    public static List<SpriteAttachItem> TestAttachItem(string heroUUid)
    {
        List<SpriteAttachCfg> list = GetSpriteAttachCfg(heroUUid);
        List<SpriteAttachItem> ret = new List<SpriteAttachItem>();
        for (int i = 0; i < list.Count; ++i)
        {
            SpriteAttachItem item = new SpriteAttachItem();
            item.SpriteAttachId = list[i].Id;
            item.Level = UnityEngine.Random.Range(0, 20);
            ret.Add(item);
        }

        return ret;
    }

    /// <summary>
    /// A newly unlocked attachment starts at level 1 with zero experience.
    /// </summary>
    public static SpriteAttachItem GetUnlockItem(int attachId)
    {
        SpriteAttachItem item = new SpriteAttachItem();
        item.SpriteAttachId = attachId;
        item.Level = 1;
        item.Exp = 0;
        return item;
    }

    /// <summary>
    /// 英雄的配置
    /// </summary>
    /// <param name="heroUUid"></param>
    /// <returns></returns>
    public static List<SpriteAttachCfg> GetSpriteAttachCfg(string heroUUid)
    {
        // The list holds six entries, in the order SpriteItem1 to SpriteItem6 of the role config
        // keyed by the hero's model id.
        tagRoleData data = GameData.Instance.GetRoleDataByUUID(heroUUid);
        SpriteAttachRoleCfg roleCfg = ICfgHelper<SpriteAttachRoleCfgHelper, SpriteAttachRoleCfg>.instance.GetCfg(data.ModelID.ToString());
        List<SpriteAttachCfg> list = new List<SpriteAttachCfg>();
        SpriteAttachCfg cfg = null;
        cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(roleCfg.SpriteItem1.ToString());
        list.Add(cfg);
        cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(roleCfg.SpriteItem2.ToString());
        list.Add(cfg);
        cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(roleCfg.SpriteItem3.ToString());
        list.Add(cfg);
        cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(roleCfg.SpriteItem4.ToString());
        list.Add(cfg);
        cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(roleCfg.SpriteItem5.ToString());
        list.Add(cfg);
        cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(roleCfg.SpriteItem6.ToString());
        list.Add(cfg);
        return list;
    }

    public static List<string> ParseAttr(string cfgStr)
    {
        List<string> ret = new List<string>();
        // The input is entries separated by ';', each written as name_value; empty entries, such
        // as the one after a trailing ';', are skipped. For "A_10;" the single result is the
        // English label for attribute A followed by a colored "+10".
        string[] attrList = cfgStr.Split(';');
        for (int i = 0; i < attrList.Length; ++i)
        {
            if (string.IsNullOrEmpty(attrList[i]))
            {
                continue;
            }
            string[] attr = attrList[i].Split('_');
            // attr[0] is looked up as the attribute's Chinese name and is replaced by its english
            // text in the output.
            CONFIG_AttributeLanguage.AttributeLanguageCfg cfg = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(attr[0]);
            string item = string.Format("{0} {1}+{2}[-]", cfg.english, "[25ae00]", attr[1]);
            ret.Add(item);
        }
        return ret;
    }

    public static List<KeyValuePair<string, string>> ParseAttr2(string cfgStr)
    {
        List<KeyValuePair<string, string>> ret = new List<KeyValuePair<string, string>>();
        // Splits the input the same way as ParseAttr, but keeps the name and value raw as a
        // key-value pair, with no lookup or color.
        string[] attrList = cfgStr.Split(';');
        for (int i = 0; i < attrList.Length; ++i)
        {
            if (string.IsNullOrEmpty(attrList[i]))
            {
                continue;
            }
            string[] attr = attrList[i].Split('_');
            KeyValuePair<string, string> item = new KeyValuePair<string, string>(attr[0], attr[1]);
            ret.Add(item);
        }
        return ret;
    }

    public static List<string> ParseUnlockCondition(string heroUUid, int attachId)
    {
        //第{3}个条件：[25ae00]角色等级达到30级[-] 
        List<string> ret = new List<string>();
        SpriteAttachCfg cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(attachId.ToString());
        // cur numbers the conditions in output order. Level is always condition 1, quality follows
        // only when the config sets one, and then each pre-sprite entry follows, so the numbers
        // stay consecutive whatever is skipped.
        int cur = 1;
        tagRoleData data = GameData.Instance.GetRoleDataByUUID(heroUUid);
        // The color tag depends only on whether the requirement is already met; here that means
        // the hero's level compared with the attachment's required level.
        string color = data.Level < cfg.Level ? "[e80100]" : "[25ae00]";
        string item = string.Format(ChineseCfgHelper.instance.GetString("AttachUnlock1"), color, cur, cfg.Level);
        cur += 1;
        ret.Add(item);
        RoleQualityCfg qulityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(data.QualityId);
        if (cfg.Quality != 0)
        {
            color = qulityCfg.quality < cfg.Quality ? "[e80100]" : "[25ae00]";
            string quality = BaseQualityInfo.Instance(cfg.Quality, QualityInfoType.COMMON).GetColorName();
            item = string.Format(ChineseCfgHelper.instance.GetString("AttachUnlock2"), color, cur, quality);
            cur += 1;
            ret.Add(item);
        }

        //前置精灵
        string condition = cfg.PreSprite;
        SpriteAttachCfg tmpCfg = null;
        if (!string.IsNullOrEmpty(condition))
        {
            // 12,10;22,20,30
            string[] conditionList = condition.Split(';');
            for (int i = 0; i < conditionList.Length; ++i)
            {
                string[] spriteAndLv = conditionList[i].Split(',');
                int reqAttachId = int.Parse(spriteAndLv[0]);
                int reqLv = int.Parse(spriteAndLv[1]);
                tmpCfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(reqAttachId.ToString());
                SpriteAttachItem syncItem = SpriteAttachHolder.Instance.GetSpriteAttachItem(heroUUid, reqAttachId);
                color = syncItem.Level < reqLv ? "[e80100]" : "[25ae00]";
                item = string.Format(ChineseCfgHelper.instance.GetString("AttachUnlock3"), color, cur, tmpCfg.Name, reqLv);
                cur += 1;
                ret.Add(item);
            }
        }
        return ret;
    }

    public static void GetCurAndNextAttrCfg(string attachId, int lv, out SpriteAttachAttrCfg curAttrCfg, out SpriteAttachAttrCfg nextAttrCfg)
    {
        SpriteAttachCfg cfg = SpriteAttachCfgHelper.instance.GetCfg(attachId);
        curAttrCfg = SpriteAttachAttrCfgHelper.instance.GetByPlanIdAndLv(cfg.LevelPlanId, lv);
        nextAttrCfg = SpriteAttachAttrCfgHelper.instance.GetByPlanIdAndLv(cfg.LevelPlanId, lv + 1);
    }

    /// <summary>
    /// 当前实际等级、经验、虚拟等级、虚拟经验-》服务器也要用的：显示的等级、显示的经验、显示的最大经验
    /// </summary>
    /// <param name="costPlanId">计划</param>
    /// <param name="nowLv">真实等级</param>
    /// <param name="nowExp">真实经验</param>
    /// <param name="nowVirtualExp">虚拟经验</param>
    /// <param name="dLv">显示等级</param>
    /// <param name="dExp">显示经验</param>
    /// <param name="dMaxExp">显示最大经验</param>
    /// <param name="dRealLv">实际达到的等级</param>
    public static void CalDisplayLvAndExp(int costPlanId, int nowLv, long nowExp, long nowVirtualExp,
                                    out int dLv, out long dExp, out long dMaxExp, out int dRealLv)
    {
        // Example with plan rows lv1 Exp 100 and lv2 Exp 200, nowLv 1, nowExp 50 and nowVirtualExp
        // 100: nextExp 150 exceeds 100, so the level goes to 2 with 50 left over and displayMaxExp
        // 300. Then 50 does not exceed 200, so the result is dLv 2, dExp 150 and dMaxExp 300.
        int nextLv = nowLv;
        dRealLv = nextLv;
        long nextExp = nowExp + nowVirtualExp;
        // 当前等级所需经验
        SpriteAttachLevelCost cost = SpriteAttachLevelCostCfgHelper.instance.GetByPlanIdAndLv(costPlanId, nextLv);
        long requestExp = cost.Exp;
        long displayMaxExp = cost.Exp;
        // The comparison is strict: experience exactly equal to a row's Exp stays at that level.
        while (nextExp > requestExp)
        {
            nextLv++;
            dRealLv = nextLv;
            // Past the table's top level, the result is clamped to the maximum level and
            // experience, but dRealLv keeps the unclamped value, one above the maximum.
            if (nextLv > SpriteAttachLevelCostCfgHelper.instance.GetMaxLv())
            {
                nextLv = SpriteAttachLevelCostCfgHelper.instance.GetMaxLv();
                nextExp = SpriteAttachLevelCostCfgHelper.instance.GetMaxExp();
                requestExp = SpriteAttachLevelCostCfgHelper.instance.GetMaxExp();
                break;
            }
            else
            {
                nextExp -= requestExp;
                cost = SpriteAttachLevelCostCfgHelper.instance.GetByPlanIdAndLv(costPlanId, nextLv);
                requestExp = cost.Exp;

                displayMaxExp += cost.Exp;
            }
        }

        dLv = nextLv;
        // dExp is the whole experience, not the remainder within the final level, so it is on the
        // same scale as dMaxExp, which sums the Exp of every row from nowLv to dLv.
        dExp = nowExp + nowVirtualExp;
        dMaxExp = displayMaxExp;
    }

    public static bool PreSpriteAttachLimit(string heroUUid, int attachId)
    {
        SpriteAttachCfg cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(attachId.ToString());
        // No pre-sprite setting means no requirement. Otherwise the first entry whose attachment
        // is below its required level makes the result false.
        if (string.IsNullOrEmpty(cfg.PreSprite))
        {
            return true;
        }
        string[] condition = cfg.PreSprite.Split(';');
        for (int i = 0; i < condition.Length; ++i)
        {
            string[] spriteAndLv = condition[i].Split(',');
            SpriteAttachItem item = SpriteAttachHolder.Instance.GetSpriteAttachItem(heroUUid, int.Parse(spriteAndLv[0]));
            if (item.Level < int.Parse(spriteAndLv[1]))
            {
                return false;
            }
        }
        return true;
    }

    public static bool IsAttachOpen(string heroUUid, int attachId)
    {
        SpriteAttachCfg attachCfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(attachId.ToString());
        tagRoleData roleData = GameData.Instance.GetRoleDataByUUID(heroUUid);
        // The checks run in the order level, quality, pre-sprites, and the first failure returns
        // false.
        if (roleData.Level < attachCfg.Level)
        {
            return false;
        }
        RoleQualityCfg cfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(roleData.QualityId);
        if (cfg.quality < attachCfg.Quality)
        {
            return false;
        }
        if (!PreSpriteAttachLimit(heroUUid, attachId))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Example with rows lv1 Exp 100 CostCount 2 and lv2 Exp 200 CostCount 3, trueLv 1, trueExp 30
    /// and virtualExp 100: filling lv1 takes 70 at 2 each for 140, and the remaining 30 go into lv2
    /// at 3 each for 90, so the rounded total is 230.
    /// </summary>
    public static long CalUpgradeGold(int trueLv, long trueExp, int attachId, long virtualExp)
    {
        SpriteAttachCfg cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(attachId.ToString());

        SpriteAttachLevelCost costCfg = ICfgHelper<SpriteAttachLevelCostCfgHelper, SpriteAttachLevelCost>.instance.GetByPlanIdAndLv(cfg.LevelCostPlanId, trueLv);

        float total = 0f;
        // 当前等级所需经验
        int lv = trueLv;
        long nowExp = trueExp;

        long expTmp = virtualExp;

        while (expTmp > 0)
        {
            // A missing cost row, as past the plan's last level, ends the walk, and any experience
            // left over is not charged.
            if (costCfg == null)
            {
                break;
            }
            if (nowExp + expTmp <= costCfg.Exp)
            {
                nowExp += expTmp;

                PrintLog(string.Format("[lv.{0}] {1} += {2} * {3}", lv, total, expTmp, costCfg.CostCount));
                total += (expTmp) * costCfg.CostCount;

                expTmp = 0;
                break;
            }
            else
            {
                expTmp -= (costCfg.Exp - nowExp);

                PrintLog(string.Format("[lv.{0}] {1} += {2} * {3}", lv, total, costCfg.Exp - nowExp, costCfg.CostCount));
                total += (costCfg.Exp - nowExp) * costCfg.CostCount;

                // Each new level starts from zero experience, so trueExp counts only toward the
                // first level.
                nowExp = 0;
                lv++;

                costCfg = SpriteAttachLevelCostCfgHelper.instance.GetByPlanIdAndLv(cfg.LevelCostPlanId, lv);
            }
        }

        PrintLog(string.Format("final cost : {0}", total));
        // total is kept as a float and is rounded to the nearest whole value only at the end.
        return (long)System.Math.Round(total);
    }

    public static void PrintLog(string str)
    {
    }
}
