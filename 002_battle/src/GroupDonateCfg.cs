/// <summary>
/// Read-only row describing one donation option: what is donated (item type and amount), what it
/// rewards (personal contribution, group supply and group exp), its icons and its unlock text and
/// label. GroupDonateCfgHelper.getAll returns every row, and its GetByFieldName reads a field of a
/// row by the field's name.
/// </summary>
public class GroupDonateCfg
{
    private int donateId;
    private string unlockStr;
    private string bgIcon;
    private string titleIcon;
    private int donateItemType;
    private int donateVal;
    private int rewardContribution;
    private int rewardGroupSupply;
    private int rewardGroupExp;
    private string unlockTip;
    private string unlockLabel;
    private int donateType;

    public string UnlockLabel { get { return unlockLabel; } }

    public int DonateId { get { return donateId; } }
    public string UnlockStr { get { return unlockStr; } }
    public string BgIcon { get { return bgIcon; } }
    public string TitleIcon { get { return titleIcon; } }
    public int DonateItemType { get { return donateItemType; } }
    public int DonateVal { get { return donateVal; } }
    public int RewardContribution { get { return rewardContribution; } }
    public int RewardGroupSupply { get { return rewardGroupSupply; } }
    public int RewardGroupExp { get { return rewardGroupExp; } }
    public string UnlockTip { get { return unlockTip; } }
    public int DonateType { get { return donateType; } }
}
