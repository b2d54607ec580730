/*
 * Read-only team record with the leader's user id and the member list; GCompTeamHolder keeps a
 * single one of these.
 */
using System.Collections.Generic;

public class GCompTeamSyn : SynItem
{
    /// <summary>
    /// 这个ID为了限制缓存重复同步。目前同步的数据是一份简单数据，先写死”ID“
    /// </summary>
    private string id;
    private string leaderId;
    private List<GCompTeamInfo> members;

    public string LeaderId
    {
        get
        {
            return leaderId;
        }
    }

    public List<GCompTeamInfo> Members
    {
        get
        {
            return members;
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
