
/// <summary>
/// Holds a read-only row for one planId and quality: the level requirement, a cost type and count,
/// the needed items string and attribute strings, plus nine more strings, wf1 to wf9. This class
/// only stores them and does no parsing.
/// </summary>
public class FixNormEquipQualityCfg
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
    public readonly string wf1;
    public readonly string wf2;
    public readonly string wf3;
    public readonly string wf4;
    public readonly string wf5;
    public readonly string wf6;
    public readonly string wf7;
    public readonly string wf8;
    public readonly string wf9;
}
