/// <summary>
/// Item ids of player properties that are shown and rewarded as items.
/// </summary>
public enum PropertyEnumType
{
    /// <summary>
    /// Team battle points, the currency of the team battle store (its icon is item 14 there).
    /// </summary>
    TeamBattleScore = 14,
}
