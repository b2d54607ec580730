/*
 * Extension on tagItemData that computes how much more experience a magic item needs to reach its
 * level cap. Experience is first converted to a running total across levels. The cap is the item's
 * configured upper level, limited by the main role's level. Any missing input or config row logs
 * an error and returns null.
 */
using System;
using GameFramework;
using NSGameData;
using UnityEngine;

/// <summary>
/// 道具（法宝）数据扩展方法集合
/// </summary>
static public class tagItemDataExt
{
    /// <summary>
    /// 获取法宝当前等级升级所需的经验
    /// </summary>
    /// <param name="item">法宝数据项</param>
    /// <returns>升级所需经验</returns>
    static public int? GetMagicWeaponUpgradeExp(this tagItemData item)
    {
        if (item == null)
        {
            return null;
        }
        
        if (item.type != ItemBag.EItemTypeDef.ITEMTYPE_MAGIC)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "this item is not magic weapon!");
            return null;
        }

        /*Note: 等级与经验均是向后兼容的，即相同品质的法宝，不同等级可共用一个经验表
                比如紫色4级后升5级的所需经验，等于紫色以下等级的满级经验加上当前等级所需经验
         */
        var levelItemValue = item.getExtendAttr(tagItemData.EItemAttributeType_MagicWeaponLevel);
        int itemLevel = 0;
        {
            // Unlike the level-1 default used in MagicDataMgr, a missing or unparsable level here
            // is an error and returns null.
            if (!int.TryParse(levelItemValue, out itemLevel))
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "magic item data corrupted, invalid level property:{0}", levelItemValue);
                return null;
            }
        }

        var expItemValue = item.getExtendAttr(tagItemData.EItemAttributeType_MagicWeaponCurrentExploit);
        int itemExp = 0;
        {
            if (!int.TryParse(expItemValue, out itemExp))
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "magic item data corrupted, invalid exp property:{0}", expItemValue);
                return null;
            }
        }

        MagicExpCfg itemExpCfg = null;
        
        if (itemLevel > 1)
        {
            itemExpCfg = ItemCfgHelper.instance.getMagicExpCfg(itemLevel -1);
            if (itemExpCfg == null)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "can not find MagicExp of level:{0}", itemLevel - 1);
                return null;
            }

            // Adds the full experience of the level below to turn the per-level exp into a total;
            // at level 1 or lower the exp stays as parsed.
            itemExp += itemExpCfg.fullExp;
        }
        

        var modelId = item.modelId;
        var magicWeaponCfg = ItemCfgHelper.instance.GetConfig(modelId) as MagicCfg;
        if (magicWeaponCfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "can not find magicCfg of ID:{0}", modelId);            
            return null;
        }

       
        int maxLevel = magicWeaponCfg.uplevel;
        
        //当法宝等级的最高等级配置为0时，需要以角色当前等级为准，因为收服法宝现在没有影响
        if (magicWeaponCfg.uplevel <= 0)
        {
            maxLevel = GameData.MainRole.Level;
        }

        // The role's level always caps the result: uplevel 10 with role level 8 gives 8.
        maxLevel = Math.Min(GameData.MainRole.Level, maxLevel);
        var tmpMagicExpCfg = ItemCfgHelper.instance.getMagicExpCfg(maxLevel);
       
        
        if (tmpMagicExpCfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "can not find MagicExp of level:{0}", levelItemValue);
            return null;
        }

        // E.g. level 3 with 40 exp and a fullExp of 300 at level 2 gives a total of 340; with a
        // fullExp of 2000 at the cap this returns 1660. The result is negative when the total exp
        // exceeds the cap's fullExp.
        return (tmpMagicExpCfg.fullExp - itemExp);
    }
}
