/*
 * Loads rank award rows and expands them into a per-rank map of item lists. After each reload,
 * formatData parses each row's award string and maps every rank from that row's offset up to the
 * next row's offset. The last row covers only its own rank. GetCfg indexes the map directly.
 */
using System;
using System.Collections.Generic;

using GameFramework;




#region cfgClass
public class WBRankAwardCfg
{
	private string id;
    private int offset;
    private int size;
    private string award;


    public int Size {get { return size; } }
    public int Rank { get { return offset; } }
    public string Award { get { return award; } }
}
#endregion
#region cfgConfigHelper
public class WBRankAwardCfgHelper : ICfgHelper<WBRankAwardCfgHelper,WBRankAwardCfg>
{
    private Dictionary<int, List<TagItemInfo>> itemMap = new Dictionary<int, List<TagItemInfo>>();

    public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_WBRankAwardCfg);
        formatData();
	}

    private void formatData()
    {
        List<WBRankAwardCfg> cfgList = GetAllCfg();
        for (int i = 0; i < cfgList.Count; i++)
        {
            int rank = cfgList[i].Rank;
            int nextRank = 0;
            if (i + 1 < cfgList.Count)
            {
                nextRank = cfgList[i + 1].Rank;
            }   

            List<TagItemInfo> itemList = new List<TagItemInfo>();
            string award = cfgList[i].Award;
            // The format is id~count pairs joined by commas, for example "101~5,102~1" gives two
            // items.
            string[] itemArray = award.Split(',');
            foreach (string itemStr in itemArray)
            {
                string[] item = itemStr.Split('~');
                TagItemInfo itemInfo = new TagItemInfo(int.Parse(item[0]), int.Parse(item[1]));
                itemList.Add(itemInfo);
            }

            // With offsets 1, 4 and 10, ranks 1-3 share the first list and 4-9 the second.
            for (int r=rank; r<nextRank; r++)
            {
                itemMap[r] = itemList;
            }

            if (nextRank == 0)
            {
                itemMap[rank] = itemList;
            }
        }

    }

    public List<TagItemInfo> GetCfg(int rankIndex)
    {        
        // A rank absent from the map throws KeyNotFoundException.
        return itemMap[rankIndex];
    }
}		
#endregion
