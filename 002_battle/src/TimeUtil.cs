/*
 * Converts and formats time against a server clock. Server time is the local UTC clock, measured
 * in milliseconds from serverStartTime, plus the offset m_lSpan, which callers set to match the
 * server. Timestamps passed around are millisecond counts from that epoch. The other methods turn
 * spans, second counts and timestamps into localized text through CodeChineseHelper entries or
 * into zero-padded clock strings.
 */
using System;


//时间工具类
public class TimeUtil
{
	/// <summary>
	/// Millisecond sizes of each unit, used by the division-and-remainder breakdowns below.
	/// </summary>
	private const long ONE_SECOND_MILLIS = 1000;
	private const long ONE_MINUTE_MILLIS = ONE_SECOND_MILLIS * 60;
	private const long ONE_HOUR_MILLIS = ONE_MINUTE_MILLIS * 60;
	private const long ONE_DAY_MILLIS = ONE_HOUR_MILLIS * 24;

	/// <summary>
	/// Added to the local clock to get server time; both GetServerTime and GetServerDate read it.
	/// </summary>
	public static long m_lSpan;  //与服务器时间的差值

	//获得当前时间到传入的timeStame的时间差
    public static long getTimeSpanToNow(long time)
	{
		// Positive when time lies in the past relative to server time.
		return GetServerTime() -  time;
	}

	public static string func(long milliseconds)
	{
		// The stamp becomes a local DateTime and is compared with the server date, so a future
		// stamp yields a positive span.
		var date = GetDateByStamp(milliseconds);
		var ts = date - GetServerDate();

		return GetFutureTimeDesc(ts);
	}

    public static string GetStrTimeBefore(long time, eTimeBefore timeBefore = eTimeBefore.Month)
    {
        // Elapsed seconds between now and time, both counted from the epoch, described through
        // GetTimeDesc in month mode.
        TimeSpan span = DateTime.UtcNow - serverStartTime;
        int second = (int)((span.TotalMilliseconds - time) / 1000);

        return GetTimeDesc(second, eTimeBefore.Month);
    }

	//输入一段时间 返回未来的时间字符串 
    public static string GetFutureTimeDesc(TimeSpan ts)
	{
		// Only the largest nonzero component is shown: 1 day 5 hours gives "1" plus entry "172",
		// and 30 seconds gives entry "176". Zero or negative spans give entry "175".
		if (ts.Days > 0)
		{
            return ts.Days + CodeChineseHelper.instance.GetCfg("172").Text;
		}
		if (ts.Hours > 0)
		{
			return ts.Hours + CodeChineseHelper.instance.GetCfg("173").Text;
		}
		if (ts.Minutes > 0)
		{
			return ts.Minutes + CodeChineseHelper.instance.GetCfg("174").Text;
		}
		if (ts.TotalSeconds <= 0)
		{
			return CodeChineseHelper.instance.GetCfg("175").Text;
		}
		return CodeChineseHelper.instance.GetCfg("176").Text;
	}


