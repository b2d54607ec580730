/*
 * Loads guild icon textures through AssetManager, resolving an icon id to a directory and file
 * name via GroupIconCfg.
 */
using UnityEngine;


public class GroupUtil
{

    //读取公会图标
    public static Texture LoadGroupIcon(string pathDir, string pathName)
    {
        return AssetManager.Instance.LoadRes(pathDir + pathName, typeof(Texture2D)) as Texture2D;
    }

    /// <summary>
    /// An id that fails to parse, or parses to 0, falls back to the default icon, which is config
    /// entry 1.
    /// </summary>
    public static Texture LoadGroupIcon(string iconId)
    {
        int iconid = 0;
        int.TryParse(iconId, out iconid);
        if (iconid == 0)
        {
            return LoadDefaultGroupIcon();
        }
        GroupIconCfg cfg = ICfgHelper<GroupIconCfgHelper, GroupIconCfg>.instance.GetCfgByIconId(iconid);
        return AssetManager.Instance.LoadRes(cfg.PathDir + cfg.PathName, typeof(Texture2D)) as Texture2D;
    }

    public static Texture LoadDefaultGroupIcon()
    {
        GroupIconCfg cfg = ICfgHelper<GroupIconCfgHelper, GroupIconCfg>.instance.GetCfgByIconId(1);
        return AssetManager.Instance.LoadRes(cfg.PathDir + cfg.PathName, typeof(Texture2D)) as Texture2D;
    }

}
