/*
 * Decides whether an activity icon is unlocked at a player level by finding its row in the
 * ActivityIconUnlock table, which Values() loads on first use; an icon with no row counts as
 * unlocked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CONFIG_ActivityIconUnlock;

public class ActivityIconUnlockHelper
{
    // Icon types as the text-number form that CheckActivityIconActiveByInt reads (eActivityIcon values).
    public const int ACTIVITY_BTN_TYPE_LOGIN = (int)eActivityIcon.loginReward;
    public const int ACTIVITY_BTN_TYPE_FIRSTRECHARGE = (int)eActivityIcon.recharge;
    public const int ACTIVITY_BTN_TYPE_OPEN = (int)eActivityIcon.activity;
    public const int ACTIVITY_BTN_TYPE_SIGN = (int)eActivityIcon.sign;
    public const int ACTIVITY_BTN_TYPE_OPENSERVER_7DAY = (int)eActivityIcon.sevenDays;
    public const int ACTIVITY_BTN_TYPE_SHENGONGBAO = (int)eActivityIcon.shengongbao;

    public static bool CheckActivityIconActiveByInt(string iconType, int level)
    {
        // int.Parse throws on text that isn't an integer, so iconType must hold the number of an
        // eActivityIcon value.
        return CheckActivityIconActive((eActivityIcon)int.Parse(iconType), level);
    }

    public static bool CheckActivityIconActive(eActivityIcon iconType, int level)
    {
        IEnumerable<ActivityIconUnlock> enumerable = ActivityIconUnlock.Values();
        foreach (ActivityIconUnlock data in enumerable)
        {
            if(data.IconType == (int)iconType)
            {
                // The first matching row decides: an ActiveLevel of 10 gives false at level 9 and
                // true at level 10.
                if (level < data.ActiveLevel)
                    return false;
                else
                    return true;
            }
        }

        return true;
    }
}
