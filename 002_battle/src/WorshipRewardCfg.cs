/// <summary>
/// One worship reward row, an item type and its reward text, loaded by its helper on construction.
/// </summary>
public class WorshipRewardCfg
{
    public eSpecialItemId rewardType;
    public string rewardStr;
}

public class WorshipRewardCfgHelper : ICfgHelper<WorshipRewardCfgHelper, WorshipRewardCfg>
{
    public WorshipRewardCfgHelper()
	{
        LoadByPath(ConfigMgr.instance.m_WorshipRewardCfg, null);
	}
}
