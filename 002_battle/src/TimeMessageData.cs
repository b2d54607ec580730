using System.Collections.Generic;

/// <summary>
/// 时间和聊天记录的组合类
/// </summary>
class TimeMessageData
{
	/// <summary>
	/// 初始化数据
	/// </summary>
	public TimeMessageData ()
	{
		// The list is created up front so GetMessageByTime can add to MessagetData without a null
		// check.
		MessagetData = new List<ChatService.ChatMessageData>();
	}

	/// <summary>
	/// 时间值
	/// </summary>
	public TimeInfo Time
	{
		set;
		get;
	}

	/// <summary>
	/// 聊天记录值
	/// </summary>
	public List<ChatService.ChatMessageData> MessagetData
	{
		set;
		get;
	}
}

/// <summary>
/// 时间数据
/// </summary>
class TimeInfo
{
	public TimeInfo ()
	{

	}

	/// <summary>
	/// 获取今年的第几天
	/// </summary>
	public int DayOfYear
	{
		get;
		set;
	}

	/// <summary>
	/// 获取年
	/// </summary>
	public int Year
	{
		get;
		set;
	}

	/// <summary>
	/// 获取月
	/// </summary>
	public int Month
	{
		set;
		get;
	}

	/// <summary>
	/// 获取日
	/// </summary>
	public int Day
	{
		set;
		get;
	}
}
