/// <summary>
/// Guild entry shown in the competition: identity, leader names, score, power, participation and
/// rise figures, rank, and also level and member counts. The ten-argument constructor fills
/// everything except level and the current and maximum member counts, which stay 0 there; the
/// parameterless constructor leaves every field at its default. Score is the only settable
/// property. Clone makes a MemberwiseClone copy, and because every field is a string or an int,
/// setting Score on the copy leaves the original unchanged.
/// </summary>
public class GCompGroupInfo
{
    #region 构造方法

    public GCompGroupInfo()
    {

    }

    public GCompGroupInfo(string groupId, string groupName, string iconId, string leaderName, string assistantName, int score, int power, int historyNum, int upNum, int rank)
    {
        this.groupId = groupId;
        this.groupName = groupName;
        this.groupIcon = iconId;
        this.leaderName = leaderName;
        this.assistantName = assistantName;
        this.gCompScore = score;
        this.gCompPower = power;
        this.historyNum = historyNum;
        this.upNum = upNum;
        this.rank = rank;
    }
    #endregion

    #region 数据
    //公会id，id全局唯一
    private string groupId;
    //公会名称，公会名称可能会改变
    private string groupName;
    //公会图标
    private string groupIcon;
    //会长名称
    private string leaderName;
    //副会长名称
    private string assistantName;
    //武道会总积分
    private int gCompScore;

    //战力
    private int gCompPower;
    //本届跨服战参加密度(参赛人员/总人数)
    private int historyNum;
    //本次活动人员上升比例
    private int upNum;

    //结束排名->最终积分从高到低  开始排名-> 总战力
    private int rank;

    //公会等级
    private int groupLv;
    //公会当前人数
    private int memberNum;
    //公会最大人数
    private int maxMemberNum;
    #endregion

    #region  属性
    public int GroupLv
    {
        get
        {
            return groupLv;
        }
    }

    public int MemberNum
    {
        get
        {
            return memberNum;
        }
    }

    public int MaxMemberNum
    {
        get
        {
            return maxMemberNum;
        }
    }

    /// <summary>
    /// 图标
    /// </summary>
    public string IconId
    {
        get 
        { 
            return groupIcon; 
        }
    }
    /// <summary>
    /// 排名
    /// </summary>
    public int Rank
    {
        get
        {
            return rank;
        }
    }
    /// <summary>
    /// 公会id，id全局唯一
    /// </summary>
    public string GroupId
    {
        get
        {
            return groupId;
        }
    }

    /// <summary>
    /// 公会名称，公会名称可能会改变
    /// </summary>
    public string GroupName
    {
        get
        {
            return groupName;
        }
    }

    public string LeaderName
    {
        get 
        {
            return leaderName;
        }
    }

    public string AssistantName
    {
        get
        {
            return assistantName;
        }
    }
    /// <summary>
    /// 参加武道会总积分
    /// </summary>
    public int Score
    {
        get
        {
            return gCompScore;
        }
        set
        {
            gCompScore = value;
        }

    }
    /// <summary>
    /// 完成赛事总战力
    /// </summary>
    public int Power
    {
        get 
        {
            return gCompPower;
        }
    }

    /// <summary>
    /// 本届活动参与密度
    /// </summary>
    public int HistoryNum
    {
        get
        {
            return historyNum;
        }
    }
    /// <summary>
    /// 战力上升比例
    /// </summary>
    public int UpNum
    {
        get
        {
            return upNum;
        }
    }
    #endregion

    public GCompGroupInfo Clone()
    {
        return (GCompGroupInfo)MemberwiseClone();
    }
}
