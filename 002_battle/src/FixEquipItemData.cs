/*
 * Builds the view of one equipment piece from a synced record and the configuration tables, in
 * either a norm mode with flat attributes or an exp mode with experience and percent attributes.
 * An Update method copies the record, fetches the equipment config, then derives the level cap and
 * the summed property dictionary from the level, quality and star tables reached through
 * FixEquipMainData.Instance. The preview methods run the same static builders with star or quality
 * one step higher, writing into the caller's dictionary. Pending experience is kept apart from
 * stored experience until CleanAddExp clears it.
 */
using System;
using System.Collections.Generic;
using CONFIG_AttributeLanguage;
using UnityEngine;
public class FixEquipItemData
{
    /// <summary>
    /// IsReachMaxStar tests equality with this value, so only a star of exactly 5 counts as max.
    /// </summary>
    private const int MAX_STAR = 5;
    private string m_Id;
    private string m_CfgId;
    private string m_OwnerId;
    private int m_CurrentLevel;
    private int m_MaxLevel;
    private int m_Quality;
    private int m_Star;
    private int m_Index;
    /// <summary>
    /// Stored experience from the record; Exp adds the pending m_AddExp, so stored 120 plus
    /// PlusExp(30) twice reads as 180.
    /// </summary>
    private int m_CurExp;
    private int m_AddExp;
    private bool m_IsNormEquip;
    /// <summary>
    /// Set only by UpdateByExpData, from the slot index; a norm item keeps whatever value it had
    /// before.
    /// </summary>
    private int m_ConsumeType;
    /// <summary>
    /// Written by checkRoleMaxdLv each time the level cap is derived.
    /// </summary>
    private bool m_CanActiveQualityUpgrade;
    private FixEquipCfg m_EquipCfg;
    /// <summary>
    /// Owned by this object and handed out as-is by PropertyList, so callers holding it see each
    /// later rebuild.
    /// </summary>
    private Dictionary<string, int> m_PropertyList = new Dictionary<string, int>();
    public string ID
    {
        get
        {
            return m_Id;
        }
    }
    public string CfgId
    {
        get
        {
            return m_CfgId;
        }
    }
    public int CurrentLevel
    {
        get
        {
            return this.m_CurrentLevel;
        }
    }
    public int MaxLevel
    {
        get
        {
            return m_MaxLevel;
        }
    }
    public int Quality
    {
        get
        {
            return m_Quality;
        }
    }
    public int Star
    {
        get
        {
            return m_Star;
        }
    }
    public int Index
    {
        get
        {
            return m_Index;
        }
    }
    public FixEquipCfg EquipCfg
    {
        get
        {
            return m_EquipCfg;
        }
    }
    public string OwnerId
    {
        get
        {
            return m_OwnerId;
        }
    }
    public Dictionary<string, int> PropertyList
    {
        get
        {
            return m_PropertyList;
        }
    }
    public bool IsNormEquip
    {
        get
        {
            return m_IsNormEquip;
        }
    }
    public bool IsReachMaxStar
    {
        get
        {
            return m_Star == MAX_STAR;
        }
    }
    public bool IsReachMaxLv
    {
        get
        {
            // Compares with the cap after checkRoleMaxdLv, so an item at the main role's level
            // also reads as maxed.
            return m_CurrentLevel == m_MaxLevel;
        }
    }
    public bool IsAddExp
    {
        get
        {
            return m_AddExp > 0;
        }
    }
    public int Exp
    {
        get
        {
            return m_CurExp + m_AddExp;
        }
    }
    public int AddExp
    {
        get
        {
            return m_AddExp;
        }
    }
    public int ConsumeItemType
    {
        get
        {
            return m_ConsumeType;
        }
    }
    public bool CanActiveQualityUpgrade
    {
        get
        {
            return m_CanActiveQualityUpgrade;
        }
    }
    /// <summary>
    /// True when the cost table of the item's mode has a row keyed by plan id and the current
    /// level; needs a loaded EquipCfg.
    /// </summary>
    public bool HasNextLevel
    {
        get
        {
            if (this.m_IsNormEquip)
            {
                return FixEquipMainData.Instance.NormCostData.HasNextLevel(EquipCfg.LevelCostPlanId, m_CurrentLevel);
            }
            return FixEquipMainData.Instance.ExpCostData.HasNextLevel(EquipCfg.LevelCostPlanId, m_CurrentLevel);
        }
    }
    /// <summary>
    /// Any star above zero switches to the awakened icon, and Name below does the same.
    /// </summary>
    public string IconPath
    {
        get
        {
            if (m_Star > 0)
            {
                return m_EquipCfg.AwakenIconId;
            }
            return m_EquipCfg.IconId;
        }
    }
    public string Name
    {
        get
        {
            if (m_Star > 0)
            {
                return m_EquipCfg.AwakenName;
            }
            return m_EquipCfg.Name;
        }
    }
    /// <summary>
    /// Must run before the getters that read EquipCfg; it leaves the exp fields untouched.
    /// </summary>
    public void UpdateByNormData(FixNormEquipDataItem dataItem, int index)
    {
        m_Id = dataItem.Id;
        m_CfgId = dataItem.CfgId;
        m_CurrentLevel = dataItem.Level;
        m_Quality = dataItem.Quality;
        m_Star = dataItem.Star;
        m_Index = index;
        m_OwnerId = dataItem.OwnerId;
        m_EquipCfg = ICfgHelper<FixEquipCfgHelper, FixEquipCfg>.instance.GetCfg(m_CfgId);
        m_IsNormEquip = true;
        updateFromNormCfg();
    }
    public void UpdateByExpData(FixExpEquipDataItem dataItem, int index)
    {
        m_Id = dataItem.Id;
        m_CfgId = dataItem.CfgId;
        m_CurrentLevel = dataItem.Level;
        m_Quality = dataItem.Quality;
        m_Star = dataItem.Star;
        m_Index = index;
        m_OwnerId = dataItem.OwnerId;
        m_CurExp = dataItem.Exp;
        m_AddExp = 0;
        m_EquipCfg = ICfgHelper<FixEquipCfgHelper, FixEquipCfg>.instance.GetCfg(m_CfgId);
        m_IsNormEquip = false;
        // The slot index alone picks the consume type: index 4 gives 18, every other index gives
        // 19.
        if (index == 4)
        {
            m_ConsumeType = 18;
        }
        else 
        {
            m_ConsumeType = 19;
        }
        // Runs last because it reads m_EquipCfg, m_Quality, m_CurrentLevel and m_Star set above.
        updateFromExpCfg();
    }
    public void CleanAddExp()
    {
        m_AddExp = 0;
    }
    public void PlusExp(int plusValue)
    {
        m_AddExp += plusValue;
    }
    private void updateFromNormCfg()
    {
        m_PropertyList.Clear();
        // The cap is the quality row's levelNeed for the current quality, or 0 when that row is
        // missing.
        m_MaxLevel = FixEquipMainData.Instance.NormQualityData.GetUpgradeNeedLv(m_EquipCfg.QualityPlanId, m_Quality);
        checkRoleMaxdLv();
        FixEquipItemData.SetNormPropertyListForAllData(this.m_EquipCfg, this.m_CurrentLevel, this.m_Quality, this.m_Star, ref m_PropertyList);
    }
    private void updateFromExpCfg()
    {
        m_PropertyList.Clear();
        m_MaxLevel = FixEquipMainData.Instance.ExpQualityData.GetUpgradeNeedLv(m_EquipCfg.QualityPlanId, m_Quality);
        checkRoleMaxdLv();
        FixEquipItemData.SetExpPropertyListForAllData(this.m_EquipCfg, this.m_CurrentLevel, this.m_Quality, this.m_Star, ref m_PropertyList);
    }
    /// <summary>
    /// Clamps the cap to the main role's level: levelNeed 60 with role level 45 gives cap 45 and no
    /// quality upgrade, while levelNeed 40 stays 40 and allows it, as does a tie.
    /// </summary>
    private void checkRoleMaxdLv()
    {
        int roleMaxLv = NSGameData.GameData.MainRole.Level;
        if (m_MaxLevel > roleMaxLv)
        {
            m_MaxLevel = roleMaxLv;
            m_CanActiveQualityUpgrade = false;
            return;
        }
        m_CanActiveQualityUpgrade = true;
    }
    /// <summary>
    /// The builders clear the given dictionary first, so it ends holding full totals at star + 1
    /// rather than an increment; a missing star row adds nothing.
    /// </summary>
    public void PlusNextStarPropertyList(ref Dictionary<string, int> propertyList)
    {
        int nextStar = m_Star + 1;
        if (this.m_IsNormEquip)
        {
            FixEquipItemData.SetNormPropertyListForAllData(this.EquipCfg, this.m_CurrentLevel, this.m_Quality, nextStar, ref propertyList);
            return;
        }
        FixEquipItemData.SetExpPropertyListForAllData(this.EquipCfg, this.m_CurrentLevel, this.m_Quality, nextStar, ref propertyList);
    }
    /// <summary>
    /// Same as the star preview, but with quality + 1 at the current level and star.
    /// </summary>
    public void PlusNextQualityPropertyList(ref Dictionary<string, int> propertyList)
    {
        int nextQuality = m_Quality + 1;
        if (this.m_IsNormEquip)
        {
            FixEquipItemData.SetNormPropertyListForAllData(this.EquipCfg, this.m_CurrentLevel, nextQuality, this.Star, ref propertyList);
            return;
        }
        FixEquipItemData.SetExpPropertyListForAllData(this.EquipCfg, this.m_CurrentLevel, nextQuality, this.Star, ref propertyList);
    }
    /// <summary>
    /// Returns downCount of the current star's row in the item's mode, or 0 when no row exists.
    /// </summary>
    public int GetStarLvCost()
    {
        if (m_IsNormEquip)
        {
            return FixEquipMainData.Instance.NormStarData.GetStarLvDownCost(EquipCfg.StarPlanId, m_Star);
        }
        return FixEquipMainData.Instance.ExpStarData.GetStarLvDownCost(EquipCfg.StarPlanId, m_Star);
    }
    /// <summary>
    /// Parses "name_value;name_value" text and adds each value into the dictionary, so a name seen
    /// again is summed; null or empty text changes nothing.
    /// </summary>
    public static void UpdatePropertyList(string attrData, ref Dictionary<string, int> propertyList)
    {
        if(string.IsNullOrEmpty(attrData))
        {
            return;
        }
        string[] attrList = attrData.Split(new char[]
        {
            ';'
        });
        int sum = 0;
        for (int i = 0; i < attrList.Length; i++)
        {
            // Only the first two entries are read, so in "A_10;B_5;C_7" the C entry is ignored.
            if (i > 1)
            {
                break;
            }
            string[] keyValues = attrList[i].Split(new char[]
            {
                '_'
            });
            // Entries without exactly one underscore are skipped; a value that is not an integer
            // makes int.Parse throw.
            if (keyValues.Length == 2)
            {
                // The sum is looked up and written under one name: the English name when one
                // exists, else the raw name.
                AttributeLanguageCfg attributeLanguageCfg = AttributeLanguageCfg.GetCfgByChineseName(keyValues[0]);
                string key = keyValues[0] == string.Empty || attributeLanguageCfg.english == null ? keyValues[0] : attributeLanguageCfg.english;
                if (propertyList.ContainsKey(key))
                {
                    // Running total: an existing 10 plus an entry of 3 is written back as 13.
                    propertyList.TryGetValue(key, out sum);
                    sum += int.Parse(keyValues[1]);
                    propertyList.Replace<string, int>(key, sum);
                }
                else if (propertyList.Count < 2)
                {
                    propertyList.Add(key, int.Parse(keyValues[1]));
                }
            }
        }
    }
    /// <summary>
    /// Unlike the Set builders, this adds level attributes into the dictionary without clearing it
    /// first.
    /// </summary>
    public static void UpdateNormLvPropertyList(int lvPlanId, int lv, ref Dictionary<string, int> propertyList)
    {
        string attr = FixEquipMainData.Instance.NormLevelData.GetAttrData(lvPlanId, lv);
        FixEquipItemData.UpdatePropertyList(attr, ref propertyList);
    }
    /// <summary>
    /// Clears, then merges level, quality and star text in that order; with the two-key limit, this
    /// order decides which names survive.
    /// </summary>
    public static void SetNormPropertyListForAllData(FixEquipCfg equipCfg, int lv, int quality, int star, ref Dictionary<string, int> propertyList)
    {
        propertyList.Clear();
        string attr = FixEquipMainData.Instance.NormLevelData.GetAttrData(equipCfg.LevelPlanId, lv);
        FixEquipItemData.UpdatePropertyList(attr, ref propertyList);
        attr = FixEquipMainData.Instance.NormQualityData.GetAttrData(equipCfg.QualityPlanId, quality);
        FixEquipItemData.UpdatePropertyList(attr, ref propertyList);
        attr = FixEquipMainData.Instance.NormStarData.GetAttrData(equipCfg.StarPlanId, star);
        FixEquipItemData.UpdatePropertyList(attr, ref propertyList);
    }
    /// <summary>
    /// Same merge order as the norm builder, but from the percent attribute text of the exp tables.
    /// </summary>
    public static void SetExpPropertyListForAllData(FixEquipCfg equipCfg, int lv, int quality, int star, ref Dictionary<string, int> propertyList)
    {
        propertyList.Clear();
        string attr = FixEquipMainData.Instance.ExpLevelData.GetAttrPercentData(equipCfg.LevelPlanId, lv);
        FixEquipItemData.UpdatePropertyList(attr, ref propertyList);
        attr = FixEquipMainData.Instance.ExpQualityData.GetAttrPercentData(equipCfg.QualityPlanId, quality);
        FixEquipItemData.UpdatePropertyList(attr, ref propertyList);
        attr = FixEquipMainData.Instance.ExpStarData.GetAttrPercentData(equipCfg.StarPlanId, star);
        FixEquipItemData.UpdatePropertyList(attr, ref propertyList);
    }
}
