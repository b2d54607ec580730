/*
 * Singleton from SingletonPool that keeps the synced daily-discount activities. Syn hands a sync
 * message to the list holder. GetItemList runs ActivityUtil.AFilter with a predicate that is true
 * for items whose Cfg is null, then returns that list.
 */
using System.Collections.Generic;
using DataSyn;
using UnityEngine;

public class ActivityDailyDiscountTypeItemHolder {
	private SynDataListHolder<ActivityDailyDiscountTypeItem> dataListHolder =
		new SynDataListHolder<ActivityDailyDiscountTypeItem>();

	public static ActivityDailyDiscountTypeItemHolder Instance {
		get {
			return SingletonPool.Get<ActivityDailyDiscountTypeItemHolder>();
		}
	}

	public bool Syn(MsgDataSyn msgDataSyn) {
		var result = dataListHolder.Syn(msgDataSyn);
		return result;
	}

	public List<ActivityDailyDiscountTypeItem> GetItemList() {
		var synItems = dataListHolder.getItemList();
		ActivityUtil.AFilter(synItems, item => item.Cfg == null);
		return synItems;
	}
}
