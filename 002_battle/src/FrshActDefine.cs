/// <summary>
/// Tab kinds for the fresh activity view, with none as the last value, plus an event for its final
/// state.
/// </summary>
public enum EFrshActTabType
{
    Level,
    Hero_And_Equip,
    Arena,
    Magic,
    Gem,
    Tower,
    none
}

public enum FrshActEvents
{
    FinalState
}
