namespace battle
{
    /// <summary>
    /// skillEffect.Type: what a skill effect does to its targets. Cure and add-N (buff) effects
    /// need no foe in range; a cure (Type 1) leaves the caster out of its near-target hits.
    /// </summary>
    public enum SkillActionType
    {
        SAT_ATTACK = 0,
        SAT_CURE = 1,
        SAT_ADDN = 2,
    }
}
