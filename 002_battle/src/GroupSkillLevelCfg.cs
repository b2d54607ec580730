/// <summary>
/// Public-field row for one level of one group skill, with its description texts, its research
/// supply cost and its study contribution cost.
/// </summary>
public class GroupSkillLevelCfg
{
    public int uniqueId;
    public int skillId;
    public int skillLevel;
    public string skillDesc;
    public string researchCondationDesc;
    public int researchNeedSupply;
    public int studyNeedContribution;
}
