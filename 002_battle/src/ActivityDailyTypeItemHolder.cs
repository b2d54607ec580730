/*
 * Singleton from SingletonPool that keeps the synced daily task activities. Syn hands a sync
 * message to the list holder. GetItemList runs ActivityUtil.AFilter with a predicate that is true
 * for items whose Cfg is null.
 */
using System.Collections.Generic;
using DataSyn;

public class ActivityDailyTypeItemHolder {
	private static ActivityDailyTypeItemHolder _instance;

	private SynDataListHolder<ActivityDailyTypeItem> dataListHolder =
		new SynDataListHolder<ActivityDailyTypeItem>();

	public static ActivityDailyTypeItemHolder Instance {
		get {
			return SingletonPool.Get<ActivityDailyTypeItemHolder>();
		}
	}

	public List<ActivityDailyTypeItem> GetItemList() {
		var synItems = dataListHolder.getItemList();
		ActivityUtil.AFilter(synItems, item => item.Cfg == null);
		return synItems;
	}

	public bool Syn(MsgDataSyn msgDataSyn) {
		var result = dataListHolder.Syn(msgDataSyn);
		return result;
	}
}
