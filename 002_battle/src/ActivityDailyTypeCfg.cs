/// <summary>
/// Holds one daily task activity row read from a table. StartTime and EndTime parse the stored time
/// strings with ActivityUtil.GetDateTimeByStr on every read.
/// </summary>
public class ActivityDailyTypeCfg {
	
	private int id;
	private string activityIcon; // 图标
	private string icon2; // 小图标
	private int activityType;
	private string title;
	private string titleBG;
	private string startTimeStr;
	private string endTimeStr;
	private int levelLimit;
	private string bg;
	private string bgTitle;


	/// <summary>
	/// Paired with the activity's cfg id to look up server overrides for times and rewards.
	/// </summary>
	private int version;

	public int Version {
		get {
			return version;
		}
	}


	public string Bg {
		get {
			return bg;
		}
	}

	public string BgTitle {
		get {
			return bgTitle;
		}
	}

	public int LevelLimit {
		get {
			return levelLimit;
		}
	}

	public string Icon2 {
		get {
			return icon2;
		}
	}

	public string ActivityIcon {
		get {
			return activityIcon;
		}
	}

	public int Id {
		get {
			return id;
		}
	}

	public int ActivityType {
		get {
			return activityType;
		}
	}

	public string Title {
		get {
			return title;
		}
	}

	public string TitleBG {
		get {
			return titleBG;
		}
	}

	public string StartTimeStr {
		get {
			return startTimeStr;
		}
	}

	public string EndTimeStr {
		get {
			return endTimeStr;
		}
	}

	public long StartTime {
		get {
			return ActivityUtil.GetDateTimeByStr(startTimeStr);
		}
	}

	public long EndTime {
		get {
			return ActivityUtil.GetDateTimeByStr(endTimeStr);
		}
	}
}
