/// <summary>
/// The sign of a monster in its config (Monster.type): an ordinary monster has 0, any other value
/// marks a boss.
/// </summary>
public static class MonsterType
{
    public const int SIGN_NROMAL = 0;
}
