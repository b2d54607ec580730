/*
 * Holds the state of one upgrade window: which attach on which hero, how many of each material are
 * selected, the pending exp those selections add, and the owned items that can give exp. Counts
 * and pending exp change together through AddOne and MinusOne, and Reset clears both and rebuilds
 * the list. The attach item and its configs are looked up again on each access rather than stored,
 * so they follow the holder's current values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;

public class SpriteAttachUpgradeViewData : ViewData
{
    private int attachId;
    public Action<SpriteAttachUpgradeView> ViewCallback { get; set; }

    /// <summary>
    /// Maps item model id to selected count; a key can stay at count zero after MinusOne.
    /// </summary>
    private Dictionary<int,int> selectGoodsDict=new Dictionary<int, int>();

    private List<tagItemData> filterGoodsList = new List<tagItemData>(); 
    public List<tagItemData> FilterGoodsList
    {
        get { return filterGoodsList; }
    }

    private string heroUUid;
    void InitGoodsList()
    {
        filterGoodsList.Clear();
        List<tagItemData> allGoods = NSGameData.GameData.Instance.GetItemList().ToList(); 
        for(int i=0;i<allGoods.Count;i++)
        {
            BaseItemCfg curCfg = ItemCfgHelper.instance.GetConfig(allGoods[i].modelId);
            if (curCfg == null)
            {
                continue;
            }
            // Items without a config, and items whose config gives zero enchantExp, are left out.
            if (curCfg.enchantExp == 0)
            {
                continue;
            }
            //显示所有带有经验道具
            filterGoodsList.Add(allGoods[i]);
        }

        Comparison<tagItemData> comp = (arg1, arg2) =>
        {
            // GetConfig is not null-checked here because items without a config were already
            // filtered out above.
            BaseItemCfg data1 = ItemCfgHelper.instance.GetConfig(arg1.modelId);
            BaseItemCfg data2 = ItemCfgHelper.instance.GetConfig(arg2.modelId);
            // Consume_AttachSoul items sort before all others; within a group, lower quality comes
            // first, so quality 2 sorts before 4 since 2 - 4 < 0. List.Sort is not stable, so
            // items of equal quality may change order.
            if (data1.consumeType == (int)ItemBag.ConsumeTypeDef.Consume_AttachSoul && data2.consumeType != (int)ItemBag.ConsumeTypeDef.Consume_AttachSoul)
            {
                return -1;
            }
            else if (data1.consumeType != (int)ItemBag.ConsumeTypeDef.Consume_AttachSoul && data2.consumeType == (int)ItemBag.ConsumeTypeDef.Consume_AttachSoul)
            {
                return 1;
            }
            else
            {
                return data1.quality - data2.quality;
            }
        };
        filterGoodsList.Sort(comp);

    }

    /// <summary>
    /// Sum of enchantExp over the selected counts; two of an item worth 50 each make 100.
    /// </summary>
    long virtualExp;

    public long VirtualExp
    {
        get { return virtualExp; }
    }

    public Dictionary<int, int> SelectGoodsDict
    {
        get { return selectGoodsDict; }
        set { selectGoodsDict = value; }
    }
    

    public String HeroUUid
    {
        get { return heroUUid; }
        set { heroUUid = value; }
    }

    public int GetCount(int goodsModelId)
    {
        // Unselected ids read as 0.
        if (selectGoodsDict.ContainsKey(goodsModelId))
        {
            return selectGoodsDict[goodsModelId];
        }
        return 0;
    }

    public void AddOne(int goodsModelId)
    {
        if (selectGoodsDict.ContainsKey(goodsModelId))
        {
            selectGoodsDict[goodsModelId]++;
        }
        else
        {
            selectGoodsDict.Add(goodsModelId,1);
        }
        // The count goes up even when the item has no config; in that case only the exp step is
        // skipped.
        AddExp(goodsModelId);
    }

    public void MinusOne(int goodsModelId)
    {
        if (selectGoodsDict.ContainsKey(goodsModelId))
        {
            // A key already at zero is removed without touching exp. Otherwise the count drops by
            // one and its exp is taken off, so 1 becomes 0 and the key stays until the next
            // MinusOne.
            if (selectGoodsDict[goodsModelId] <= 0)
            {
                selectGoodsDict.Remove(goodsModelId);
            }
            else
            {
                selectGoodsDict[goodsModelId]--;
                MinusExp(goodsModelId);
            }
        }
        else
        {
            return;
        }
        
    }

    private void AddExp(int goodsModelId)
    {
        BaseItemCfg cfg=ItemCfgHelper.instance.GetConfig(goodsModelId);
        if (cfg == null)
        {
            return;
        }
        virtualExp += cfg.enchantExp;
    }

    private void MinusExp(int goodsModelId)
    {
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(goodsModelId);
        if (cfg == null)
        {
            return;
        }
        virtualExp -= cfg.enchantExp;
        // Clamped so that VirtualExp never goes negative.
        virtualExp=Math.Max(virtualExp,0);
    }

    private void ResetVirtualExp()
    {
        virtualExp = 0;
    }

    private SpriteAttachItem attachItem;
    public SpriteAttachItem AttachItem
    {
        // Read from SpriteAttachHolder on every access by hero UUID and attach id, so callers see
        // the holder's current level and exp.
        get { return SpriteAttachHolder.Instance.GetSpriteAttachItem(heroUUid,attachId); }
        set { attachItem = value; }
    }
    public int AttachId
    {
        get { return attachId;} 
        set { attachId = value; }
    }
    
    public SpriteAttachCfg AttachCfg
    {
        get {
            // Keyed by the item's SpriteAttachId as a string; each access goes through AttachItem
            // and therefore through the holder.
            SpriteAttachCfg spriteCfg = SpriteAttachCfgHelper.instance.GetCfg(AttachItem.SpriteAttachId.ToString());
            return spriteCfg;
        }
    }


    public SpriteAttachLevelCost LevelCostCfg
    {
        get
        {
            SpriteAttachLevelCost cost=SpriteAttachLevelCostCfgHelper.instance.GetByPlanIdAndLv(AttachCfg.LevelCostPlanId,AttachItem.Level);
            return cost;
        }
    }

    public void Reset()
    {
        // Called on open and after a successful upgrade: clears the counts, zeroes the pending exp
        // and rebuilds the filtered list from current item data.
        selectGoodsDict.Clear();
        ResetVirtualExp();
        InitGoodsList();

    }
   
}
