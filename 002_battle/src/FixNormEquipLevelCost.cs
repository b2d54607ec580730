
/// <summary>
/// Holds a read-only row giving the cost type and cost count for one planId and level.
/// </summary>
public class FixNormEquipLevelCost
{
    public readonly string id;
    public readonly int planId;
    public readonly int level;
    public readonly int costType;
    public readonly int costCount;
}
