/*
 * Fight-up data contract exposing the title upgrade response, the required upgrade items, growth
 * way and growth sync data, and the last upgrade key with its reward list.
 */
using System.Collections.Generic;
using FightGrowth;
using FP;

public interface IFightUpData
{
    IUpgradeFightingTitleResponse UpgradeFightingTitleResponse_ { get; }

    IUpgradeItemRequired UpgradeItemRequired_ { get; }

    IUserFightingGrowthWaySynData UserFightingGrowthWaySynData_ { get; }

    IUserFightingGrowthSynData UserFightingGrowthSynData_ { get; }

    string LastUpKey { get; }

    List<IFightUpAdvanceData> LastUpRewards { get; }
}
