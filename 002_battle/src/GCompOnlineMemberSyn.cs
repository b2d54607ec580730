/// <summary>
/// Read-only record of one online member: user id and name, power, level, head icon and whether the
/// member is already in a team. GCompOnlineMemberHolder keeps these in a list, and Id returns the
/// separate id field rather than userId.
/// </summary>
public class GCompOnlineMemberSyn : SynItem
{
    /// <summary>
    /// 这个ID为了限制缓存重复同步。目前同步的数据是一份简单数据，先写死”ID“
    /// </summary>
    private string id;
    private string userId;
    private string userName;
    private int power;
    private int lv;
    private string headIcon;
    private bool inTeam;

    public bool InTeam
    {
        get
        {
            return inTeam;
        }
    }

    public string UserId
    {
        get { return userId; }
    }

    public string UserName
    {
        get
        {
            return userName;
        }
    }

    public int Power
    {
        get
        {
            return power;
        }
    }

    public int Lv
    {
        get
        {
            return lv;
        }
    }

    public string HeadIcon
    {
        get
        {
            return headIcon;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }
}
