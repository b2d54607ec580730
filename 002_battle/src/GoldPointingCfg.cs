/// <summary>
/// This is one coin-purchase tier per times value. Its ten crit percentages are kept as separate
/// fields rather than an array.
/// </summary>
public class GoldPointingCfg
{
    /// <summary>
    ///CoinTimes(CoinLevel)
    /// </summary>
    public int times;

    /// <summary>
    ///NeedPurse
    /// </summary>
    public int needPurse;

    /// <summary>
    ///Coin
    /// </summary>
    public int coin;

    /// <summary>
    ///CritPercent1
    /// </summary>
    public int critPercent1;

    /// <summary>
    ///CritPercent2
    /// </summary>
    public int critPercent2;

    /// <summary>
    ///CritPercent3
    /// </summary>
    public int critPercent3;

    /// <summary>
    ///CritPercent4
    /// </summary>
    public int critPercent4;

    /// <summary>
    ///CritPercent5
    /// </summary>
    public int critPercent5;

    /// <summary>
    ///CritPercent6
    /// </summary>
    public int critPercent6;

    /// <summary>
    ///CritPercent7
    /// </summary>
    public int critPercent7;

    /// <summary>
    ///CritPercent8
    /// </summary>
    public int critPercent8;

    /// <summary>
    ///CritPercent9
    /// </summary>
    public int critPercent9;

    /// <summary>
    ///CritPercent10
    /// </summary>
    public int critPercent10;
}
