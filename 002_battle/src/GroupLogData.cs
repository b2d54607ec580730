/// <summary>
/// One synced group log entry: the time of the event, who was involved and in what post, any group
/// or skill level concerned, the event type and the operator's name. Id always returns an empty
/// string. getLogDistanceTime subtracts time from the server clock and divides by 1000, truncating,
/// so an entry 125,900 ms old gives 125 seconds.
/// </summary>
public class GroupLogData : SynItem
{
    private long time;
    private string name;
    private int post;    //groupproto.GroupPost
    private int groupLevel;
    private string skillName;
    private int skillLevel;
    private int logType; //groupproto.GroupEventType
    private string opName;

    public string Id { get { return string.Empty; } }
    public long Time { get { return time; } }
    public string Name { get { return name; } }
    public int Post { get { return post; } }
    public int GroupLevel { get { return groupLevel; } }
    public string SkillName { get { return skillName; } }
    public int SkillLevel { get { return skillLevel; } }
    public int LogType { get { return logType; } }
    public string OPName { get { return opName; } }
    public int getLogDistanceTime()
    {
        return (int)((TimeUtil.GetServerTime() - time) / 1000); 
    }
}
