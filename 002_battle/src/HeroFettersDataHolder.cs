/*
 * Keeps the latest synced hero-fetter data for each hero model id and reports newly opened or
 * changed fetters to FetterIdChangeMgr. SynData parses the message options once, then dispatches
 * on the op type. UpdateList rebuilds the whole map and raises no change events. UpdateSingle
 * first compares the incoming entry with the stored one through MarkActiveAndUpdateFetters and
 * only then stores it. GetHeroFettersData reads the map. Any exception during a sync is logged and
 * makes SynData return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSyn;
using UnityEngine;

internal class HeroFettersDataHolder
{
    public static HeroFettersDataHolder Instance => SingletonPool.Get<HeroFettersDataHolder>();

    /// <summary>
    /// Keyed by HeroModelId. UpdateList swaps in a new dictionary, while UpdateSingle changes one
    /// entry in place.
    /// </summary>
    private Dictionary<int, SynHeroFettersData> heroFettersMap = new Dictionary<int, SynHeroFettersData>();

    /// <summary>
    /// Returns false for a null message or for any exception. An empty SynData list makes
    /// UpdateSingle's index 0 throw, which is caught here. Op types other than the two handled do
    /// nothing and still return true.
    /// </summary>
    public bool SynData(MsgDataSyn msgDataSyn)
    {
        if (msgDataSyn == null)
        {
            return false;
        }

        var isSucc = false;
        try
        {
            var synDataList = msgDataSyn.SynData;
            var synOpType = msgDataSyn.synOpType;
            var jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (synOpType)
            {
                case eSynOpType.UpdateList:
                    {
                        UpdateList(synDataList, jsonOpt);
                    }
                    break;
                case eSynOpType.UpdateSingle:
                    {
                        UpdateSingle(synDataList[0], jsonOpt);
                    }
                    break;
            }
        
            isSucc = true;
        }
        catch(Exception e)
        {
            Debug.LogError("HeroFettersDataHolder[SynHeroFettersData] error, ex:" + e.Message);
        }
        return isSucc;
    }

    /// <summary>
    /// A null or empty list returns early and leaves the current map untouched, so an empty list
    /// does not clear existing data.
    /// </summary>
    private void UpdateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        if (synDataList == null || synDataList.Count <= 0)
        {
            return;
        }
        Dictionary<int, SynHeroFettersData> cache = new Dictionary<int, SynHeroFettersData>(); 
        foreach (var synData in synDataList)
        {
            // Entries whose JSON parses to null are skipped rather than stored.
            var synHeroFettersData = DataSynHelper.ToObject<SynHeroFettersData>(synData.jsonData, jsonOpt);
            if (synHeroFettersData == null)
            {
                continue;
            }

            SynHeroFettersData currSynHeroFettersData = null;
            cache.TryGetValue(synHeroFettersData.HeroModelId, out currSynHeroFettersData);
            cache.Replace(synHeroFettersData.HeroModelId, synHeroFettersData);
        }
        // Assigned only after the whole list is parsed, so readers see either the old map or the
        // complete new one.
        heroFettersMap = cache;
    }

    /// <summary>
    /// The old entry must be read before Replace overwrites it, because the comparison needs both
    /// versions.
    /// </summary>
    private void UpdateSingle(SynData synData, JsonOpt jsonOpt)
    {
        var synHeroFettersData = DataSynHelper.ToObject<SynHeroFettersData>(synData.jsonData, jsonOpt);
        if (synHeroFettersData == null)
        {
            return;
        }
        
        SynHeroFettersData currSynHeroFettersData = null;
        heroFettersMap.TryGetValue(synHeroFettersData.HeroModelId, out currSynHeroFettersData);
        MarkActiveAndUpdateFetters(currSynHeroFettersData, synHeroFettersData);
        heroFettersMap.Replace(synHeroFettersData.HeroModelId, synHeroFettersData);
    }
    
    /// <summary>
    /// 标记骄成激活的标识位,
    /// </summary>
    private void MarkActiveAndUpdateFetters(SynHeroFettersData itemOld, SynHeroFettersData itemNew)
    {
        // activeIdList collects fetter keys newly present in OpenList. updateIdList collects keys
        // present in both versions whose condition list differs. For example, old keys {1,2} and
        // new keys {2,3} give active [3], and give updated [2] only if key 2's list changed.
        var activeIdList = new List<int>();
        var updateIdList = new List<int>();
        // For a hero with no stored entry, every key in the new OpenList counts as newly
        // activated.
        if (itemOld == null && itemNew != null)
        {
            foreach (var idKey in itemNew.OpenList.Keys)
            {
                if (!activeIdList.Contains(idKey))
                {
                    activeIdList.Add(idKey);    
                }
            }
        }
        else if (itemOld != null && itemNew != null)
        { 
            var oldIds = CollectionExtension.ToList(itemOld.OpenList.Keys);
            var newIds = CollectionExtension.ToList(itemNew.OpenList.Keys);

            // Except yields the new keys that are absent from the old ones, with duplicates
            // removed.
            var tempIds = newIds.Except(oldIds).ToList();
            
            for (int j = 0; j < tempIds.Count; j++)
            {
                activeIdList.Add(tempIds[j]);
            }

            foreach (var newItem in itemNew.OpenList)
            {
                if (!itemOld.OpenList.ContainsKey(newItem.Key))
                {
                    // Keys missing from the old entry were already counted as active above, so
                    // they are not also reported as updated.
                    continue;
                }

                var oldItem = itemOld.OpenList[newItem.Key];
                // The condition lists are compared element by element, so only a change in content
                // counts as changed.
                if (oldItem.SynConditionList == null || !newItem.Value.SynConditionList.SequenceEqual(oldItem.SynConditionList))
                {
                    // A missing old condition list also counts as a change.
                    updateIdList.Add(newItem.Key);
                }
            }
        }
        
        for (int j = 0; j < activeIdList.Count; j++)
        {
            // Activation events pass 0 as the third argument, while update events below pass the
            // fetter id itself.
            var fetterIdChangeInfo = new FetterIdChangeInfo(activeIdList[j], FetterType.HeroAndHero, 0);
            FetterIdChangeMgr.Instance.AddFetterChange(fetterIdChangeInfo);
        }

        for (int j = 0; j < updateIdList.Count; j++)
        {
            var fetterIdChangeInfo = new FetterIdChangeInfo(updateIdList[j], FetterType.HeroAndHero, updateIdList[j]);
            FetterIdChangeMgr.Instance.AddFetterChange(fetterIdChangeInfo);
        }
    }
    

    /// <summary>
    /// Returns null when no entry exists for the hero model id.
    /// </summary>
    public SynHeroFettersData GetHeroFettersData(int heroModelId)
    {
        if (!heroFettersMap.ContainsKey(heroModelId))
        {
            return null;
        }
        return heroFettersMap[heroModelId];
    }
}
