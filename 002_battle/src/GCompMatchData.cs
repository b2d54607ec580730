/*
 * Read-only description of one bracket match: id, the two guilds, the winner guild id, status,
 * stage type and position. WinnerIsA and WinnerGroup resolve the winner id against group A's
 * GroupId.
 */
using System;

public class GCompMatchData
{

    //赛事id
    private int matchId;

    //公会A
    private GCompGroupInfo groupA;

    //公会B
    private GCompGroupInfo groupB;

    //获胜公会id
    private string winner;

    //赛事当前状态
    private GCompEventsStatus curStatus;

    //赛事类型
    private GCompMatchTopType topType;

    //位置号
    private int position;
    #region 属性
    public int MatchId
    {
        get
        {
            return matchId;
        }
    }

    public GCompGroupInfo GroupA
    {
        get
        {
            return groupA;
        }
    }

    public GCompGroupInfo GroupB
    {
        get
        {
            return groupB;
        }
    }

    public string Winner
    {
        get
        {
            return winner;
        }
    }

    public GCompEventsStatus CurStatus
    {
        get
        {
            return curStatus;
        }
    }

    public GCompMatchTopType TopType
    {
        get
        {
            return topType;
        }
    }

    public int Position
    {
        get
        {
            return position;
        }
    }

    /// <summary>
    /// 获胜者是否是A组
    /// </summary>
    public bool WinnerIsA
    {
        get
        {
            // False when no winner is set; otherwise true only if the winner id equals group A's
            // id.
            return winner != null && winner.Equals(groupA.GroupId);
        }
    }
    #endregion
    /// <summary>
    /// 获胜公会信息
    /// </summary>
    public GCompGroupInfo WinnerGroup()
    {
        // Null for both a null and an empty winner id, whereas WinnerIsA checks only for null.
        if (string.IsNullOrEmpty(winner))
        {
            return null;
        }
       
        // Any winner id other than group A's returns GroupB without comparing it to B's id.
        if (winner.Equals(groupA.GroupId))
        {
            return GroupA;
        }

        return GroupB;
    }
}
