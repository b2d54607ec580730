/*
 * Arena event names and reset button kinds; ResetBtnType.Invalid is 0, the default value.
 */
namespace Arena
{
    public enum ArenaEvents
    {
        ShowBattleResult,
        TimeCountingStop,
    }

    public enum ResetBtnType
    {
        Invalid,
        ChangeEnemy,
        BuyTimes,
        ResetCDTime,
    }
}
