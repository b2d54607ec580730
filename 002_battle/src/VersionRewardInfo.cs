/*
 * Record of one reward parsed by VersionRewardLogic. Id, count and icon are fixed by the
 * constructor, while ItemName alone has a setter and can change later.
 */
using GameFramework;
using UnityEngine;

public class VersionRewardInfo
{
    private int itemID;
    private int itemCount;
    private string icon;
    private string itemName;

    public VersionRewardInfo(int itemID,int itemCount,string icon,string itemName)
    {
        this.itemID = itemID;
        this.itemCount = itemCount;
        this.icon = icon;
        this.itemName = itemName;
    }

    public int ItemID { get { return itemID; } }

    public int ItemCount { get { return itemCount; } }

    public string Icon { get { return icon; } }

    public string ItemName 
    {
        get { return itemName; }
        set { this.itemName = value; }
    }

}
