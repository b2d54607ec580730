namespace CONFIG_battle
{
    /// <summary>
    /// How many targets a code-built skillEffect reaches (its EffectTargetNumber); SINGLE is the
    /// constructor's default of one.
    /// </summary>
    public enum RangeType
    {
        SINGLE = 1,
    }
}
