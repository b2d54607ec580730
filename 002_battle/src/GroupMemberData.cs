/// <summary>
/// Synced data for one group member, also used by GroupApplyDataHolder for applicants. It covers
/// identity, the post as a groupproto.GroupPost number, profile and appearance fields, contribution
/// and fighting power, and the apply and accept timestamps. isOnline depends on logoutTime alone:
/// it is true only when logoutTime is 0, so any non-zero value means offline. Every field is
/// private and exposed only through getters.
/// </summary>
public class GroupMemberData : SynItem
{
    private string id;
    private string userId;
    private int post; //groupproto.GroupPost
    private long logoutTime;    //离线时间 = 0 表示在线
    private string name;
    private int level;
    private string headId;
    private string headbox;
    private int vipLevel;
    private int contribution;
    private string templateId;
    private int fighting;//战斗力.
    private long applyTime;//申请.
    private long receiveTime; //接受.
    private int totalContribution;

    private ArmyFashion armyFashion;

    public string Id
    {
        get { return id; }
    }

    public ArmyFashion ArmyFashion
    {
        get
        {
            return armyFashion;
        }
    }

    public bool isOnline()
    {
        return logoutTime == 0;
    }
    public string UserId { get { return userId; } }
    public int Post { get { return post; } }
    public long LogoutTime { get { return logoutTime; } }
    public string Name { get { return name; } }
    public int Level { get { return level; } }
    public string HeadId { get { return headId; } }
    public string HeadBox { get { return headbox; } }
    public int VipLevel { get { return vipLevel; } }
    public int Contribution { get { return contribution; } }

    public string TemplateId
    {
        get { return templateId; }
    }

    public int Fighting { get { return fighting; } }
    public long ApplyTime { get { return applyTime; } }
    public long ReceiveTime { get { return receiveTime; } }
    public int TotalContribution { get { return totalContribution; } }
}
