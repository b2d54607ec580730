namespace CONFIG_skills
{
    /// <summary>
    /// A role's attack kind as the role table's attackType holds it: 0 physical, 1 spirit.
    /// </summary>
    public enum AttackTypes
    {
        physique = 0,
        spirit = 1,
    }
}
