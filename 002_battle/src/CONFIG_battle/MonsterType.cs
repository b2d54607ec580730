namespace CONFIG_battle
{
    /// <summary>
    /// Monster.type of the monster table: the kind of unit MonsterCreator makes of a row.
    /// </summary>
    public enum MonsterType
    {
        TYPE_Normal = 1,
        TYPE_Boss = 2,
        TYPE_Elite = 3,
    }
}
