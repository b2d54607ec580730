/*
 * Decides whether the gold-cost prompt for sweeping should appear, using a per-user time that
 * DoNotShowGoldCost stores in PlayerPrefs. The opt-out lasts until the next 05:00 after that time,
 * and a missing or unparsable value shows the prompt.
 */
using UnityEngine;
using System;

public class CopySweepIgnoreGoldTips {
    public static bool ShowGoldCostView()
    {
        string timeStr = PlayerPrefs.GetString(GetKey());
        if (timeStr == string.Empty) return true;

        DateTime AlertTime;
        if (!DateTime.TryParse(timeStr, out AlertTime))
        {
            return true;
        }
        // Stored at 03:00 gives a cut-off of 05:00 that day; stored at 07:00 moves it to 05:00 the
        // next day.
        DateTime NowResetTime = new DateTime(AlertTime.Year,AlertTime.Month, AlertTime.Day, 5, 0, 0);
        if (AlertTime >= NowResetTime)
        {
            NowResetTime = NowResetTime.AddDays(1);
        }

        DateTime OpenTime = DateTime.Now;
        if (AlertTime < NowResetTime && OpenTime < NowResetTime)
        {
            return false;
        }
        return true;
    }

    public static void DoNotShowGoldCost()
    {
        string timeStr = System.DateTime.Now.ToString();
        PlayerPrefs.SetString(GetKey(), timeStr);
    }
    
    private static string GetKey()
    {
	    return string.Format("{0}_{1}", NSGameData.GameData.MainRole.UserId,"CopySweepIgnoreGoldTips");
    }
}
