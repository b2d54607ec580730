/*
 * Synced fetter item that holds an id and a list of fetter ids, starting as an empty list.
 */
using System.Collections.Generic;
using DataSyn;

/// <summary>
/// 天命羁绊
/// </summary>
public class SynMagicEquipFetterData : SynItem
{
    private string id;
    private List<int> fetterIDs = new List<int>();
    
    public string Id => id;
    public List<int> FetterIDs => fetterIDs;
}
