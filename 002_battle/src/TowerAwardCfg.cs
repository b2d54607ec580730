/*
 * Tower award rows are loaded once in the helper's constructor and grouped by level. A lookup
 * picks the group with the largest level not above the requested one, then searches that group for
 * a tower id.
 */
using System.Collections.Generic;
using System.Linq;
using LumenWorks.Framework.IO.Csv;
using MultiTasks;

public class TowerAwardCfg
{
	public string key;
	public int level;
	public int towerId;
	public int gold;
	public int towerCoin;
	public int count;
	public string awardId;
}

public class TowerAwardCfgHelper : ICfgHelper<TowerAwardCfgHelper, TowerAwardCfg>
{
    private Dictionary<int, List<TowerAwardCfg>> towerAwardMap = new Dictionary<int, List<TowerAwardCfg>>(); // key:level , <TowerAwardCfg>

    public TowerAwardCfgHelper ()
    {
    	LoadByPath(ConfigMgr.instance.m_TowerAwardCfg, null);
        towerAwardMap = ParseTowerAwardMapByLevel();
    }

    /// <summary>
    /// Groups rows by level and skips null entries. Returns null when GetAllCfg gives no list, and
    /// the lookup then treats the map as empty.
    /// </summary>
    private Dictionary<int, List<TowerAwardCfg>> ParseTowerAwardMapByLevel()
    {
        List<TowerAwardCfg> towerAwardCfgList = GetAllCfg();
        if (towerAwardCfgList == null)
            return null;
        
        int towerAwardNum = towerAwardCfgList.Count;
        Dictionary<int, List<TowerAwardCfg>> ret = new Dictionary<int, List<TowerAwardCfg>>(towerAwardNum);
        for (int i = 0; i < towerAwardNum; i++)
        {
            TowerAwardCfg curTowerAward = towerAwardCfgList[i];
            if (curTowerAward == null)
                continue;
            
            List<TowerAwardCfg> curLevelList;
            int level = curTowerAward.level;

            if (ret.ContainsKey(level))
            {
                curLevelList = ret[level];                
            }
            else
            {
                curLevelList = new List<TowerAwardCfg>();
                ret.Add(level, curLevelList);
            }
            ret[level].Add(curTowerAward);
        }
        return ret;
    }

    
    /// <summary>
    /// Picks the largest level key that does not exceed level. Example: keys 1, 10 and 20 with
    /// level 15 give 10. Keys of 0 or below are never chosen, and null is returned when no key
    /// fits.
    /// </summary>
    private List<TowerAwardCfg> GetTowerCfgListByLevel(int level)
    {
        if (towerAwardMap == null || towerAwardMap.Count <= 0)
        {
            return null;
        }

        Dictionary<int, List<TowerAwardCfg>>.KeyCollection keyCollection = towerAwardMap.Keys;
        int index = 0;
        foreach (int key in keyCollection)
        {
            if (key > level)
            {
                continue;
            }
            if (key > index)
            {
                index = key;
            }
        }

        if(index <= 0)
        {
            return null;
        }

        return towerAwardMap[index];
    }

    /// <summary>
    /// Returns the first row in the chosen level group with the given tower id, or null if there is
    /// none.
    /// </summary>
    public TowerAwardCfg GetLevelTowerCfgByTowerID(int level, int towerId)
    {
        List<TowerAwardCfg> tacfgList = GetTowerCfgListByLevel(level);

        if(tacfgList != null)
        {
            for(int i = 0; i < tacfgList.Count; i++)
            {
                if(tacfgList[i].towerId == towerId)
                {
                    return tacfgList[i];
                }
            }
        }
        return null;
    }
}
