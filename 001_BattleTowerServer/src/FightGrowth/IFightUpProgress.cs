namespace FightGrowth
{
    /// <summary>
    /// One way of raising fighting power as its progress row shows it: name, current and maximum
    /// fighting of the category, and where the upgrade button leads.
    /// </summary>
    public interface IFightUpProgress
    {
        string name { get; }

        uint currentFighting { get; }

        uint maxFighting { get; }

        uint gotoType { get; }
    }
}
