/*
 * Describes one page of the server list: its id, its name and the zone ids parsed from the
 * comma-separated pageServer string in AccountLogin.ServerPageInfo.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ServerPage
{
    private int pageId;
    private string pageName;
    private List<int> zoneIds = new List<int>();

    public int PageId
    {
        get { return pageId; }
        set { pageId = value; }
    }

    public string PageName
    {
        get { return pageName; }
        set { pageName = value; }
    }

    public List<int> ZoneIds
    {
        get
        {
            return zoneIds;
        }
        set
        {
            zoneIds = value;
        }
    }

    /// <summary>
    /// Entries that fail int.TryParse are skipped, so "3,5,x,7" yields zone ids 3, 5 and 7. zoneIds
    /// is not cleared here, so a second Init adds to the ids from the first call.
    /// </summary>
    public void Init(AccountLogin.ServerPageInfo pageInfo)
    {
        this.pageId = pageInfo.pageId;
        this.pageName = pageInfo.pageName;
        string serverIdStr = pageInfo.pageServer;
        if (!serverIdStr.isEmpty())
        {
            string[] serverIdList = serverIdStr.Split(',');
            int serverId;
            foreach (string id in serverIdList)
            {
                bool success = int.TryParse(id, out serverId);
                if (success) 
                {
                    zoneIds.Add(serverId);
                }
            }
        }
    }
}
