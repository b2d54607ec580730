/// <summary>
/// Holds one daily-discount activity row read from a table. StartTime and EndTime parse the stored
/// time strings through ActivityUtil.GetDateTimeByStr on every read, so each access parses again
/// and nothing is cached.
/// </summary>
public class ActivityDailyDiscountTypeCfg {
	
	private int id;
	private string activityIcon;
	private string icon2;
	private string title;
	private string titleBG;
	private string refreshInfo;
	private int levelLimit;
	private string startTimeStr;
	private string endTimeStr;
	private string bg;
	private string bgTitle;
	/// <summary>
	/// The daily-discount view shows the not-refresh tip when this is 0 and the refresh tip for any
	/// other value.
	/// </summary>
	private int isRefresh;
	/// <summary>
	/// Paired with the cfg id when asking for server time and reward overrides.
	/// </summary>
	private int version;

	public int Id {
		get {
			return id;
		}
	}
	public string ActivityIcon
	{
		get 
		{
			return activityIcon;
		}
	}
	
	public string Icon2
	{
		get 
		{
			return icon2;
		}
	}
	public string Title
	{
		get 
		{
			return title;
		}
	}
	public string TitleBG
	{
		get 
		{
			return titleBG;
		}
	}
	public string RefreshInfo
	{
		get 
		{
			return refreshInfo;
		}
	}
	public int LevelLimit
	{
		get 
		{
			return levelLimit;
		}
	}
	public string StartTimeStr
	{
		get 
		{
			return startTimeStr;
		}
	}
	public string EndTimeStr
	{
		get 
		{
			return endTimeStr;
		}
	}
	public string Bg
	{
		get 
		{
			return bg;
		}
	}
	public string BgTitle
	{
		get 
		{
			return bgTitle;
		}
	}
	public int IsRefresh
	{
		get 
		{
			return isRefresh;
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
	public int Version
	{
		get 
		{
			return version;
		}
	}
}
