
/// <summary>
/// Holds a read-only row for one planId and level: attribute and percent attribute strings plus
/// eight more strings, FK1 to FK8. This class stores them without interpreting their contents.
/// </summary>
public class FixNormEquipLevelCfg
{
    public readonly string id;
    public readonly int planId;
    public readonly int level;
    public readonly string attrData;
    public readonly string precentAttrData;
    public readonly string FK1;
    public readonly string FK2;
    public readonly string FK3;
    public readonly string FK4;
    public readonly string FK5;
    public readonly string FK6;
    public readonly string FK7;
    public readonly string FK8;
}
