namespace CONFIG_battle
{
    /// <summary>
    /// Target type of a code-built skillEffect that selects no targets (the skill mark on the
    /// attacker); 0 is outside battle.EffectTargetType, whose table types start at 1.
    /// </summary>
    public enum EffectTargetType
    {
        THIS_SELF = 0,
    }
}
