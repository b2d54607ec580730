/// <summary>
/// Groups the four data sources behind the peak arena screens.
/// </summary>
public interface IPeakArenaData
{
    IMainViewData MainViewData { get; }
    IPeakChoiceEnemyData ChoiceEnemyViewData { get; }
    IPeakEnemyInfoData PeakEnemyInfoData { get; }
    IPeakResultData PeakResultData { get; }
}

public enum PeakArenaOperateState
{
    /// <summary>
    /// Challenge is 0, the default state.
    /// </summary>
    Challenge = 0,
    ResetCD,
    BuyMoreTimes,
}
