namespace CONFIG_Group
{
    /// <summary>
    /// Kind of guild donation a donate row and the donate view stand for; the values are those of
    /// the donate config's DonateType column (1 is the resource, or money, donation).
    /// </summary>
    public enum DonateType
    {
        Ressource = 1,
    }
}
