/*
 * Synced progress of one date-type sub item: a string cfg id, a count and a taken flag.
 */
using NSGameData;

public class ActivityDateTypeSubItem {
	private string cfgId; // 子活动id
	private int count; // 购买次数
	private bool taken;

	public string CfgId {
		get {
			return cfgId;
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
}
