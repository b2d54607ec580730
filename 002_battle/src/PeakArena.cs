using UnityEngine;

/// <summary>
/// Peak arena constants.
/// </summary>
internal sealed class PeakArena
{
    /// <summary>
    /// 玩家Role 的descID
    /// </summary>
    private static int ROLE_DESCID = 2;

    /// <summary>
    /// Only this class can set the value; other code reads it.
    /// </summary>
    public static int MAX_TEAM_COUNT { get; private set; }
}
