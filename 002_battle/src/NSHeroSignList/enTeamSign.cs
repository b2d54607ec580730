namespace NSHeroSignList
{
    /// <summary>
    /// Marks which saved hero group a lineup is; its number, as text, is the key of the saved
    /// positions (for the arena: the attack group and the defence group).
    /// </summary>
    public enum enTeamSign
    {
        EnTeamSign_HeroGroup = 1,
        EnTeamSign_HeroGroup_Defend = 2,
    }
}
