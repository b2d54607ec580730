/// <summary>
/// Events for the common soul feature: view refresh, count update and a successful exchange.
/// </summary>
public enum CommonSoulEvents
{
    UpdateView,
    UpdateCount,
    ExchangeSucc
}
