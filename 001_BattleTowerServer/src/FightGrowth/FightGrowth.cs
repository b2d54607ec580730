using System.Collections.Generic;

namespace FightGrowth
{
    /// <summary>
    /// Members are getters only, so this contract never changes the result it exposes.
    /// </summary>
    public interface IUpgradeFightingTitleResponse
    {
        /// <summary>
        /// 是否操作成功
        /// </summary>
        bool success { get; }

        /// <summary>
        /// 提示
        /// </summary>
        string tips { get; }
    }

    /// <summary>
    /// Each list has its own count property beside it. An implementation must return a count equal
    /// to the items its list yields, since callers may use either one.
    /// </summary>
    public interface IUserFightingGrowthSynData
    {
        /// <summary>
        /// 用户id
        /// </summary>
        string userId { get; }

        /// <summary>
        /// 当前称号
        /// </summary>
        string currentTitle { get; }

        /// <summary>
        /// 称号的图标
        /// </summary>
        string titleIcon { get; }

        /// <summary>
        /// 下一称号需要战力
        /// </summary>
        uint fightingRequired { get; }

        /// <summary>
        /// 是否有下一阶
        /// </summary>
        bool hasNextTitle { get; }

        /// <summary>
        /// 总升阶所需物品数量
        /// </summary>
        int UpgradeItemRequiredCount { get; }

        /// <summary>
        /// 总升阶所需物品列表
        /// </summary>
        IEnumerable<IUpgradeItemRequired> UpgradeItemRequiredList { get; }

        /// <summary>
        /// 提升方式数量
        /// </summary>
        int GrowthWayDataCount { get; }

        /// <summary>
        /// 提升列表
        /// </summary>
        IEnumerable<IFightUpProgress> GrowthWayDataList { get; }

        string currentUpKey { get; }
    }

    /// <summary>
    /// Both fields are unsigned, so neither a config id nor a count can be negative, though either
    /// may be zero.
    /// </summary>
    public interface IUpgradeItemRequired
    {

        /// <summary>
        ///配置id
        /// </summary>
        uint itemCfgId { get; }

        /// <summary>
        /// 数量
        /// </summary>
        uint itemCount { get; }
    }

    /// <summary>
    /// currentFighting and maxFighting are uint. A progress ratio needs a guard for maxFighting of
    /// 0 and floating division: 150/600 gives 0 in integer math but 0.25 as a float.
    /// </summary>
    public interface IUserFightingGrowthWaySynData
    {
        /// <summary>
        /// 提升key
        /// </summary>
        string key { get; }

        /// <summary>
        /// 提升名称
        /// </summary>
        string name { get; }

        /// <summary>
        /// 分类当前战力
        /// </summary>
        uint currentFighting { get; }

        /// <summary>
        /// 分类最大战力
        /// </summary>
        uint maxFighting { get; }

        /// <summary>
        /// 获取途径数
        /// </summary>
        int GainWayCount { get; }

        /// <summary>
        /// 获取途径
        /// </summary>
        IEnumerable<uint> GainWayList { get; }

        /// <summary>
        /// 提升方式跳转类型
        /// </summary>
        uint gotoType { get; }
    }
}
