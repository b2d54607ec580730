/*
 * Links an item id to a list of drop entries and a list of apply entries. Both lists start empty,
 * and their setters replace them with the caller's list objects.
 */
using System.Collections.Generic;

public class ItemDropAndApplyTemplate
{

    private int itemID;

    private List<DropInfo> dropInfoList = new List<DropInfo>();

    private List<ApplyInfo> applyData = new List<ApplyInfo>();

    public List<ApplyInfo> ApplyData
    {
        get { return applyData; }
        set { applyData = value; }
    }

    public int ItemID
    {
        get
        {
            return itemID;
        }

        set
        {
            itemID = value;
        }
    }

    /// <summary>
    /// The getter returns the list itself, so callers can add entries without using the setter.
    /// </summary>
    public List<DropInfo> DropInfoList
    {
        get
        {
            return dropInfoList;
        }

        set
        {
            dropInfoList = value;
        }
    }

}
