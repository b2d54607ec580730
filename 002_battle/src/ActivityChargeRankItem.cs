using System.Collections.Generic;
/// <summary>
/// Synced charge-rank activity state; display fields come from ActivityChargeRankCfg looked up by
/// cfgId.
/// </summary>
public class ActivityChargeRankItem : SynItem, IActivityItem
{
    private int id;
    private string cfgId;
    private int version;
    private int finishCount;
    private bool hasViewed;

    public ActivityChargeRankCfg Cfg
    {
        get { return ActivityChargeRankCfgHelper.instance.GetCfg(cfgId); }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.CHARGE_RANK; }
    }

    /// <summary>
    /// Uses only the configured window, with the end instant excluded, plus the level limit.
    /// </summary>
    public bool Open()
    {
        bool blnTime = Cfg.StartTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < Cfg.EndTime;
        bool blnLevel = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
        return blnTime && blnLevel;
    }

    public string Id
    {
        get { return id.ToString(); }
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
        get { return Cfg.TitleBG; }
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

    /// <summary>
    /// Shown as the player's own total on the ranking view.
    /// </summary>
    public int FinishCount
    {
        get { return finishCount; }
    }
}
