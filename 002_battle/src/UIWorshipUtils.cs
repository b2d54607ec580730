/*
 * Counts the entries in a worship list that have canReceive set; an empty list gives 0.
 */
using System.Collections.Generic;
using WorshipService;

public class UIWorshipUtils 
{
    public static int GetWorshipperdCount(List<WorshipInfo> list)
    {
        var count = 0;
        foreach(var pInfo in list)
        {
            if (pInfo.canReceive)
                count++;
        }
        return count;
    }
}
