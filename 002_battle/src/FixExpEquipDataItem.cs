
/// <summary>
/// Synced equipment item filled by DataSynHelper.ToObject in FixExpEquipDataItemHolder, holding its
/// ID, owner, config ID, level, quality, star, slot and exp, all read-only.
/// </summary>
public class FixExpEquipDataItem : SynItem
{
    #region member properties
    /// <summary>
    /// The holder matches items by this ID when it replaces one.
    /// </summary>
    string id;

    string ownerId;

    string cfgId;

    int level;

    int quality;

    int star;

    /// <summary>
    /// The holder keeps each owner's items sorted by this slot, in ascending order.
    /// </summary>
    int slot;

    int exp; //升级所消耗的经验值
             #endregion
             #region accessor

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

    public int Exp
    {
        get
        {
            return exp;
        }
    }
    #endregion
}