    public static string GetTimeDesc(int totalSecond, eTimeBefore timeBefore = eTimeBefore.Month)
    {
        // Example: 90061 seconds splits into 1 day, 1 hour, 1 minute and 1 second, and only the
        // day is shown.
        int day = totalSecond / (3600 * 24);
        totalSecond = totalSecond - day * 3600 * 24;
        int hour = totalSecond / 3600;
        totalSecond = totalSecond - hour * 3600;
        int min = totalSecond / 60;
        int second = totalSecond % 60;

        // Months count as 30 days and weeks as 7, both truncated: 40 days gives 1 month in month
        // mode and 5 weeks otherwise; 10 days gives 1 week.
        if (day > 30 && timeBefore == eTimeBefore.Month)
            return (day / 30) + CodeChineseHelper.instance.GetCfg("177").Text;

        if (day > 7)
            return (day / 7) + CodeChineseHelper.instance.GetCfg("178").Text;

        if (day > 0)
            return day + CodeChineseHelper.instance.GetCfg("179").Text;

        if (hour > 0)
            return hour + CodeChineseHelper.instance.GetCfg("180").Text;

        if (min > 0)
            return min + CodeChineseHelper.instance.GetCfg("181").Text;

        // Anything under a minute, including negative input, returns entry "182".
        return CodeChineseHelper.instance.GetCfg("182").Text;
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
	public static long GetServerTime()
	{
        // serverStartTime is the Unix epoch start, so this is epoch milliseconds from the UTC
        // clock plus m_lSpan.
        return (long)(DateTime.UtcNow - serverStartTime).TotalMilliseconds + m_lSpan;
	}
	
    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
	public static DateTime GetServerDate()
	{
        // Local wall-clock time shifted by m_lSpan, unlike GetServerTime, which counts
        // milliseconds from the UTC clock.
        DateTime serverTime = DateTime.Now;
        serverTime = serverTime.AddMilliseconds(m_lSpan);
		return serverTime;
	}

    public static DateTime serverStartTime = DateTime.Parse("1970-1-1");

    /// <summary>
    /// 通过毫秒数 获取DateTime
    /// </summary>
    /// <param name="milliseconds"></param>
    /// <returns></returns>
	public static DateTime GetDateByStamp(long milliseconds)
	{
        // The epoch is converted to local time before adding, so the result is a local DateTime.
        // GetTimeStamp reverses this, so GetTimeStamp(GetDateByStamp(x)) returns x in the same
        // time zone.
        DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(serverStartTime);
        time = time.AddMilliseconds(milliseconds);
        return time;
	}

    public static long GetTimeStamp(DateTime aDataTime) 
    {
        return Convert.ToInt64((aDataTime - TimeZone.CurrentTimeZone.ToLocalTime(serverStartTime)).TotalMilliseconds);
    }

    /// <summary>
    /// 获取CD时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetCDTime(int time, eCDTime cdTime = eCDTime.Format)
    {
        // Negative counts are clamped to zero and give "00:00:00".
        time = time >= 0 ? time : 0;

        TimeSpan span = new TimeSpan(0, 0, time);
        //超过24小时的需变为小时进位
        int hours = span.Days * 24 + span.Hours;
        string hourStr = hours >= 10 ? hours.ToString() : "0" + span.Hours;
        string minuteStr = span.Minutes >= 10 ? span.Minutes.ToString() : "0" + span.Minutes;
        string secondStr = span.Seconds >= 10 ? span.Seconds.ToString() : "0" + span.Seconds;

        switch (cdTime)
        {
            case eCDTime.Format:
                return hourStr + ":" + minuteStr + ":" + secondStr;
            case eCDTime.Short:
                return string.Format("{0}:{1}", minuteStr, secondStr);            
        }

        // Reached only for cdTime values other than Format and Short.
        return "00:00:00";
    }

    /// <summary>
    /// 毫秒数
    /// </summary>
    /// <param name="timeMillis"></param>
    /// <returns></returns>
    public static string ParseTimeMillis2Str(long timeMillis, bool showSecond)
    {
        // Zero or negative input gives an empty string.
        if (timeMillis <= 0)
        {
            return string.Empty;
        }

        // Each unit is the quotient of the remainder left by the larger unit: 90061000 ms gives 1
        // day, 1 hour, 1 minute and 1 second.
        long days = timeMillis / ONE_DAY_MILLIS;
        long daysMod = timeMillis % ONE_DAY_MILLIS;
        long hours = daysMod / ONE_HOUR_MILLIS;
        long hoursMod = daysMod % ONE_HOUR_MILLIS;
        long minutes = hoursMod / ONE_MINUTE_MILLIS;
        long minutesMod = hoursMod % ONE_MINUTE_MILLIS;
        long seconds = minutesMod / ONE_SECOND_MILLIS;

        System.Text.StringBuilder stb = new System.Text.StringBuilder();

        if (days > 0)
        {
            stb.Append(days).Append(CodeChineseHelper.instance.GetCfg("183").Text);
        }
        // A zero unit is still printed once a larger unit has been, so exactly 1 hour gives "1"
        // hours then "0" minutes; leading zero units are skipped.
        if (hours > 0 || (hours == 0 && days > 0))
        {
            stb.Append(hours).Append(CodeChineseHelper.instance.GetCfg("184").Text);
        }
        if (minutes > 0 || (minutes == 0 && (days > 0 || hours > 0)))
        {
            stb.Append(minutes).Append(CodeChineseHelper.instance.GetCfg("185").Text);
        }
        if (showSecond)
        {
            if (seconds > 0 || (seconds == 0 && (days > 0 || hours > 0 || minutes > 0)))
            {
                stb.Append(seconds).Append(CodeChineseHelper.instance.GetCfg("186").Text);
            }
        }

        return stb.ToString();
    }

    /// <summary>
    /// 根据时间戳 获取时分显示
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTimeStr(long time)
    {
        DateTime dateTime = GetDateByStamp(time);

        // Hours and minutes are zero-padded to two digits, e.g. 9:05 becomes "09:05"; year, month
        // and day are not padded.
        string hour = dateTime.Hour >= 10 ? dateTime.Hour.ToString() : "0" + dateTime.Hour;
        string min = dateTime.Minute >= 10 ? dateTime.Minute.ToString() : "0" + dateTime.Minute;

        return dateTime.Year + "/" + dateTime.Month + "/" + dateTime.Day + " " + hour + ":" + min;
    }

    /// <summary>
    /// 根据时间戳 获取时分显示 一周内
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTimeStrInDay(long time)
    {
        DateTime dateTime = GetDateByStamp(time);

        string hour = dateTime.Hour >= 10 ? dateTime.Hour.ToString() : "0" + dateTime.Hour;
        string min = dateTime.Minute >= 10 ? dateTime.Minute.ToString() : "0" + dateTime.Minute;

        // Only the local hour and minute are returned; the date is dropped.
        return hour + ":" + min;
    }
    
    /// <summary>
    /// 根据时间戳 获取时分显示
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTimeStrByChinese(long time)
    {
        DateTime dateTime = GetDateByStamp(time);

        string hour = dateTime.Hour >= 10 ? dateTime.Hour.ToString() : "0" + dateTime.Hour;
        string min = dateTime.Minute >= 10 ? dateTime.Minute.ToString() : "0" + dateTime.Minute;

        // Same layout as GetTimeStr, but with "-" between the date parts.
        return dateTime.Year + "-" + dateTime.Month + "-" + dateTime.Day + " " + hour + ":" + min;
    }

    /// <summary>
    /// 获取时间戳 转换成小时：分钟
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTimePeriodStr(long timePeriod)
    {
        long hour = 0, min = 0;
        if (timePeriod >= ONE_HOUR_MILLIS)
        {
            hour = timePeriod / ONE_HOUR_MILLIS;
        }
        // Minutes are what remains after whole hours and are not padded: 5400000 ms gives "1:30",
        // and 3900000 gives "1:5".
        min = (timePeriod - hour * ONE_HOUR_MILLIS) / ONE_MINUTE_MILLIS;

        return hour + ":" + min;
    }

    public static string GetTimeSecendPeriodStr(long time)
    {
        long min = 0, sec = 0;
        if (time >= ONE_MINUTE_MILLIS)
        {
            min = time / ONE_MINUTE_MILLIS;
        }
        // Seconds are the remainder after whole minutes, and both parts are padded: 125000 ms
        // gives "02:05". Minutes above 99 keep all their digits.
        sec = (time - min * ONE_MINUTE_MILLIS) / ONE_SECOND_MILLIS;

        string strTime;
        if (min < 10)
        {
            strTime = "0" + min;
        }
        else
        {
            strTime = min + "";
        }
        strTime += ":";

        if (sec < 10)
        {
            strTime += "0" + sec;
        }
        else
        {
            strTime += sec;
        }

        return strTime;
    }

    /// <summary>
    /// 获得DayOfWeek
    /// </summary>
    /// <returns></returns>
    public static string GetDayOfWeek()
    {
        DateTime severTime = GetServerDate();
        // Format "D" yields the numeric value, with Sunday as 0; it is remapped to "7" so the week
        // runs from Monday "1" to Sunday "7".
        string dayStr = severTime.DayOfWeek.ToString("D");
        if (dayStr.Equals("0"))
        {
            dayStr = "7";
        }
        return dayStr;
    }

    //原本天数，服务端，可允许的时间差
    //Monday - Sunday  1,2,3,4,5,6,7
    public static int GetDayOfWeekWithOffset(int offset = 5)
    {
        DateTime serverTime = GetServerDate();
        int currentDay = (int)serverTime.DayOfWeek;
        if (currentDay == 0)
        {
            currentDay = 7;
        }

        // Hours before offset still count as the previous day: Monday at 3:00 with offset 5 drops
        // to 0, which then wraps to Sunday, 7.
        if (serverTime.Hour < offset)
        {
            currentDay--;
        }

        if (currentDay == 0)
        {
            currentDay = 7;
        }
        return currentDay;
    }
}
