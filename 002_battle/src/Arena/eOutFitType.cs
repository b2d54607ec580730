namespace Arena
{
    /// <summary>
    /// Which arena team a locally saved lineup is: the defence formation or the challenger
    /// (attack) team. The number is the team part of CopyUtil's local key.
    /// </summary>
    public enum eOutFitType
    {
        FORMATION = 1,
        CHALLENGER = 2,
    }
}
