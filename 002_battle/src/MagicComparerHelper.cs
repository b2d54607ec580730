/*
 * Orders magic-weapon items and fills one item slot in the UI from an item's data. Both comparers
 * read each item's config through ItemCfgHelper and return negative when the left item should come
 * first. CComparer expects MagicCfg configs and CfgComparer expects ConsumeCfg configs, since each
 * hard-casts the result. MagicItem.SetData reads the same config and extended attributes to choose
 * the frame, icon, corner badge, count-or-level text and selection marker. It also stores the item
 * on the slot's tagUserData so later handlers can read it back.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicComparerHelper
{
    /// <summary>
    /// Shared comparer instances, so callers can pass them to a sort without allocating a new one
    /// each time.
    /// </summary>
    public static readonly CComparer magicMainComparer = new CComparer();
    public static readonly CfgComparer forgeMagicComparer = new CfgComparer();
}

/// <summary>
/// Sorts by column index, then magic type, quality, count, magic level and modelId, each in
/// descending order.
/// </summary>
public class CComparer : IComparer<tagItemData>
{
    public int Compare(tagItemData left, tagItemData right)
    {
        MagicCfg leftCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(left.modelId);
        MagicCfg rightCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(right.modelId);

        int leftColumn = 0;
        int rightColumn = 0;
        // TryParse sets the out value to 0 when the attribute is missing or not numeric, so such
        // items sort as column 0.
        int.TryParse(left.getExtendAttr(ItemBag.EItemAttributeType.ColumnIndex), out leftColumn);
        int.TryParse(right.getExtendAttr(ItemBag.EItemAttributeType.ColumnIndex), out rightColumn);
        // Right minus left puts the higher column first: left column 1 and right column 0 give 0 -
        // 1 = -1, so the left item comes first.
        int columnDiff = rightColumn - leftColumn;
        if (columnDiff != 0)
            return columnDiff;

        if (leftCfg.magicType > rightCfg.magicType)
            return -1;
        if (leftCfg.magicType < rightCfg.magicType)
            return 1;

        if (leftCfg.quality > rightCfg.quality)
            return -1;
        if (leftCfg.quality < rightCfg.quality)
            return 1;

        if (left.count > right.count)
            return -1;
        if (left.count < right.count)
            return 1;

        int leftLevel = 0;
        int rightLevel = 0;
        int.TryParse(left.getExtendAttr(ItemBag.EItemAttributeType.MagicLevel), out leftLevel);
        int.TryParse(right.getExtendAttr(ItemBag.EItemAttributeType.MagicLevel), out rightLevel);
        if (leftLevel > rightLevel)
            return -1;
        if (leftLevel < rightLevel)
            return 1;

        if (left.modelId > right.modelId)
            return -1;
        if (left.modelId < right.modelId)
            return 1;

        // Every earlier key is equal by this point, counts included, so this yields 0 and the two
        // items tie.
        return right.count - left.count;
    }
}

/// <summary>
/// Orders materials by the exp each one gives when forging, highest first, then by larger stack
/// count.
/// </summary>
public class CfgComparer : IComparer<tagItemData>
{
    public int Compare(tagItemData left, tagItemData right)
    {
        ConsumeCfg leftCfg = (ConsumeCfg)ItemCfgHelper.instance.GetConfig(left.modelId);
        ConsumeCfg rightCfg = (ConsumeCfg)ItemCfgHelper.instance.GetConfig(right.modelId);
        if (leftCfg.magicForgeExp > rightCfg.magicForgeExp)
            return -1;
        if (leftCfg.magicForgeExp < rightCfg.magicForgeExp)
            return 1;

        int leftCount = left.count;
        int rightCount = right.count;
        // Right minus left puts the larger stack first: counts 3 and 7 give 7 - 3 = 4, so the
        // right item comes first.
        return rightCount - leftCount;
    }
}

public static class MagicItem
{
    /// <summary>
    /// Looks up the slot's children by fixed names, so the prefab must contain all of them. cfg is
    /// optional and is fetched from the item's modelId when omitted.
    /// </summary>
    public static void SetData(GameObject go, tagItemData itemdata, MagicCfg cfg = null)
    {
        GameObject itemGo = go;
        UISprite frameSprite = itemGo.transform.Find("GeZi").gameObject.GetComponent<UISprite>();
        GameObject iconGo = itemGo.transform.Find("icon").gameObject;
        UISprite cornerSprite = itemGo.transform.Find("JiaoBiao").gameObject.GetComponent<UISprite>();
        UILabel numLabel = itemGo.transform.Find("Num").gameObject.GetComponent<UILabel>();
        GameObject fragmentGo = itemGo.transform.Find("SuiPian").gameObject;
        GameObject levelGo = itemGo.transform.Find("Lv").gameObject;
        UILabel levelLabel = levelGo.GetComponent<UILabel>();
        // Reuses the slot's tagUserData or adds one, so calling this again on the same slot does
        // not stack components.
        tagUserData userData = itemGo.GetComponent<tagUserData>();
        if (userData == null)
            userData = itemGo.AddComponent<tagUserData>();
        GameObject selectGo = itemGo.transform.Find("Select").gameObject;

        if (cfg == null)
            cfg = ItemCfgHelper.instance.GetConfig(itemdata.modelId) as MagicCfg;

        string qualitySprite = SpriteUtil.GetGoodsQuality(cfg.quality);
        frameSprite.spriteName = qualitySprite;
        GameUtil.LoadHeadIcon(iconGo, cfg.icon, ViewID.Invaild);
        string attackTypeSprite = SpriteUtil.GetMagicAttackType(cfg.attackType);
        cornerSprite.spriteName = attackTypeSprite;

        // magicType 1 shows the stack count and the fragment marker and hides the level. Every
        // other type hides the count and shows the level attribute.
        if (cfg.magicType == 1)
        {
            numLabel.text = itemdata.count.ToString();
            fragmentGo.SetActive(true);
            levelLabel.text = string.Empty;
            levelGo.SetActive(false);
        }
        else
        {
            numLabel.text = string.Empty;
            fragmentGo.SetActive(false);
            levelLabel.text = itemdata.getExtendAttr(ItemBag.EItemAttributeType.MagicLevel);
            levelGo.SetActive(true);
        }

        // The slot carries the item id, its raw column index string and the item itself for click
        // handlers to read.
        userData.m_nValue = itemdata.id;
        userData.m_strValue = itemdata.getExtendAttr(ItemBag.EItemAttributeType.ColumnIndex);
        userData.m_objValue = itemdata;

        string columnIndex = itemdata.getExtendAttr(ItemBag.EItemAttributeType.ColumnIndex);
        // This is an exact string match, so only the value "1" shows the selection marker; "01" or
        // " 1" would not.
        if (columnIndex == "1")
            selectGo.SetActive(true);
        else
            selectGo.gameObject.SetActive(false);
    }
}
