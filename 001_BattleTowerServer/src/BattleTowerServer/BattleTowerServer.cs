/*
 * Defines the battle tower message vocabulary: request kinds, a response state, key kinds, and
 * read-only interfaces over the reply messages. A reply exposes its request kind, state and config
 * through IBattleTowerCommonRspMsg, and each per-request interface gives the list data for one
 * kind of request. Most lists come as an item count beside an IEnumerable of interface views.
 * IBossListContainer and IRewardsContainer instead hand out a List of message objects.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BattleTowerServer
{
    /// <summary>
    /// Requests come in start and end pairs for sweeping (6 and 7), ordinary challenges (10 and 11)
    /// and boss challenges (12 and 13).
    /// </summary>
    [ProtoContract(Name="ERequestType")]
    public enum ERequestType
    {
        [ProtoEnum(Name="OPEN_MAIN_VIEW", Value=1)]
        OPEN_MAIN_VIEW = 1,
        [ProtoEnum(Name="OPEN_CHALLENGE_VIEW", Value=2)]
        OPEN_CHALLENGE_VIEW = 2,
        [ProtoEnum(Name="GET_FRIEND_RANK_LIST", Value=3)]
        GET_FRIEND_RANK_LIST = 3,
        [ProtoEnum(Name="GET_STRATEGY_LIST", Value=4)]
        GET_STRATEGY_LIST = 4,
        [ProtoEnum(Name="OPEN_TRY_LUCK_VIEW", Value=5)]
        OPEN_TRY_LUCK_VIEW = 5,
        [ProtoEnum(Name="SWEEP_START", Value=6)]
        SWEEP_START = 6,
        [ProtoEnum(Name="SWEEP_END", Value=7)]
        SWEEP_END = 7,
        [ProtoEnum(Name="USE_LUCKY_KEY", Value=8)]
        USE_LUCKY_KEY = 8,
        [ProtoEnum(Name="RESET_BATTLE_TOWER_DATA", Value=9)]
        RESET_BATTLE_TOWER_DATA = 9,
        [ProtoEnum(Name="CHALLENGE_START", Value=10)]
        CHALLENGE_START = 10,
        [ProtoEnum(Name="CHALLENGE_END", Value=11)]
        CHALLENGE_END = 11,
        [ProtoEnum(Name="CHALLENGE_BOSS_START", Value=12)]
        CHALLENGE_BOSS_START = 12,
        [ProtoEnum(Name="CHALLENGE_BOSS_END", Value=13)]
        CHALLENGE_BOSS_END = 13,
    }

    [ProtoContract(Name="EResponseState")]
    public enum EResponseState
    {
        /// <summary>
        /// RSP_SUCESS keeps the spelling it has here, and the attribute's Name repeats it. Renaming
        /// only the member would leave the schema name as RSP_SUCESS.
        /// </summary>
        [ProtoEnum(Name="RSP_SUCESS", Value=1)]
        RSP_SUCESS = 1,
        [ProtoEnum(Name="RSP_FAIL", Value=2)]
        RSP_FAIL = 2
    }

    /// <summary>
    /// There are three key grades, numbered 1 to 3, and IOpenTryLuckViewRspMsg reports one count
    /// for each grade.
    /// </summary>
    [ProtoContract(Name="EKeyType")]
    public enum EKeyType
    {
        [ProtoEnum(Name="KEY_COPPER", Value=1)]
        KEY_COPPER = 1,
        [ProtoEnum(Name="KEY_SILVER", Value=2)]
        KEY_SILVER = 2,
        [ProtoEnum(Name="KEY_GOLD", Value=3)]
        KEY_GOLD = 3,
    }

    /// <summary>
    /// Every property is get-only, so code holding only this interface can read a reply's kind,
    /// state and config but cannot change them.
    /// </summary>
    public interface IBattleTowerCommonRspMsg
    {
        ERequestType reqType { get; }

        EResponseState rspState { get; }

        IBattleTowerConfig Config { get; }
    }

    public interface IBattleTowerConfig
    {
        int EveryFloorSweepTime { get; }

        string ChestDescription { get; }
    }

    public interface IBossInfoMsg
    {
        int bossId { get; }

        int bossCfgId { get; }

        long bossRemainTime { get; }

        int bossInFloor { get; }
    }

    public interface IBossListContainer
    {
        /// <summary>
        /// Its type is List, not IEnumerable, so a caller can add to or remove from whatever list
        /// the implementer returns.
        /// </summary>
        List<BattleTowerServer.BossInfoMsg> bossInfoMsg { get; }
    }

    /// <summary>
    /// The count and the list are separate members, and nothing in the interface makes
    /// RewardInfoMsgCount equal the number of items the enumeration yields. A loop should therefore
    /// take its end from the enumeration.
    /// </summary>
    public interface IChallengeBossEndRspMsg
    {
        int RewardInfoMsgCount { get; }

        IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get; }
    }

    public interface IChallengeEndRspMsg
    {
        int RewardInfoMsgCount { get; }

        IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get; }

        int BossInfoMsgCount { get; }

        IEnumerable<IBossInfoMsg> BossInfoMsgList { get; }
    }

    /// <summary>
    /// Besides one page of ranking rows, it reports which page that is and a friend total.
    /// </summary>
    public interface IGetFriendBattleTowerRankInfoRspMsg
    {
        int friendSize { get; }

        int RankingRoleInfoMsgCount { get; }

        IEnumerable<IRankingRoleInfoMsg> RankingRoleInfoMsgList { get; }

        int pageIndex { get; }
    }

    public interface IGetStrategyListRspMsg
    {
        int RankingRoleInfoMsgCount { get; }

        IEnumerable<IRankingRoleInfoMsg> RankingRoleInfoMsgList { get; }
    }

    public interface IOpenChallengeViewRspMsg
    {
        int groupId { get; }

        bool isFirst { get; }

        int RewardInfoMsgCount { get; }

        IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get; }

        int copyId { get; }
    }

    public interface IOpenTryLuckViewRspMsg
    {
        int copperKeyNum { get; }

        int silverKeyNum { get; }

        int goldKeyNum { get; }
    }

    public interface IOverFriendInfoMsg
    {
        string headIcon { get; }

        int level { get; }

        string name { get; }

        int floorGap { get; }
    }

    public interface IRankingHeroInfoMsg
    {
        string heroId { get; }

        int starNum { get; }

        int quality { get; }

        int level { get; }

        bool isMainRole { get; }

        string heroUUID { get; }

        string qualityId { get; }
    }

    /// <summary>
    /// One ranking row, whose heroes come as a count plus an enumeration of IRankingHeroInfoMsg,
    /// with the same caution about the count as elsewhere.
    /// </summary>
    public interface IRankingRoleInfoMsg
    {
        int rankIndex { get; }

        string name { get; }

        string headIcon { get; }

        int highestFloor { get; }

        int level { get; }

        string magicIcon { get; }

        int RankingHeroInfoMsgCount { get; }

        IEnumerable<IRankingHeroInfoMsg> RankingHeroInfoMsgList { get; }

        bool isMyself { get; }

        string headFrame { get; }

        int starNum { get; }

        int magicLevel { get; }

        string qualityId { get; }
    }

    public interface IResetRspMsg
    {
        /// <summary>
        /// defaultChanllengeCount keeps the spelling it has here.
        /// </summary>
        int defaultChanllengeCount { get; }
    }

    public interface IRewardInfoMsg
    {
        int type { get; }

        int count { get; }
    }

    public interface IRewardsContainer
    {
        /// <summary>
        /// Like IBossListContainer, it exposes a List rather than an IEnumerable, so a caller may
        /// change the returned list in place.
        /// </summary>
        List<BattleTowerServer.RewardInfoMsg> rewardInfoMsg { get; }
    }

    public interface ISweepEndRspMsg
    {
        int RewardInfoMsgCount { get; }

        IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get; }
    }

    public interface ISweepStartRspMsg
    {
        int BossInfoMsgCount { get; }

        IEnumerable<IBossInfoMsg> BossInfoMsgList { get; }
    }

    public interface IUseLuckyKeyRspMsg
    {
        int RewardInfoMsgCount { get; }

        IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get; }
    }
}
