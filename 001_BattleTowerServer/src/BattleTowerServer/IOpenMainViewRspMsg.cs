using System.Collections.Generic;

namespace BattleTowerServer
{
    /// <summary>
    /// Read-only view of the tower main view reply, as the main view reads it.
    /// </summary>
    public interface IOpenMainViewRspMsg
    {
        int leftResetTimes { get; }

        int highestFloor { get; }

        int sweepLeftTotalTime { get; }

        int sweepFloor { get; }

        int sweepFloorLeftTime { get; }

        IOverFriendInfoMsg OverFriendInfoMsg { get; }

        int RewardInfoMsgCount { get; }
    }
}
