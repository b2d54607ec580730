using System.Collections.Generic;

/// <summary>
/// Chapters just opened by an admin, kept so their open effect can be shown once the map list is
/// rebuilt by the refresh callback. Each chapter id is held once.
/// </summary>
public static class GroupCopyEffectIDContainer
{
    private static readonly List<string> chaterIDs = new List<string>();

    public static void Add(string chaterID)
    {
        if (!chaterIDs.Contains(chaterID))
        {
            chaterIDs.Add(chaterID);
        }
    }
}
