/*
 * Loads an item's icon onto a GameObject by config id and returns false when no config exists.
 */
using UnityEngine;

public static class ItemUtilExt
{
    public static bool LoadItemPic(this GameObject go, int itemCfgId)
    {
        bool result = false;

        var config = ItemCfgHelper.instance.GetConfig(itemCfgId);
        if( config != null )
        {
            result = GameUtil.LoadPic(go, config.icon);
        }

        return result;
    }
}
