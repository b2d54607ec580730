/// <summary>
/// Role kinds: Has, None, Summon, Player and Hero, counting up from 0.
/// </summary>
public enum RoleHasType
{
    Has,
    None,
    Summon,
    Player,
    Hero
}
