/*
 * Finds a hero among this month's sign-in rewards by checking each day's sign row against the role
 * table.
 */
using System;

using ConfigHelper;
using CONFIG_sign;
using CONFIG_role;

//签到配置
public class SignCfgHelper
{
    public const int ShowItemType_Item = 1;
    public const int ShowItemType_Role = 2;

    /// <summary>
    /// 检测每月签到的档次的配置中显示的物品是否ID不对
    /// </summary>
    public static RoleCfg CheckHeroID()
    {
        RoleCfg Hero = null;

        DateTime time = DateTime.Today;
        int year = time.Year;
        int month = DateTime.Today.Month;

        int totalDaysOfCurrentMonth = DateTime.DaysInMonth(year, month);
        //遍历当月的档次
        for (int i = 0; i < totalDaysOfCurrentMonth; ++i)
        {
            // Keys are year_month_day without zero padding, so day 7 of month 3 ends in "_3_7".
            string key = year + "_" + month + "_" + (i + 1);
            sign cfg = sign.GetByKey(key);
            if(cfg != null)
            {
                RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(cfg.itemID);
                if (roleCfg != null)
                {
                    // Later days overwrite earlier ones, so the result is the last matching day,
                    // or null if none matches.
                    Hero = roleCfg;
                }
            }
        }

        return Hero;
    }
}
