/// <summary>
/// Public-field row for one group skill: its id, name, type, icons, and its col and row placement.
/// </summary>
public class GroupSkillCfg
{
    public int skillId;
    public string skillName;
    public int skillType;
    public string skillIcon;
    public int col;
    public int row;
    public string discussIcon;
    public string learnIcon;
}
