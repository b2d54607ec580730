
/// <summary>
/// Holds a read-only row of attribute data strings for one planId and level.
/// </summary>
public class FixExpEquipLevelCfg
{
    public readonly string id;
    public readonly int planId;
    public readonly int level;
    public readonly string attrData;
    public readonly string precentAttrData;
}
