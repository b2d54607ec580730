/*
 * Read-only snapshot of one group's state as synced from the server, with the remaining dismiss
 * cool-down computed on demand.
 */
using groupproto;
public class GroupBaseData
{
    private string id;
    private int groupLevel;
    private int groupExp;
    private string groupName;
    private string iconId;
    private int supplies;
    private string announcement;
    private string declaration; //宣言
    private GroupValidateType validateType;
    private int applyLevel;
    /// <summary>
    /// Compared with TimeUtil.GetServerTime in DismissLeftTime, which treats both values as
    /// milliseconds.
    /// </summary>
    private long dismissTime;
    private int token;
    private int daySupplies; //今日获得物资
    private int dayExp; //今日经验
    public string Id { get { return id; } }
    public int GroupLevel { get { return groupLevel; } }
    public int GroupExp { get { return groupExp; } }
    public string GroupName { get { return groupName; } }
    public string IconId { get { return iconId; } }
    public int Supplies { get { return supplies; } }
    public string Announcement { get { return announcement; } }
    public string Declaration { get { return declaration; } }
    public GroupValidateType ValidateType { get { return validateType; } }
    public int ApplyLevel { get { return applyLevel; } }
    public long DismissTime { get { return dismissTime; } }

    public long DismissLeftTime
    {
        get
        {
            // The cool-down is converted from seconds to milliseconds. The 1000L keeps the product
            // a long, so it cannot overflow int.
            long coolingTimeInMillion = GroupCfgHelper.Intance.dismissCoolingTimeInSecond() * 1000L;
            long nowTime = TimeUtil.GetServerTime();
            // Example: dismissTime 1,000,000, a 60 s cool-down (60,000 ms) and now 1,030,000 give
            // 30,000 ms left. At 1,060,000 or later the result is 0, never a negative value.
            if (dismissTime + coolingTimeInMillion <= nowTime)
            {
                return 0;
            }
            return dismissTime + coolingTimeInMillion - nowTime;
        }
    }
    public int Token { get { return token; } }
    public int DaySupplies { get { return daySupplies; } }
    public int DayExp { get { return dayExp; } }
}
