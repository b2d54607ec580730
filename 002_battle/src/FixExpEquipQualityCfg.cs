
/// <summary>
/// Holds a read-only row for one planId and quality: the required level, a cost type and count, the
/// needed items and attribute strings.
/// </summary>
public class FixExpEquipQualityCfg
{
    public readonly string id;
    public readonly int planId;
    public readonly int quality;
    public readonly int levelNeed;
    public readonly int costType;
    public readonly int costCount;
    public readonly string itemsNeedStr;
    public readonly string attrData;
    public readonly string precentAttrData;
}
