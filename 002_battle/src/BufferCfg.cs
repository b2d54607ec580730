
/// <summary>
/// Holds one read-only configuration row: a string Id plus integer, float and string settings.
/// Every field is readonly, so its values are fixed once the object is constructed.
/// </summary>
public class BufferCfg
{
    public readonly string Id;
    public readonly int OverlappingType;
    public readonly int OverlappingMaxCount;
    public readonly int Type;
    public readonly int Group;
    public readonly int BuffEffectId;
    public readonly float DelayTime;
    public readonly float LoopDuration;
    public readonly float LoopTick;
    public readonly int IsCancel;
    public readonly string BuffValue;
    public readonly float BaseHitRate;
    public readonly float LvParam;
    public readonly float ResistParam;
    public readonly string AbilityChange;
}
