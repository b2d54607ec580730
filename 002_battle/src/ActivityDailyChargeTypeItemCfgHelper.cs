/*
 * Loads the daily-recharge activity configs and picks out the sub-item configs that belong to the
 * activity's current day.
 */
using System;
using System.Collections.Generic;
public class ActivityDailyChargeTypeItemCfgHelper : ICfgHelper<ActivityDailyChargeTypeItemCfgHelper, ActivityDailyChargeTypeItemCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityDailyChargeTypeCfg, null);
    }

    public List<ActivityDailyChargeTypeSubItemCfg> GetCurOpenItem(string cfgID)
    {
        List<ActivityDailyChargeTypeSubItemCfg> retList = new List<ActivityDailyChargeTypeSubItemCfg>();
        List<ActivityDailyChargeTypeSubItemCfg> subCfgList = ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>.instance.GetCfgSubItems(cfgID);
        ActivityDailyChargeTypeItemCfg activityCfg = GetCfg(cfgID);
        long curServerTime = TimeUtil.GetServerTime();
        long activityStartTimeStamp = GetStartTimeByStr(activityCfg.StartTime);
        // Gives the day number counted from midnight of the start date, at 86400 seconds per day.
        // For example, 90000 seconds after the start gives 90000/86400 = 1, so day 2. Before the
        // start, less than one day back truncates to day 1.
        int dayInterval = (int)(curServerTime-activityStartTimeStamp)/86400 + 1;
        // From the eighth day on, the day-7 sub-items keep being shown.
        if (dayInterval > 7)
            dayInterval = 7;
        
        foreach (ActivityDailyChargeTypeSubItemCfg subCfg in subCfgList)
        {
            //当天的子项
            if (subCfg.Day == dayInterval.ToString())
            {
                retList.Add(subCfg);
            }
        }

        return retList;
    }

    /// <summary>
    /// Expects at least eight leading digits in yyyyMMdd form. A shorter or non-numeric string
    /// makes Substring or int.Parse throw.
    /// </summary>
    public static long GetStartTimeByStr(string dateStr)
    {
        int year = int.Parse(dateStr.Substring(0, 4));
        int month = int.Parse(dateStr.Substring(4, 2));
        int day = int.Parse(dateStr.Substring(6, 2));
        DateTime startDate = new DateTime(year, month, day, 0, 0, 0, 0);
        return TimeUtil.GetTimeStamp(startDate);
    }
}
