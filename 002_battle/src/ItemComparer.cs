/*
 * Orders bag items for List.Sort through one shared instance whose ComparatorNewState flag the
 * caller sets before sorting. When the flag is on and exactly one of the two items is new, the new
 * item sorts first; all other pairs sort by ascending config priority, and a pair where either
 * item lacks a config compares as equal.
 */
using System.Collections.Generic;
using UnityEngine;

internal class ItemComparer : IComparer<tagItemData>
{
    private ItemComparer() {}

    private static readonly ItemComparer instance = new ItemComparer();

    public static ItemComparer Instance
    {
        get
        {
            return instance;
        }
    }

    public bool ComparatorNewState { get; set; }

    public int Compare(tagItemData t1, tagItemData t2)
    {
        bool isNew1, isNew2;
        if (ComparatorNewState)
        {
            isNew1 = t1.NewState;
            isNew2 = t2.NewState;
            // XOR is true only when exactly one item is new; when both or neither are new, the
            // comparison falls through to priority.
            if( (isNew1 ^ isNew2))
            {
                if (isNew1)
                    return -1;
                if (isNew2)
                    return 1;
                return 0;
            }
        }

        BaseItemCfg cfg1 = ItemCfgHelper.instance.GetConfig(t1.modelId);
        BaseItemCfg cfg2 = ItemCfgHelper.instance.GetConfig(t2.modelId);
        if( cfg1 == null || cfg2 == null )
        {
            return 0;
        }
        // Ascending priority by subtraction; for example, priorities 3 and 7 give -4, so the first
        // item sorts earlier.
        return cfg1.priority - cfg2.priority;
    }
}
