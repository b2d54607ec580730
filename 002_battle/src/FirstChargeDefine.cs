public enum FirstChargeEvent
{
    FirstChargeFinish
}

/// <summary>
/// FIRST_CHARGE_NOT_CHARGE         未充值，可开启该界面(未购买计算器)
/// FIRST_CHARGE_NOT_GAIN_REWARD    未领取，可开启该界面（已购买计算器可领取首充礼）
/// FIRST_CHARGE_REWARD_GAINED      已领取，（不能开启该界面 已领取）
/// </summary>
public enum FirstChargeStatus
{
    /// <summary>
    /// Explicit values; they match the three states in the summary above.
    /// </summary>
    NotCharge = 0,
    NotGainReward = 1,
    RewardGained = 2
}
