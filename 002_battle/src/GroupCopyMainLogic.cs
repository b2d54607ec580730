using GameFramework;

/// <summary>
/// Entry to the guild dungeon's main screen (its chapter list, ViewID.GroupCopyMainView, built on
/// the Lua side), the admin check and the extra-reward time texts that its chapter items and the
/// chapter map show.
/// </summary>
public class GroupCopyMainLogic
{
    private const long ONE_HOUR_MILLIS = 60 * 60 * 1000;

    public static void ShowGroupCopyUI()
    {
        if (CSharpFunctionToLua.Check("GroupCopyMainLogic", "ShowGroupCopyUI"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyMainLogic", "ShowGroupCopyUI", new object[0]);
            return;
        }

        // The chapter records come with the reply's data sync, so the screen opens on fresh data.
        var req = NetMsg_GroupCopyCmd.getCmdReqMsg(GroupCopyCmd.GroupCopyReqType.GET_INFO);
        NetMsg_GroupCopyCmd.send(req, (GroupCopyCmd.GroupCopyCmdRspMsg rsp) =>
        {
            UIManager.Instance.ShowLuaView((int)ViewID.GroupCopyMainView);
        });
    }

    /// <summary>
    /// Opening, resetting and distributing the dungeon are for the leader and the assistant leader.
    /// </summary>
    public static bool IsGroupCopyAdmin()
    {
        return GroupMemberDataHolder.Instance.isLeader() || GroupMemberDataHolder.Instance.isAssistantLeader();
    }

    /// <summary>
    /// Time left until rewardTime (server milliseconds) as text, or null once it has passed.
    /// </summary>
    public static string getRewardTipsByServerTime(long rewardTime, bool showSecond)
    {
        long left = rewardTime - TimeUtil.GetServerTime();
        if (left <= 0)
        {
            return null;
        }
        return TimeUtil.ParseTimeMillis2Str(left, showSecond);
    }

    /// <summary>
    /// The extra-reward window of a chapter not yet opened, given in hours, as text.
    /// </summary>
    public static string getRewTipsByHours(int hours)
    {
        return TimeUtil.ParseTimeMillis2Str(hours * ONE_HOUR_MILLIS, false);
    }
}
