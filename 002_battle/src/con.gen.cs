/// <summary>
/// Two plain data holders made only of public int and string fields with no behaviour; until a
/// caller assigns them, ints stay 0 and strings null.
/// </summary>
public class CommodityCfg
{
	public int id;
	public int goodsId;
	public int type;
	public int storeId;
	public int count;
	public int costType;
	public int cost;
	public int prob;
	public int superGoods;
	public int exchangeTime;
}

public class StoreCfg
{
	public int id;
	public int type;
	public int order;
	public string name;
	public string colType;
	public int isAutoRefresh;
	public string autoRetime;
	public string refreshDay;
	public int refreshCount;
	public string refreshCost;
	public int prob;
	public int costType;
	public int showType;
	public int vipLimit;
	public int levelLimit;
	public int condition;
	public int existMin;
}
