/// <summary>
/// Stage states from Locked at 0 through Challage, Sweep and Passed.
/// </summary>
public enum MagicFamState
{
    Locked = 0,
    Challage,
    Sweep,
    Passed,
}
