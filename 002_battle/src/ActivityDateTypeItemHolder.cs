/*
 * Singleton that keeps synced ActivityTimeCardTypeItem entries. Syn hands messages to the list
 * holder. GetItemList runs ActivityUtil.AFilter with a predicate that is true for items whose Cfg
 * is null.
 */
using System.Collections.Generic;
using DataSyn;

public class ActivityDateTypeItemHolder {
	private SynDataListHolder<ActivityTimeCardTypeItem> dataListHolder =
		new SynDataListHolder<ActivityTimeCardTypeItem>();

	public static ActivityDateTypeItemHolder Instance {
		get {
			return SingletonPool.Get<ActivityDateTypeItemHolder>();
		}
	}

	public List<ActivityTimeCardTypeItem> GetItemList() {
		var synItems = dataListHolder.getItemList();
		ActivityUtil.AFilter(synItems, item => item.Cfg == null);
		return synItems;
	}

	public bool Syn(MsgDataSyn msgDataSyn) {
		var result = dataListHolder.Syn(msgDataSyn);
		return result;
	}
}
