using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CONFIG_ActivityIconUnlock;

public class ActivityIconUnlockHelper
{
    public static bool CheckActivityIconActiveByInt(string iconType, int level)
    {
        return CheckActivityIconActive((eActivityIcon)int.Parse(iconType), level);
    }

    public static bool CheckActivityIconActive(eActivityIcon iconType, int level)
    {
        IEnumerable<ActivityIconUnlock> enumerable = ActivityIconUnlock.Values();
        foreach (ActivityIconUnlock data in enumerable)
        {
            if(data.IconType == (int)iconType)
            {
                if (level < data.ActiveLevel)
                    return false;
                else
                    return true;
            }
        }

        return true;
    }
}
