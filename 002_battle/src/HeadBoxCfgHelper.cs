/*
 * Static lookups over CONFIG_setting.headBoxCfg. It can find an entry by key, by spriteId or by
 * spriteName, or list the spriteIds that are missing from a caller's list. The two image searches
 * scan the values in order and log a config error when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;

public class HeadBoxCfgHelper
{
	public HeadBoxCfgHelper ()
	{
	}

	public static CONFIG_setting.headBoxCfg GetHeadBoxCfg(string id){
        return CONFIG_setting.headBoxCfg.GetByKey(id);
    }

    /// <summary>
    /// Keeps table order, and an entry whose spriteId repeats is added each time. List.Contains
    /// scans unLockList once per entry, so the cost is the table size times the list size.
    /// </summary>
    public static List<string> GetLockHeadBox(List<string> unLockList)
    {
        List<string> lockList = new List<string>();
        var headBoxCfgs = CONFIG_setting.headBoxCfg.Values();
        foreach (CONFIG_setting.headBoxCfg headBoxCfg in headBoxCfgs)
        {
            if (!unLockList.Contains(headBoxCfg.spriteId))
            {
                lockList.Add(headBoxCfg.spriteId);
            }
        }
        return lockList;
    }


    public static CONFIG_setting.headBoxCfg GetHeadBoxByImageId(string imageId)
    {
        // Null or empty ids return null without a search or log, unlike GetHeadBoxByImageName,
        // which searches and logs for any input.
        if (string.IsNullOrEmpty(imageId))
        {
            return null;
        }
        var headBoxCfgs = CONFIG_setting.headBoxCfg.Values();
        CONFIG_setting.headBoxCfg headBoxCfg = headBoxCfgs.Find(_item => _item.spriteId == imageId);
        if (headBoxCfg == null)
        {
            GameUtil.ConfigErrorLog("headBoxCfg没有imageId为" + imageId + "的值");
        }
        return headBoxCfg;
    }

    public static CONFIG_setting.headBoxCfg GetHeadBoxByImageName(string imageName)
    {
        var headBoxCfgs = CONFIG_setting.headBoxCfg.Values();
        // The first entry whose spriteName equals imageName is returned; a null imageName matches
        // no entry and is logged.
        CONFIG_setting.headBoxCfg headBoxCfg = headBoxCfgs.Find(_item => _item.spriteName.Equals(imageName));
        if (headBoxCfg == null)
        {
            GameUtil.ConfigErrorLog("headBoxCfg没有imageName为" + imageName + "的值");
        }
        return headBoxCfg;
    }
}
