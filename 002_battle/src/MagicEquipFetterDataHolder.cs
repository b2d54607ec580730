/*
 * Tracks the synced magic-equip fetter item and derives two lookup tables from it, plus a change
 * event. Syn snapshots the current item, lets SynDataListHolder apply the message, and then, on
 * success and only when the list is non-empty, rebuilds both dictionaries and compares the
 * snapshot with the new item. On the first such sync the snapshot is replaced by the new data, so
 * the initial load raises no change event. Only the first item in the holder's list is consulted.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class MagicEquipFetterDataHolder
{
    public static MagicEquipFetterDataHolder Instance => SingletonPool.Get<MagicEquipFetterDataHolder>();

    /// <summary>
    /// Applies incoming sync messages. The rest of the class reads only element 0 of its item list.
    /// </summary>
    private readonly SynDataListHolder<SynMagicEquipFetterData> dataListHolder = new SynDataListHolder<SynMagicEquipFetterData>();

    /// <summary>
    /// Set after the first successful sync that brings data; it suppresses the change event for
    /// that load.
    /// </summary>
    private bool isFirstInitFinish = false;
    /// <summary>
    /// Snapshot of the item taken before each sync, compared with the new item in MartActiveFetter.
    /// </summary>
    private SynMagicEquipFetterData oldData;
    
    /// <summary>
    /// Maps the key from GenDictKey(HeroModelID, SubType) to a fetter id of type HeroAndMagic.
    /// </summary>
    private readonly Dictionary<string, int> magicFetterDict = new Dictionary<string, int>();
    /// <summary>
    /// Same mapping as magicFetterDict, for fetters of type HeroAndFixEquip.
    /// </summary>
    private readonly Dictionary<string, int> fixEquipFetterDict = new Dictionary<string, int>();
    
    public Dictionary<string,int> MagicFetterDict => magicFetterDict;
    public Dictionary<string,int> FixEquipFetterDict => fixEquipFetterDict;

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        BeforeSyn();
        var isSucc = dataListHolder.Syn(msgDataSyn);
        AfterSyn(isSucc);
        return isSucc;
    }

    /// <summary>
    /// Returns null when the holder has no items; otherwise it returns the first item.
    /// </summary>
    public SynMagicEquipFetterData GetSynData()
    {
        var synDatas = dataListHolder.getItemList();
        if (synDatas.Count == 0)
        {
            return null;
        }

        return dataListHolder.getItemList()[0];
    }
    
    private void BeforeSyn()
    {
        oldData = GetSynData();
    }

    private void AfterSyn(bool isSucc)
    {
        if (!isSucc)
        {
            return;
        }

        if (dataListHolder.getItemList().Count == 0)
        {
            return;
        }

        // On the first load, oldData becomes the new data, so the comparison in MartActiveFetter
        // finds no difference.
        if (!isFirstInitFinish)
        {
            oldData = GetSynData();
            isFirstInitFinish = true;
        }

        ResetFetterDict();
        MartActiveFetter();
    }


    /// <summary>
    /// Rebuilds both tables from scratch. Ids with no config entry, or whose type is neither
    /// fix-equip nor magic, are skipped. When two ids produce the same key, the later id in
    /// FetterIDs wins.
    /// </summary>
    private void ResetFetterDict()
    {
        fixEquipFetterDict.Clear();
        magicFetterDict.Clear();
		
        var cachedHolder = GetSynData();
        for (int i=0;i<cachedHolder.FetterIDs.Count;i++)
        {
            var equipFetterConditionData = ICfgHelper<FetterMagicEquipConditionCfgHelper, FetterMagicEquipConditionCfg>.instance.GetCfg(cachedHolder.FetterIDs[i].ToString());
            if (equipFetterConditionData == null)
            {
                continue;
            }
            
            var dictKey = FetterMagicEquipConditionCfgHelper.instance.GenDictKey(
                equipFetterConditionData.HeroModelID,
                equipFetterConditionData.SubType);
            
            if (equipFetterConditionData.Type == (int)FetterType.HeroAndMagic)
            {
                magicFetterDict[dictKey] = cachedHolder.FetterIDs[i]; 
            } 
            else if (equipFetterConditionData.Type == (int) FetterType.HeroAndFixEquip)
            {
                fixEquipFetterDict[dictKey] = cachedHolder.FetterIDs[i];
            }
        }
    }
    
    /// <summary>
    /// 比较之前的搭配ID，得到搭配激活情况
    /// </summary>
    private void MartActiveFetter()
    {
        //没有老的装备羁绊数据过来
        if (oldData == null)
        {
            // Nothing to compare against, for example before any data has arrived.
            return;
        }

        var cachedHolder = GetSynData();

        //获取旧的搭配ID列表
        var oldFetters = oldData.FetterIDs.Except(cachedHolder.FetterIDs).ToList();
        //获取新的搭配ID列表
        var newFetters = cachedHolder.FetterIDs.Except(oldData.FetterIDs).ToList();

        // Only the first new id is reported. With old [10,11] and new [11,12], the event is (12,
        // type, 10). With old [10] and new [10,12], the old-side list is empty and the event is
        // (12, type, 0).
        if (newFetters.Count == 0)
        {
            return;
        }
        
        var cfg = FetterMagicEquipConditionCfgHelper.instance.GetCfg(newFetters[0].ToString());
        if (cfg == null)
        {
            return;
        }
        
        // Any config type other than HeroAndFixEquip is reported as HeroAndMagic.
        var fetterType = (cfg.Type == (int) FetterType.HeroAndFixEquip)
            ? FetterType.HeroAndFixEquip
            : FetterType.HeroAndMagic;
        
        if (oldFetters.Count == 0)
        {
            FetterIdChangeMgr.Instance.AddFetterChange(new FetterIdChangeInfo(newFetters[0], fetterType, 0));
        }
        else
        {
            FetterIdChangeMgr.Instance.AddFetterChange(new FetterIdChangeInfo(newFetters[0], fetterType, oldFetters[0]));
        }
    }
}
