/*
 * Describes where an item can be obtained, with rows loaded when ItemGainCfgHelper is constructed,
 * using a path held in ConfigMgr. GetTrialList turns the trial text into EquipItemGainDataTrial
 * objects, and GetItemGainCfg looks rows up by item id.
 */
using System.Collections.Generic;

public class ItemGainCfg
{
    public int itemId;
    public string levelIds;
    public string gainDesc;
    public string trial;
    public string shop;
    public string unlink;

    public List<EquipItemGainDataTrial> GetTrialList()
    {
        if (trial == string.Empty || trial == null)
        {
            return new List<EquipItemGainDataTrial>();
        }
        else 
        {
            // trial holds comma-separated entries of the form level_minute_times: "5_30_2,8_60_1"
            // gives (5, 30, 2) and (8, 60, 1). A non-number makes int.Parse throw, and an entry
            // with fewer than three parts throws on indexing.
            string[] trialLists = trial.Split(new char[] { ',' });
            var trialList = new List<EquipItemGainDataTrial>();
            for (int i = 0; i < trialLists.Length; i++)
            {
                string onetrial = trialLists[i];
                string[] datas = onetrial.Split(new char[] { '_' });
                int level = int.Parse(datas[0]);
                int minute = int.Parse(datas[1]);
                int trialtimes = int.Parse(datas[2]);
                EquipItemGainDataTrial t = new EquipItemGainDataTrial(level, minute, trialtimes);
                trialList.Add(t);
            }
            return trialList;
        }
    }
}

public class ItemGainCfgHelper : ICfgHelper<ItemGainCfgHelper, ItemGainCfg>
{
    public ItemGainCfgHelper()
    {
        LoadByPath(ConfigMgr.instance.m_ItemGain, null);
    }

    public ItemGainCfg GetItemGainCfg(int itemId)
    {
        // Rows are looked up by the decimal text of the id, so 1001 looks up "1001".
        return GetCfg(itemId.ToString());
    }
}
