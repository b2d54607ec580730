/*
 * Keeps the item a sweep needs and the required count in static fields until Clear or UpdateData
 * replaces them.
 */
using UnityEngine;
using NSGameData;

public class CopySweepItemInfo
{
    static int itemID;
    static int needNum;

    public static int ItemID
    {
        get { return itemID; }
        set { itemID = value; }
    }

    public static int NeedItemNum
    {
        get
        {
            // Returns the shortfall: need 5 and own 2 gives 3, owning more gives a negative value,
            // and no item gives 0.
            if (itemID > 0)
                return needNum - NSGameData.GameData.Instance.GetItemCountByModelId(itemID);
            else
                return 0;
        }
        set { needNum = value; }
    }

    public static void Clear()
    {
        itemID = 0;
        needNum = 0;
    }

    public static void UpdateData(int _itemID, int _needNum)
    {
        itemID = _itemID;
        needNum = _needNum;
    }
}
