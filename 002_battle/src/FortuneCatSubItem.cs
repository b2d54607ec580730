/// <summary>
/// Read-only holder for one sub-entry's values; Cfg looks up its config row by cfgId on every
/// access instead of caching it.
/// </summary>
public class FortuneCatSubItem
{
    string cfgId;
    string cost;
    string getGold;
    int num;

    public string CfgId { get { return cfgId; } }

    public string GetGold { get { return getGold; } }

    public string Cost { get { return cost; } }

    public int Num { get { return num; } }

    public ActivityFortuneCatTypeSubCfg Cfg { get { return ICfgHelper<ActivityFortuneCatSubCfgHelper, ActivityFortuneCatTypeSubCfg>.instance.GetCfg(cfgId); } }
}
