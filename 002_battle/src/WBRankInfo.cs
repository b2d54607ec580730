/*
 * A synced ranking snapshot: the ordered hurt entries and the player's own rank, where the battle
 * view reads -1 as unranked.
 */
using System.Collections.Generic;
using DataSyn;


public class WBRankInfo
{
    string id;
    int userRank;
    List<WBHurtItem> rankList = new List<WBHurtItem>();

    public string Id => id;

    public int UserRank => userRank;

    public List<WBHurtItem> RankList => rankList;
}
