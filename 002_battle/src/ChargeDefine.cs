/// <summary>
/// Enums for charge events, charge kinds including month cards, and entrance events.
/// </summary>
public enum ChargeEvent
{
    DoCharge,
    ChargeInfoSyn,
    ShowPayType
}

public enum ChargeType
{
    None,
    Normal,
    MonthCard,
    MonthCardLiftLong
}

public enum EntranceEvent
{
    Entrance,
    ChargeEntrance
}
