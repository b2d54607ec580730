/// <summary>
/// The challenge modes a PVE entry's copyType names. The numbers are those PVEEntryLogic opens
/// them by (2 trial, 3 magic valley, 4 celestial, 5 tower, 6 endless war, 7 battle tower); 9, the
/// world boss, stays a plain number in the callers.
/// </summary>
public partial class PveItem
{
    enum eTrialType
    {
        Star = 2,
        Magic = 3,
        Celestial = 4,
        Tower = 5,
        War = 6,
        BattleTower = 7,
        TEAM_BATTLE = 8,
    }
}
