/*
 * Synced progress of one daily task. CanTake becomes true once count reaches the target Count of
 * the row looked up by cfgId, for example 5 against 5.
 */
using NSGameData;

public class ActivityDailyTypeSubItem {
	private int cfgId; // 子活动表id
	private int count; // 值
	private bool taken;

	public int CfgId {
		get {
			return cfgId;
		}
		set {
			cfgId = value;
		}
	}

	public int Count {
		get {
			return count;
		}
	}

	public bool Taken {
		get {
			return taken;
		}
	}

	public bool CanTake {
		get {
			return count >= Cfg.Count;
		}
	}

	public ActivityDailyTypeSubCfg Cfg {
		get {
			return ActivityDailyTypeSubCfgHelper.instance.GetCfg(cfgId.ToString());
		}
	}
}
