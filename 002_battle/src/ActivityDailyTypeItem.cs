using System.Collections.Generic;
using DataSyn;
using UnityEngine;

/// <summary>
/// Server-synced daily activity. The config is resolved from cfgid on each access.
/// </summary>
public class ActivityDailyTypeItem : SynItem, IActivityItem {
	private string id; // 日常活动id
	private string cfgid; // csv表里的id
	private List<ActivityDailyTypeSubItem> subItemList;

	public List<ActivityDailyTypeSubItem> SubItemList {
		get {
			return subItemList;
		}
	}

	public string Id {
		get {
			return id;
		}
	}

	public ActivityDailyTypeCfg Cfg {
		get { return ActivityDailyTypeCfgHelper.instance.GetCfg(cfgid); }
	}

	public string Title {
		get {
			return Cfg.Title;
		}
	}

	public ActivityMainType MainType {
		get {
			return ActivityMainType.DAILY_TYPE;
		}
	}

	public string CfgId {
		get {
			return cfgid;
		}
		set {
			cfgid = value;
		}
	}

	/// <summary>
	/// Open while start &lt;= server time &lt; end, with the end excluded, and the level is high
	/// enough. A server time override takes priority over the table times, as in the view's countdown.
	/// </summary>
	public bool Open() {
		var cfg = Cfg;
		long start, end;
		if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgid, Cfg.Version, out start, out end)) {
			start = Cfg.StartTime;
			end = Cfg.EndTime;
		}
		var timeLegal =
			start <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < end;
		var levelLegal = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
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
