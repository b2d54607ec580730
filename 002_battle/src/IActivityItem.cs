/*
 * Read-only contract for an activity entry: title, main type, config ID, two icons, grouped item
 * IDs, and an Open call that returns a bool.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IActivityItem
{
    string Title
    {
        get;
    }

    ActivityMainType MainType
    {
        get;
    }

    string CfgId
    {
        get;
    }

    bool Open();

    List<string> GroupItems
    {
        get;
    }

    string Icon
    {
        get;
    }
    string Icon2
    {
        get;
    }
}
