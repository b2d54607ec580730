/*
 * Plain synced state of one date-type activity for a role, exposed through read-only properties.
 * Its sub item list starts as an empty list rather than null, so it can be iterated before any
 * data fills it.
 */
using System.Collections.Generic;
using DataSyn;

public class ActivityDateTypeItem : SynItem {
	private string id; //玩法活动id
	private string userId; // 角色id
	private string cfgId; // 表头活动id
	private bool closed; // 关闭
	private List<ActivityDateTypeSubItem> subItemList = new List<ActivityDateTypeSubItem>();
	private int count;
	private int day;
	private bool taken;

	public string Id {
		get {
			return id;
		}
	}

	public string UserId {
		get {
			return userId;
		}
	}

	public string CfgId {
		get {
			return cfgId;
		}
	}

	public bool Closed {
		get {
			return closed;
		}
	}

	public List<ActivityDateTypeSubItem> SubItemList {
		get {
			return subItemList;
		}
	}

	public int Count {
		get {
			return count;
		}
	}

	public int Day {
		get {
			return day;
		}
	}

	public bool Taken {
		get {
			return taken;
		}
	}
}
