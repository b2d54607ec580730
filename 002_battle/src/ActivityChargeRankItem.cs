/*
 * Represents one synced charge-rank activity entry, tied to its configuration by cfgId. Every
 * display property and the Open check look the config up through ActivityChargeRankCfgHelper on
 * each access. FinishCount returns the stored count, which the rank view shows as the player's
 * charged amount.
 */
using System.Collections.Generic;
public class ActivityChargeRankItem : SynItem, IActivityItem
{
    private int id;
    private string cfgId;
    private int version;
    private int finishCount;
    private bool hasViewed;

    public ActivityChargeRankCfg Cfg
    {
        // Looked up by cfgId on every access rather than cached, so a config reload is seen at
        // once.
        get { return ActivityChargeRankCfgHelper.instance.GetCfg(cfgId); }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.CHARGE_RANK; }
    }

    /// <summary>
    /// Uses the configured window, or the server's override of it as the view's countdown does, with
    /// the end instant excluded, plus the level limit.
    /// </summary>
    public bool Open()
    {
        long startTime = 0;
        long endTime = 0;
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version, out startTime, out endTime))
        {
            startTime = Cfg.StartTime;
            endTime = Cfg.EndTime;
        }
        bool blnTime = startTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < endTime;
        bool blnLevel = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
        return blnTime && blnLevel;
    }

    public string Id
    {
        // Returned as its decimal string form.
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
        // Always null: this activity has no grouped items.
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

    public int FinishCount
    {
        get { return finishCount; }
    }
}
