/*
 * Provides lookups for hero job names and types for bag items, magic items and mail records. The
 * static HeroMgr methods turn a role template id into its title icon name, and a career value into
 * display text, through config helpers. tagItemData stores extended attributes in a dictionary
 * keyed by each attribute enum's integer value written as text. tagMagicData fills those
 * attributes from equipment attribute records and builds a skill id from the config skill id plus
 * the level attribute. The factories check the item id's type with ItemCfgHelper first and return
 * null for an Invalid id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

[System.Serializable]
public class HeroMgr
{
    /// <summary>
    /// Returns the role config's titleIcon for the template id, or an empty string when the config
    /// helper finds no entry.
    /// </summary>
    public static string GetHeroJobSpriteName(string templeteId)
    {
        string jobName = string.Empty;
        CONFIG_role.RoleCfg tmpCfg = RoleCfgHelper.instance.GetCfg(templeteId);
        if (tmpCfg != null)
        {
            jobName = tmpCfg.titleIcon;
        }

        return jobName;
    }

    public static string GetJobName(int job)
    {
        // The int is cast to the enum without a range check, so a value outside the named members
        // falls to the default branch of the other overload.
        eCareerType type = (eCareerType)job;
        return GetJobName(type);
    }

    public static string GetJobName(eCareerType jobType)
    {
        string jobName = string.Empty;

        // Each named career reads its text from the code-text config by a fixed key, except
        // SpellDivesion, which returns a literal name. Any other value uses the default key.
        // GetCfg's result is dereferenced directly, so each key must exist in that config.
        switch (jobType)
        {
            case eCareerType.Warrior:
                jobName = CodeChineseHelper.instance.GetCfg("69").Text;
                break;
            case eCareerType.SwordsMan:
                jobName = CodeChineseHelper.instance.GetCfg("70").Text;
                break;
            case eCareerType.Magican:
                jobName = CodeChineseHelper.instance.GetCfg("71").Text;
                break;
            case eCareerType.Priest:
                jobName = CodeChineseHelper.instance.GetCfg("72").Text;
                break;
            case eCareerType.SpellDivesion:
                jobName = "符咒师";
                break;
            default:
                jobName = CodeChineseHelper.instance.GetCfg("73").Text;
                break;
        }

        return jobName;
    }


}

public class MainScenePlayer
{

}

public class tagItemInfo
{
    public int m_nId = 0;
    public int m_nCount;
    public int m_nUserData = 0;
};

/// <summary>
/// Holds bag contents keyed by cell position; more than one cell can hold the same item id.
/// </summary>
public class tagItemBagData
{
    public void Update()
    {
    }

    public Dictionary<int, tagItemInfo> m_ItemList = new Dictionary<int, tagItemInfo>();

    /// <summary>
    /// Scans linearly and returns the first cell whose item id matches, or -1 when none does. With
    /// duplicates, the cell returned follows the dictionary's enumeration order.
    /// </summary>
    public int GetCellIdByItemId(int nItemId)
    {
        int nSum = 0;
        foreach (var v in m_ItemList)
        {
            if (v.Value.m_nId == nItemId)
                return v.Key;
        }
        return -1;
    }

    /// <summary>
    /// Totals counts across every cell holding the item id. For example, cells with counts 5 and 3
    /// of id 10 give 8, and an absent id gives 0.
    /// </summary>
    public int GetItemCount(int nItemId)
    {
        int nSum = 0;
        foreach (var v in m_ItemList)
            if(v.Value.m_nId==nItemId)
                nSum += v.Value.m_nCount;
        return nSum;
    }
    /// <summary>
    /// Returns null for an unknown position instead of throwing.
    /// </summary>
    public tagItemInfo GetItem(int nPos)
    {
        if (!m_ItemList.ContainsKey(nPos))
            return null;
        return m_ItemList[nPos];
    }

};

[System.Serializable]
public class tagItemData 
{
    public int modelId;
    public string id;
    public int count;
    public int star;
    public ItemBag.EItemTypeDef type;

    // Magic weapon values in the extended attributes: level, current exp and growth limit.
    public const ItemBag.EItemAttributeType EItemAttributeType_MagicWeaponLevel = ItemBag.EItemAttributeType.Magic_Level;
    public const ItemBag.EItemAttributeType EItemAttributeType_MagicWeaponCurrentExploit = ItemBag.EItemAttributeType.Magic_Exp;
    public const ItemBag.EItemAttributeType EItemAttributeType_MagicWeaponQualityLimit = ItemBag.EItemAttributeType.Magic_Aptitude;
    
    /// <summary>
    /// Keys are the attribute enum value as a decimal string, so an attribute whose value is 7 is
    /// stored under "7". getKeys and getValue expose these raw keys.
    /// </summary>
    private Dictionary<string, string> allExtendAttr = new Dictionary<string, string>();
    
    /// <summary>
    /// Logs and fails when the config reports the id as Invalid. On success it stores the id and
    /// drops any earlier extended attributes, so it must run before SetExtendAttr.
    /// </summary>
    public bool init(int nId)
    {
        type = ItemCfgHelper.GetItemTypeById(nId);
        if (type == ItemBag.EItemTypeDef.Invalid)
        {
            Debug.LogError("Item's ID is out of Range : " + nId);
            return false;
        }

        modelId = nId;

        allExtendAttr = new Dictionary<string, string>();

        return true;
    }

    public string getExtendAttr(ItemBag.EItemAttributeType itemAttrId)
    {
        string key = ((int)itemAttrId).ToString();
        if (allExtendAttr.ContainsKey(key))
            return allExtendAttr[key];

        return null;
    }

    /// <summary>
    /// Inserts or overwrites, so setting the same attribute twice keeps the last value.
    /// </summary>
    public void SetExtendAttr(ItemBag.EItemAttributeType itemAttrId, string nValue)
    {
        string key = ((int)itemAttrId).ToString();
        if (allExtendAttr.ContainsKey(key))
            allExtendAttr[key] = nValue;
        else
            allExtendAttr.Add(key, nValue);
    }

    public tagItemData Clone()
    {
        tagItemData data = new tagItemData();

        data.modelId = this.modelId;
        data.id = this.id;
        data.count = this.count;
        data.type = this.type;
        data.star = this.star;
        // The attribute dictionary is copied, so the clone's attributes are independent of the
        // original. NewState is not copied.
        data.allExtendAttr = new Dictionary<string, string>(this.allExtendAttr);

        return data;
    }

    /// <summary>
    /// Adds the signed delta; a negative argument lowers the count, and the result is not clamped.
    /// </summary>
    public void ModifyItemCount(int nCount)
    {
        this.count += nCount;
    }

    /// <summary>
    /// Returns null when init rejects the id. Otherwise the item holds one extended attribute,
    /// MagicLevel by default, with the level as text, so level 3 is stored as "3".
    /// </summary>
    public static tagItemData CreateMagicItem(int maigcID, int level, ItemBag.EItemAttributeType type = ItemBag.EItemAttributeType.MagicLevel)
    {
        tagItemData data = new tagItemData();

        bool bInit = data.init(maigcID);

        if (bInit)
        {
            //默认给他的等级字段
            data.SetExtendAttr(type, level.ToString());
            
            return data;
        }

        return null;
    }

    public IEnumerable<string> getKeys()
    {
        return allExtendAttr.Keys;
    }

    public string getValue(string key)
    {
        if (allExtendAttr.ContainsKey(key))
            return allExtendAttr[key];
        return null;
    }

    public int getAttSize()
    {
        return allExtendAttr.Count;
    }

    public bool NewState { get; set; }
};

public class tagMagicData : tagItemData
{
    
    /// <summary>
    /// Set only when the item's config is a MagicCfg: the config skill id, an underscore, then the
    /// MagicLevel attribute. For example, skill id 1001 at level 2 gives "1001_2"; when that
    /// attribute is absent the suffix is empty.
    /// </summary>
    public readonly string m_sMaigcSkillId;
    public readonly List<int> m_sMagicSkillBuffId = new List<int>();

    public tagMagicData()
    {
        
    }

    /// <summary>
    /// Unlike tagItemData.init, this constructor does not check for an Invalid type; the static
    /// factories do that before calling it.
    /// </summary>
    public tagMagicData(int maigcID, List<EquipService.EquipAttrData> ExtendAttr)
    {
        type = ItemCfgHelper.GetItemTypeById(maigcID);
     
        modelId = maigcID;
       
        foreach (EquipService.EquipAttrData data in ExtendAttr)
        {
            SetExtendAttr((ItemBag.EItemAttributeType)data.AttrId, data.AttValue);
        }
        var magicCfg = ItemCfgHelper.instance.GetConfig(maigcID) as MagicCfg;
        if (magicCfg != null)
        {
            m_sMaigcSkillId = magicCfg.skillId + "_" +
                              base.getExtendAttr(ItemBag.EItemAttributeType.MagicLevel);
        }
       

    }
   

    /// <summary>
    /// Rebuilds a magic item from generic item data. Each attribute key is parsed back to an int
    /// id, and attributes with empty values are skipped. A key that fails to convert shows an OK
    /// message box and is left out rather than stopping the loop. The database id is copied from
    /// the source.
    /// </summary>
    public static tagMagicData CreateMagicItem(tagItemData magic)
    {
        if (magic == null) return null;

        var keys = magic.getKeys();
        var lst = new List<EquipService.EquipAttrData>();
        foreach (var key in keys)
        {
            var value = magic.getValue(key);
            try
            {
                if(String.IsNullOrEmpty(value)){continue;}
                var data = new EquipService.EquipAttrData {AttrId = Convert.ToInt32(key), AttValue = Convert.ToString(value)};
                lst.Add(data);    
            }
            catch (Exception )
            {
                UIMsgBox.Show(string.Format("not exist key: {0} or value:{1}", key, value), "!@#$%^&*()", eMsgBoxType.MB_OK, null);
            }
           
        }


        {
            var tmp = CreateMagicItem(magic.modelId, lst);
            tmp.id = magic.id;
            return tmp;
        }

    }
    /// <summary>
    /// Logs and returns null when the id's type is Invalid, so the constructor only runs for known
    /// items.
    /// </summary>
    public static tagMagicData CreateMagicItem(int maigcID,List<EquipService.EquipAttrData> ExtendAttr)
    {
        ItemBag.EItemTypeDef itemType = ItemCfgHelper.GetItemTypeById(maigcID);
        if (itemType == ItemBag.EItemTypeDef.Invalid)
        {
            Debug.LogError("Item's ID is out of Range");
            return null;
        }

        return new tagMagicData(maigcID, ExtendAttr);
    }

    /// <summary>
    /// Wraps one attribute, MagicLevel by default, as an equipment attribute record and builds
    /// through the constructor, so the skill id is derived the same way as for full attribute
    /// lists.
    /// </summary>
    public static tagMagicData CreateMagicItem(int maigcID, int attrVal, ItemBag.EItemAttributeType type= ItemBag.EItemAttributeType.MagicLevel)
    {
        //数据有效性判断
        ItemBag.EItemTypeDef itemType = ItemCfgHelper.GetItemTypeById(maigcID);
        if (itemType == ItemBag.EItemTypeDef.Invalid)
        {
            Debug.LogError("Item's ID is out of Range");
            return null;
        }

        List<EquipService.EquipAttrData> tmpList = new List<EquipService.EquipAttrData>(1);
        EquipService.EquipAttrData data = new EquipService.EquipAttrData();
        data.AttrId = (int)type;
        data.AttValue = attrVal.ToString();
        tmpList.Add(data);

        return new tagMagicData(maigcID, tmpList);
    }
}

#region 邮件

public class tagMailInfo
{
    public int m_nId = -1;
    public int m_nType;
    public string m_strTitle;
    public string m_strSendRoleName;
    public string m_Content;
    public Dictionary<int, int> m_ItemList = new Dictionary<int, int>();
    public bool m_IsChecked;   //是否已读
    public int m_nTime;        //邮件发送的时间
};

#endregion
