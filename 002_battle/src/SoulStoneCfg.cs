/// <summary>
/// Soul stone config: composeCount stones make composeTargetId.
/// </summary>
public class SoulStoneCfg : BaseItemCfg
{
	//合成得物品id
	public int composeTargetId;
	//合成数量
	public int composeCount;
	//星级
	public int star;
}
