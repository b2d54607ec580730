
/// <summary>
/// Holds a read-only row for one planId and star: an up cost type and count, a down cost type and
/// count, the needed items and attribute strings, plus nine more strings, wf1 to wf9. This class
/// stores them without parsing.
/// </summary>
public class FixNormEquipStarCfg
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
