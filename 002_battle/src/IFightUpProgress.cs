/// <summary>
/// One way to raise the fighting value, as the fight-up screen lists it: its name, the fighting
/// reached so far and at most, and where its button leads.
/// </summary>
public interface IFightUpProgress
{
    string name { get; }
    uint currentFighting { get; }
    uint maxFighting { get; }
    uint gotoType { get; }
}
