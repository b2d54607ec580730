/*
 * Read-only data holders for team battle. StaticMemberTeamInfo carries one user's ID, army,
 * hero-position map and fashion, and TBTeamItem, a SynItem, carries a team's ID, difficulty,
 * leader, members and static member teams.
 */
using System.Collections.Generic;
public class StaticMemberTeamInfo
{
    private string userID;
    private ArmyInfoSimple userStaticTeam;
    private Dictionary<string, int> heroPosMap;
    private ArmyFashion fashionUsing;



    public ArmyFashion FashionUsing
    {
        get { return fashionUsing; }
    }
    public  Dictionary<string, int> HeroPosMap
    {
        get { return heroPosMap; }
    }


    public string UserID
    {
        get
        {
            return userID;
        }
    }

    public ArmyInfoSimple UserStaticTeam
    {
        get
        {
            return userStaticTeam;
        }
    }


}



//团队战队伍信息
public class TBTeamItem : SynItem
{
    //数据的唯一ID
    private string teamID;
    //难度
    private string hardID;
    //玩家
    private List<TeamMember> members;

    //队长ID
    private string leaderID;


    /// <summary>
    /// Defaults to true; nothing in these classes changes it.
    /// </summary>
    private bool canFreeJion = true;
    private List<StaticMemberTeamInfo> teamMembers;
    
    public List<StaticMemberTeamInfo> TeamMembers
    {
        get
        {
            return teamMembers;
        }

    }

    public bool CanFreeJion
    {
        get { return canFreeJion; }
    }
    public string LeaderID
    {
        get { return leaderID; }
    }

    public string TeamID
    {
        get { return teamID; }
    }
    public string HardID
    {
        get { return hardID; }
    }
    public List<TeamMember> Members
    {
        get { return members; }
    }
    /// <summary>
    /// Id returns the same field as TeamID.
    /// </summary>
    public string Id
    {
        get { return teamID; }
    }


}
