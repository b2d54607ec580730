/// <summary>
/// Answers whether a PVE entry is open for a copy type, difficulty and sub id.
/// </summary>
public interface IPVEEntryCheck
{
    bool IsOpen(int copyType, int difficulty, int subId);
}
