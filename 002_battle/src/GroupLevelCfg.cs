/// <summary>
/// Read-only row for one group level: its member cap, the exp it needs and a comma-separated
/// GuildIconName list, which GroupLevelCfgHelper.GetGroupNameSet splits into an array.
/// </summary>
public class GroupLevelCfg
{
    private int key;
    private int level;
    private int maxMemberLimit;
    private int needExp;
    private string guildIconName;
    public int Key { get { return key; } }
    public int Level { get { return level; } }
    public int MaxMemberLimit { get { return maxMemberLimit; } }
    public int NeedExp { get { return needExp; } }

    public string GuildIconName { get { return guildIconName; } }
}
