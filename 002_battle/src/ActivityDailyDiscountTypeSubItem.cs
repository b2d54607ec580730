/*
 * Holds one discountable goods entry of a daily-discount activity as synced. Cfg looks up its
 * goods row by cfgId, as a string, on every read.
 */
using NSGameData;

public class ActivityDailyDiscountTypeSubItem {
	private int cfgId; // 子活动id
	private int itemId; // 物品id
	private int count; // 购买次数

	public int CfgId {
		get {
			return cfgId;
		}
	}

	public int ItemId {
		get {
			return itemId;
		}
	}

	public int Count {
		get {
			return count;
		}
	}

	public ActivityDailyDiscountItemCfg Cfg {
		get {
            return ActivityDailyDiscountItemCfgHelper.instance.GetCfg(cfgId.ToString ());
		}
	}
}
