using System.Collections.Generic;
using DataSyn;
using NSGameData;

/// <summary>
/// Server-synced discount activity; config values are looked up by cfgId on every access, so they
/// follow table reloads.
/// </summary>
public class ActivityDailyDiscountTypeItem : SynItem, IActivityItem {
	private string id; // play活动id

	private string cfgId; // 表头活动id

	private bool closed; // 关闭

	private List<ActivityDailyDiscountTypeSubItem> subItemList;

	public string Id {
		get {
			return id;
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

	public List<ActivityDailyDiscountTypeSubItem> SubItemList {
		get {
			return subItemList;
		}
	}

	/// <summary>
	/// Null when cfgId has no row; the holder drops such items before they reach views.
	/// </summary>
	public ActivityDailyDiscountTypeCfg Cfg {
		get {
			return ActivityDailyDiscountTypeCfgHelper.instance.GetCfg(cfgId);
		}
	}

	public string Title {
		get {
			return Cfg.Title;
		}
	}

	public ActivityMainType MainType {
		get {
			return ActivityMainType.DAILY_DISCOUNT;
		}
	}

	/// <summary>
	/// Open while start &lt;= server time &lt; end, with the end excluded, and the main role at or
	/// above the level limit. A server-side time override for this cfg id and version wins over the
	/// table's start and end, as in the view's countdown.
	/// </summary>
	public bool Open() {
		long start, end;
		if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version, out start, out end)) {
			start = Cfg.StartTime;
			end = Cfg.EndTime;
		}
		var timeLegal =
			start <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < end;
		var levelLegal = GameData.MainRole.Level >= Cfg.LevelLimit;
		return timeLegal && levelLegal;
	}

	public List<string> GroupItems {
		get {
			return null;
		}
	}

	public string Icon {
		get {
			return Cfg.ActivityIcon;
		}
	}

	public string Icon2 {
		get {
			return Cfg.Icon2;
		}
	}
}
