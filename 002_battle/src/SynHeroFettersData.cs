/*
 * Sync data shapes for hero fetters: a hero model id and a map from fetter id to its condition
 * list. GetMatchFettersId returns the first entry of a fetter's condition list, or -1.
 */
using System.Collections.Generic;

public class SynConditionData
{
    private List<int> conditionList;
    public List<int> SynConditionList => conditionList;
}

public class SynHeroFettersData
{
    private int heroModelId;
    public int HeroModelId => heroModelId;

    private Dictionary<int, SynConditionData> openList;
    
    public Dictionary<int, SynConditionData> OpenList => openList;


    /// <summary>
    /// Returns -1 when the map is null or empty, the key is missing, the entry is null, or its list
    /// is null or empty. For example, {7: [42, 43]} gives 42 for fetter id 7.
    /// </summary>
    public int GetMatchFettersId(int fettersId)
    {
        if (openList == null || openList.Count <= 0 || !openList.ContainsKey(fettersId))
        {
            return -1;
        }

        var conditionData = openList[fettersId];
        if (conditionData == null)
        {
            return -1;
        }

        var fetterIdList = conditionData.SynConditionList;
        if (fetterIdList == null || fetterIdList.Count <= 0)
        {
            return -1;
        }

        return fetterIdList[0];
    }
}
