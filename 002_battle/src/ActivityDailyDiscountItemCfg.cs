/// <summary>
/// Holds one daily-discount goods row from a table. GetCfgGood prefers a server reward override,
/// looked up by the parent activity's cfg id and version plus this row's Id, over the table's
/// itemIdAndNum.
/// </summary>
public class ActivityDailyDiscountItemCfg {
	
	private int id;
	private string itemIdAndNum;
	private int price;
	private int priceAfterDiscount;
	private int countLimit;
	private string discountIcon;
	private int vipLimit;

	public int Id {
		get {
			return id;
		}
	}
	public string ItemIdAndNum
	{
		get 
		{
			return itemIdAndNum;
		}
	}
	public int Price
	{
		get 
		{
			return price;
		}
	}
	public int PriceAfterDiscount
	{
		get 
		{
			return priceAfterDiscount;
		}
	}
	public int CountLimit
	{
		get 
		{
			return countLimit;
		}
	}
	public string DiscountIcon
	{
		get 
		{
			return discountIcon;
		}
	}
	public int VipLimit
	{
		get 
		{
			return vipLimit;
		}
	}

	public ActivityCfgGoods GetCfgGood(ActivityDailyDiscountTypeItem item) {
		var str = itemIdAndNum;
		var result = ActivityModifyDataHolder.Instance.GetActivityReward(item.CfgId, Id, item.Cfg.Version);
		if (!string.IsNullOrEmpty(result))
			str = result;
		// The string is split on '_', so "1001_5" builds the goods from 1001 and 5.
		var temp = str.Split('_');
		return new ActivityCfgGoods(int.Parse(temp[0]), int.Parse(temp[1]));
	}
}
