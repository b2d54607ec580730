
/// <summary>
/// Holds a read-only row for an int Id that gives the pre, loop and end stages an effect id and a
/// bind point each; only the pre and end stages carry a duration.
/// </summary>
public class BufferEffect
{
    public readonly int Id;
    public readonly string Name;
    public readonly string PreEffectId;
    public readonly string PreBindPoint;
    public readonly float PreDuration;
    public readonly string LoopEffectId;
    public readonly string LoopBindPoint;
    public readonly string EndEffectId;
    public readonly string EndBindPoint;
    public readonly float EndDuration;
}
