/// <summary>
/// Clear reward row, keyed by rewardID. The reward is kept as an unparsed string.
/// </summary>
public class GiftCfg
{
	/// <summary>
	/// 奖励id
	/// </summary>
	public int rewardID;

    /// <summary>
    /// 奖励
    /// </summary>
    public string reward;

}
