
/// <summary>
/// Holds a read-only row for one planId and star, with a separate cost type and count for raising
/// and for lowering the star, plus attribute strings.
/// </summary>
public class FixExpEquipStarCfg
{
    public readonly string id;
    public readonly int planId;
    public readonly int star;
    public readonly int upCostType;
    public readonly int upCount;
    public readonly string itemsNeedStr;
    public readonly int downCostType;
    public readonly int downCount;
    public readonly string attrData;
    public readonly string precentAttrData;
}
