/// <summary>
/// Synced state of one group skill: its id and its current level.
/// </summary>
public class GroupSkillItem : SynItem
{
    private string id;
    private int level;
    public string Id { get { return id; } }
    public int Level { get { return level; } }
}
