/*
 * Describes a rate-type activity entry whose title, icons, level limit and time window come from
 * ActivityRateTypeCfg, looked up by cfgId on each access. Open uses the server's vice-time
 * override for this id and version when one exists, and otherwise the config's ad start and end
 * times. It also requires the player's level to reach LevelLimit.
 */
using System;
using System.Collections.Generic;

public class ActivityRateTypeItem : SynItem, IActivityItem
{
    private string id;
    private string cfgId;
    private string title;
    private string titleBG;
    private string subTitle;
    private GoToType goToType;
    private int sort;

    public string Id
    {
        get { return id; }
    }

    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    public string Title
    {
        get { return Cfg.Title; }
    }

    public string TitleBG
    {
        get { return titleBG; }
    }

    public string SubTitle
    {
        get { return subTitle; }
    }

    public GoToType GoToType
    {
        get { return goToType; }
    }

    public int Sort
    {
        get { return sort; }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.RATE_TYPE; }
    }

    public ActivityRateTypeCfg Cfg
    {
        get { return ActivityRateTypeCfgHelper.instance.GetCfg(cfgId); }
    }

    public bool Open()
    {
        long startTime = 0;
        long endTime = 0;
        
        bool blnTime;
        if (!ActivityModifyDataHolder.Instance.GetActivityViceTime(cfgId, Cfg.Version, out startTime, out endTime))
        {
            startTime = Cfg.AdStartTime;
            endTime = Cfg.AdEndTime;
        }
        // Half-open window: with start 100 and end 200, a server time of 199 counts as open and
        // 200 does not.
        blnTime = startTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < endTime;
        bool blnLevel = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
        return blnTime && blnLevel;
    }

    public List<string> GroupItems
    {
        get { return null; }
    }

    public string Icon
    {
        get { return Cfg.Icon; }
    }

    public string Icon2
    {
        get { return Cfg.Icon2; }
    }
}
