/*
 * Read-only view of battle tower state: the last response message of each kind, the config, floor
 * bounds, embattle lists, boss info, key counts and a few flags and tip strings. Every member is a
 * getter except LuckKeyNumber, which takes a key type. Nothing in this contract lets a caller
 * change the data.
 */
using System.Collections.Generic;

namespace BattleTower
{
    public interface IBattleTowerData
    {
        BattleTowerServer.IBattleTowerConfig BattleTowerConfig_ { get; }
        BattleTowerServer.IResetRspMsg ResetRspMsg_ { get; }
        BattleTowerServer.IOpenMainViewRspMsg OpenMainViewRspMsg_ { get; }
        BattleTowerServer.IOpenChallengeViewRspMsg OpenChallengeViewRspMsg_ { get; }
        BattleTowerServer.IGetFriendBattleTowerRankInfoRspMsg GetFriendBattleTowerRankInfoRspMsg_ { get; }
        BattleTowerServer.IGetStrategyListRspMsg GetStrategyListRspMsg_ { get; }
        BattleTowerServer.IOpenTryLuckViewRspMsg OpenTryLuckViewRspMsg_ { get; }
        BattleTowerServer.ISweepStartRspMsg SweepStartRspMsg_ { get; }
        BattleTowerServer.ISweepEndRspMsg SweepEndRspMsg_ { get; }
        BattleTowerServer.IUseLuckyKeyRspMsg UseLuckyKeyRspMsg_ { get; }
        BattleTowerServer.IChallengeEndRspMsg ChallengeEndRspMsg_ { get; }
        BattleTowerServer.IChallengeBossEndRspMsg ChallengeBossEndRspMsg_ { get; }
        int LastFriendRankPageIndex { get; }
        int LastChallengeBossId { get; }
        IEnumerable<string> NormalEmbattleList { get; }
        IEnumerable<string> BossEmbattleList { get; }
        int battleTowerFloorSize { get; }
        string BattleTowerTip { get; }
        int MinFloor { get; }
        int MaxFloor { get; }
        IEnumerable<CONFIG_battleTower.BattleTowerFloorCfg> BattleGroup { get; }
        int AllBossInfoMsgCount { get; }
        IEnumerable<BattleTowerServer.IBossInfoMsg> AllBossInfoMsgList { get; }
        /// <summary>
        /// The key count is read per key type rather than through one property, so callers pass a
        /// BattleTowerServer.EKeyType value for each count they need.
        /// </summary>
        int LuckKeyNumber(BattleTowerServer.EKeyType type);
        bool isBreak { get; }
        int MaxUseKey { get; }
        string BoxTipCfg { get; }
        bool isLastFightWin { get; }
    }
}
