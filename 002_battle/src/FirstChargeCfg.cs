// 规则字段声明
public class FirstChargeCfg
{
    /// <summary>
    /// No constructor or member of this class assigns these fields, and each one is exposed only
    /// through a getter.
    /// </summary>
    private string key;
    private string serverId;
    private int awardTimes;
    private int awardMax;
    /// <summary>
    /// The gift id that FirstChargeView and FirstChargeLogic look up in ComGiftCfg to list and show
    /// the reward items.
    /// </summary>
    private string reward;
    /// <summary>
    /// FirstChargeView uses Pic01 and Pic02 as the button sprites for the not-charged and
    /// reward-pending states. It uses Pic03 as the background texture and Pic04 to Pic06 as the
    /// three Zt sprites.
    /// </summary>
    private string pic01;
    private string pic02;
    private string pic03;
    private string pic04;
    private string pic05;
    private string pic06;
    private string pic07;

    public FirstChargeCfg()
    {
    }

    public string Key
    {
        get
        {
            return key;
        }
    }
    public string ServerId
    {
        get
        {
            return serverId;
        }
    }
    public int AwardTimes
    {
        get
        {
            return awardTimes;
        }
    }
    public int AwardMax
    {
        get
        {
            return awardMax;
        }
    }
    public string Reward
    {
        get
        {
            return reward;
        }
    }

    public string Pic01
    {
        get
        {
            return pic01;
        }
    }
    public string Pic02
    {
        get
        {
            return pic02;
        }
    }
    public string Pic03
    {
        get
        {
            return pic03;
        }
    }

    public string Pic04
    {
        get
        {
            return pic04;
        }
    }

    public string Pic05
    {
        get
        {
            return pic05;
        }
    }

    public string Pic06
    {
        get
        {
            return pic06;
        }
    }

    public string Pic07
    {
        get
        {
            return pic07;
        }
    }
}
