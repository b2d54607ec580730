/// <summary>
/// A UI object ticked by a timer while enabled; ResetTimerInfo drops what it gathered between ticks.
/// </summary>
public interface IUITimer
{
    bool Enable { get; set; }
    void ResetTimerInfo();
    void OnTimer();
}
