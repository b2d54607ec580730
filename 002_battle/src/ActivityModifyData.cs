/*
 * Null-or-empty guards written as extension methods: each returns true only when the list,
 * dictionary or array is non-null and holds at least one element, so callers can test before
 * iterating or indexing.
 */
using System.Collections.Generic;

public static class ActivityModifyData
{
    public static bool CheckActivityModifyData(this List<ActivityModifyItem> data)
    {
        if (data != null && data.Count > 0)
        {
            return true;
        }
        return false;
    }

    public static bool CheckSubActivityRewardData(this Dictionary<int, string> data)
    {
        if (data != null && data.Count > 0)
        {
            return true;
        }
        return false;
    }

    public static bool CheckRewardString(this string[] data)
    {
        if (data != null && data.Length > 0)
        {
            return true;
        }
        return false;
    }

}
