/*
 * Records the latest version number per sync type and reports the versions as a list of
 * SyncVersion entries. Several related sync types share one slot, so only the last version added
 * for that group is kept.
 */
using DataSyn;
using NSGameData;
using System.Collections.Generic;

public class DataSynVersionMgr
{
    Dictionary<eSynType, int> synActionMap = new Dictionary<eSynType, int>();

    /// <summary>
    /// Example: adding FRIEND_FANSLIST_SYN with version 7 stores 7 under FRIEND_RANK_SYN, and both
    /// combination-skill kinds go under COMBINATION_SKILLS. Later calls overwrite earlier ones.
    /// </summary>
    public void add(eSynType synType, int version)
    {
        eSynType realSynType = synType;
        if (synType == eSynType.FRIEND_RANK_SYN || synType == eSynType.FRIEND_FOLLOWLIST_SYN || synType == eSynType.FRIEND_BELOVED_SYN || synType == eSynType.FRIEND_FANSLIST_SYN || synType == eSynType.FRIEND_SHENDU_CNT_SYN || synType == eSynType.FRIEND_SHENDU_RANK_SYN || synType == eSynType.FRIEND_FOLLOWING_RANK_SYN || synType == eSynType.FRIEND_ADDLIST_SYN)
        {
            realSynType = DataSyn.eSynType.FRIEND_RANK_SYN;
        }
        else if (synType == eSynType.ADD_COMBINATION_SKILLS || synType == eSynType.REPEAT_COMBINATION_SKILLS )
        {
            realSynType = DataSyn.eSynType.COMBINATION_SKILLS;
        }
        synActionMap[realSynType] = version; 
    }

    public static DataSynVersionMgr Instance
    {
        get
        {
            return NSGameData.GameData.Instance.getDataSynVersionMgr();
        }
    }

    /// <summary>
    /// Produces one entry per stored key, in dictionary enumeration order.
    /// </summary>
    public List<ReConnection.SyncVersion> getSynMsg()
    {
        List<ReConnection.SyncVersion> versionList = new List<ReConnection.SyncVersion>();
        foreach (KeyValuePair<eSynType, int> kvp in synActionMap)
        {
            ReConnection.SyncVersion version = new ReConnection.SyncVersion();
            version.type = kvp.Key;
            version.version = kvp.Value;
            versionList.Add(version);
        }

        return versionList;
    }

}
