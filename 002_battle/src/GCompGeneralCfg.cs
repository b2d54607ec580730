using System.Collections.Generic;
using System;
using System.Xml.Serialization;

/// <summary>
/// 团赛比赛总配置
/// </summary>
public class GCompGeneralCfg
{
    private string betAmount;//筹码数量

    private int betOriginal;//投注报名费用

    private int maxReconnectTime;//最大重联时间

    private int maxMatchTime;//最大等待匹配时间

    private float minBetRate;//押注最低倍率

    private int playbackNum;//战报回放可查询场次数

    private string rule;//比赛规则

    private string ruleAudition;

    private string ruleGuess;//竞猜规则

    /// <summary>
    /// 筹码数量
    /// </summary>
    public string BetAmount
    {
        get { return betAmount; }
    }

    /// <summary>
    /// Splits the comma separated text on every read. No item is trimmed or converted to a number,
    /// and an empty text gives a list with one empty string.
    /// </summary>
    public List<string> BetAmountList
    {
        get
        {
            string[] betAmountArray = betAmount.Split(',');
            return betAmountArray.ToList();
        }
    }

    /// <summary>
    /// 投注筹码
    /// </summary>
    public int BetOriginal
    {
        get { return betOriginal; }
    }

    /// <summary>
    /// 最大等待重联时间（秒）
    /// </summary>
    public int MaxReconnectTime
    {
        get { return maxReconnectTime; }
    }

    /// <summary>
    /// 最大等待匹配时间（秒）
    /// </summary>
    public int MaxMatchTime
    {
        get { return maxMatchTime; }
    }

    /// <summary>
    /// 押注最低倍率
    /// </summary>
    public float MinBetRate
    {
        get { return minBetRate; }
    }

    /// <summary>
    /// 战报回放可查询场次数
    /// </summary>
    public int PlaybackNum
    {
        get { return playbackNum; }
    }

    /// <summary>
    /// 比赛规则
    /// </summary>
    public string Rule
    {
        get { return rule; }
    }

    public string RuleAudition {
        get { return ruleAudition; }
    }

    /// <summary>
    /// 竞猜规则
    /// </summary>
    public string RuleGuess
    {
        get { return ruleGuess; }
    }
}
