/*
 * Holds the client-side state of one growth fund activity and its reward entries, filled from
 * synced data through the SynItem base. Title, icons and main type are read on each access from
 * the basic config looked up by cfgId, so they follow reloads of that table.
 * ActivityGrowthFundSubItem carries one reward entry's config id and whether it has been claimed.
 */
using DataSyn;
using System;
using System.Collections.Generic;

public class ActivityGrowthFundItem : SynItem, IActivityItem
{
    private string id;
    private string userId;
    private string cfgId;
    private bool closed;
    private bool hasViewed;
    private bool bought;
    private int boughtCount = new int();
    private List<ActivityGrowthFundSubItem> subItemList = new List<ActivityGrowthFundSubItem>();
    
    public int BoughtCount
    {
        get
        {
            return this.boughtCount;
        }
    }
    public string UserId
    {
        get
        {
            return this.userId;
        }
    }
    public bool Closed
    {
        get
        {
            return this.closed;
        }
    }
    public List<ActivityGrowthFundSubItem> SubItemList
    {
        get
        {
            return this.subItemList;
        }
    }
    public bool HasViewed
    {
        get
        {
            return this.hasViewed;
        }
    }
    public bool Bought
    {
        get
        {
            return this.bought;
        }
    }
    public string Id
    {
        get
        {
            return this.id;
        }
    }
    public string Title
    {
        get
        {
            return this.m_CurCfg.Title;
        }
    }
    /// <summary>
    /// Config Type 1 maps to the gift type. Every other value, including the Type 2 that the holder
    /// reads its bought count from, maps to the reward type.
    /// </summary>
    public ActivityMainType MainType
    {
        get
        {
            if (this.m_CurCfg.Type == 1)
            {
                return ActivityMainType.GROWTHFUND_GIFT;
            }
            return ActivityMainType.GROWTHFUND_REWARD;
        }
    }
    public string CfgId
    {
        get
        {
            return this.cfgId;
        }
    }

    /// <summary>
    /// The activity is open only when it is not closed and has at least one sub item; a null or
    /// empty list keeps it closed.
    /// </summary>
    public bool Open()
    {
        return !this.closed && this.subItemList != null && this.subItemList.Count > 0;
    }
    
    /// <summary>
    /// This activity has no grouped items, so the property returns null.
    /// </summary>
    public List<string> GroupItems
    {
        get
        {
            return null;
        }
    }
    
    public string Icon
    {
        get
        {
            return this.m_CurCfg.Icon;
        }
    }
    public string Icon2
    {
        get
        {
            return this.m_CurCfg.Icon2;
        }
    }
    /// <summary>
    /// Looked up on every access, so callers that read it several times do several lookups.
    /// </summary>
    public GrowthFundBasicCfg m_CurCfg
    {
        get
        {
            return ICfgHelper<GrowthFundBasicCfgHelper, GrowthFundBasicCfg>.instance.GetCfg(this.cfgId);
        }
    }
}
public class ActivityGrowthFundSubItem
{
    public string CfgId
    {
        get
        {
            return cfgId;
        }
    }

    public bool IsGet
    {
        get
        {
            return isGet;
        }
    }

    private string cfgId;
    private bool isGet;
}
