/*
 * Read-only record for one norm-mode equipment piece, built from sync JSON by
 * DataSynHelper.ToObject in FixNormEquipDataItemHolder; none of its fields has a setter here.
 */
using UnityEngine;
public class FixNormEquipDataItem : SynItem
{
    private string id;
    private string ownerId;
    private string cfgId;
    private int level;
    private int quality;
    private int star;
    /// <summary>
    /// Sort key: the holder keeps each owner's list ordered by ascending slot.
    /// </summary>
    private int slot;
    public string Id
    {
        get
        {
            return id;
        }
    }
    public string OwnerId
    {
        get
        {
            return ownerId;
        }
    }
    public string CfgId
    {
        get
        {
            return cfgId;
        }
    }
    public int Level
    {
        get
        {
            return level;
        }
    }
    public int Quality
    {
        get
        {
            return quality;
        }
    }
    public int Star
    {
        get
        {
            return star;
        }
    }
    public int Slot
    {
        get
        {
            return slot;
        }
    }
}
