using System.Collections.Generic;

/// <summary>
/// A line-up team as the embattle screen reads it: the player, the heroes and the magic weapon.
/// </summary>
public interface ITeamInfo
{
    bool HideByRule { get; }
    IEnumerable<IHeroData> Heros { get; }
    IHeroData Player { get; }
    int EnemyMagicModelId { get; }
    int MagicLevel { get; }
}
