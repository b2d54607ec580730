/// <summary>
/// Shard config: composeNeedNum shards plus composeCostCoin make composeItemID.
/// </summary>
public class PieceCfg : BaseItemCfg
{
	//可以合成的合成类型id
	/// <summary>
	/// 可以合成得物品id
	/// </summary>
	public int composeItemID;
	/// <summary>
	/// 需要多少个碎片
	/// </summary>
	public int composeNeedNum;
	/// <summary>
	/// 花费银两
	/// </summary>
	public int composeCostCoin;
}
