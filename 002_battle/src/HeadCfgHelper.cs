/*
 * Static lookups over CONFIG_setting.headCfg by key, by spriteId, or by career and sex. Each
 * search returns the first match in table order and logs a config error when nothing matches.
 */
using System;

public class HeadCfgHelper
{
    private static HeadCfgHelper _ins;

    /// <summary>
    /// Created lazily on first access; the class has no instance fields, and every lookup is
    /// static.
    /// </summary>
    public static HeadCfgHelper instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new HeadCfgHelper();
            }
            return _ins;
        }
    }

	public  HeadCfgHelper ()
	{
	}

    public static CONFIG_setting.headCfg GetHeadCfg(string id){
        return CONFIG_setting.headCfg.GetByKey(id);
    }

    public static CONFIG_setting.headCfg GetHeadCfgByImageId(string imageId) {
        // An entry with a null spriteId would throw here, since Equals is called on the entry's
        // value, not on imageId.
        var headCfg = CONFIG_setting.headCfg.Values().Find(item => item.spriteId.Equals(imageId));
        if (headCfg == null) {
            GameUtil.ConfigErrorLog("HeadCfgAssets/Config/setting/headCfg.json 没有imageId为" + imageId + "的值");
        }
        return headCfg;
    }

    /// <summary>
    /// sex defaults to eSex.men, and both career and sex must match; the error message reports only
    /// the career.
    /// </summary>
    public static CONFIG_setting.headCfg GetHeadCfgByCarrer(int carrer, int sex = (int)eSex.men)
    {
        var headCfg = CONFIG_setting.headCfg.Values().Find(item => item.career == carrer && item.sex== sex);
        if (headCfg == null)
        {
            GameUtil.ConfigErrorLog("HeadCfgAssets/Config/setting/headCfg.json 没有carrer为" + carrer + "的值");
        }
        return headCfg;
    }
}
