
/// <summary>
/// One row of the battle-button tip settings, with level band, weight, delay and cycle time.
/// </summary>
public class BattleBtnAniCfg
{
    private int tipID;
    private string levelZone;
    private int weight;
    private int delayTime;
    private int cycleTime;
    private string tipContent;

    /// <summary>
    /// 战斗中按钮动画提示ID
    /// </summary>
    public int TipID { get { return tipID; } set { tipID = value; } }

    /// <summary>
    /// (玩家)等级段
    /// </summary>
    public string LevelZone { get { return levelZone; } set { levelZone = value; } }

    /// <summary>
    ///  权重
    /// </summary>
    public int Weight { get { return weight; } set { weight = value; } }

    /// <summary>
    ///  延时时间
    /// </summary>
    public int DelayTime { get { return delayTime; } set { delayTime = value; } }

    /// <summary>
    /// 周期时间
    /// </summary>
    public int CycleTime { get { return cycleTime; } set { cycleTime = value; } }

    /// <summary>
    /// 时间提示内容
    /// </summary>
    public string TipContent { get { return tipContent; } set { tipContent = value; } }


}
