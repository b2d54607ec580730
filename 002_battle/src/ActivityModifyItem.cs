/*
 * Holds one synced activity override record: an integer id, start and end time strings and their
 * vice counterparts, a version, description texts and a reward string per sub-activity id. The
 * fields only have getters, and ActivityModifyDataHolder reads them after a sync.
 */
using System.Collections.Generic;

public class ActivityModifyItem : SynItem
{

    private int id;

    //活动的开始时间
    private string startTime;

    //活动的结束时间
    private string endTime;

    //活动的版本号
    private int version;

    //活动副本的开始时间
    private string startViceTime;

    //活动副本的结束时间
    private string endViceTime;

    //活动描述
    private string actDesc;

    //活  动时间描述
    private string rangeTime;

    public string RangeTime
    {
        get
        {
            return rangeTime;
        }
    }

    public string StartViceTime
    {
        get
        {
            return startViceTime;
        }
    }


    public string EndViceTime
    {
        get
        {
            return endViceTime;
        }
    }





    public string ActDesc
    {
        get
        {
            return actDesc;
        }

    }

    /// <summary>
    /// Integer id that ActivityModifyDataHolder keys its dictionary by; Id below returns the same
    /// value as a string.
    /// </summary>
    public int Id1
    {
        get
        {
            return id;
        }

    }



    public string EndTime
    {
        get
        {
            return endTime;
        }

    }



    /// <summary>
    /// Starts as an empty dictionary rather than null.
    /// </summary>
    public Dictionary<int, string> RewardStrMap
    {
        get
        {
            return rewardStrMap;
        }
    }



    public int Version
    {
        get
        {
            return version;
        }

    }

    public string StartTime
    {
        get
        {
            return startTime;
        }

    }



    //子活动的奖励 map
    //key -> subId(活动子id); value -> rewardString(人物领取活动奖励的条件, 活动道具奖励)
    private Dictionary<int, string> rewardStrMap = new Dictionary<int, string>();


    public string Id
    {
        get { return id.ToString(); }
    }
}
