using UnityEngine;


/// <summary>
/// 比赛时间配置
/// </summary>
public class GCompTimeCfg
{
    /// <summary>
    /// 新功能开启后团赛首次开启时间点
    /// </summary>
    private int firstOpen;

    /// <summary>
    /// 团赛开启后连续开启时间间隔
    /// </summary>
    private int nextOpen;

    /// <summary>
    /// 海选时间段
    /// </summary>
    private string auditionPeriod;

    /// <summary>
    /// 海选刷新时间点
    /// </summary>
    private int auditionFlush;

    /// <summary>
    /// 参赛人数下限
    /// </summary>
    private int competitorNum;

    /// <summary>
    /// 正赛比赛时间段
    /// </summary>
    private string competitionPeriod;

    /// <summary>
    /// 正赛开赛时间点
    /// </summary>
    private string competitionBegin;

    /// <summary>
    /// 半场比赛时长
    /// </summary>
    private int halfTime;

    /// <summary>
    /// 半场一类型
    /// </summary>
    private int firstHalfType;

    /// <summary>
    /// 半场二类型
    /// </summary>
    private int secondHalfType;

    /// <summary>
    /// 准备场景开始时间
    /// </summary>
    private string preparationSceneBegin;

    /// <summary>
    /// 比赛场间休息时间间隔
    /// </summary>
    private int rest;

    /// <summary>
    /// 新功能开启后团赛首次开启时间点
    /// </summary>
    public int FirstOpen
    {
        get { return firstOpen; }
    }

    /// <summary>
    /// 团赛开启后连续开启时间间隔
    /// </summary>
    public int NextOpen
    {
        get { return nextOpen; }
    }

    /// <summary>
    /// 海选时间段
    /// </summary>
    public string AuditionPeriod
    {
        get { return auditionPeriod; }
    }

    /// <summary>
    /// 海选刷新时间点
    /// </summary>
    public int AuditionFlush
    {
        get { return auditionFlush; }
    }

    /// <summary>
    /// 参赛人数下限
    /// </summary>
    public int CompetitorNum
    {
        get { return competitorNum; }
    }

    /// <summary>
    /// 正赛比赛时间段
    /// </summary>
    public string CompetitionPeriod
    {
        get { return competitionPeriod; }
    }

    /// <summary>
    /// 正赛开赛时间点
    /// </summary>
    public string CompetitionBegin
    {
        get { return competitionBegin; }
    }

    /// <summary>
    /// 半场比赛时长
    /// </summary>
    public int HalfTime
    {
        get { return halfTime; }
    }

    /// <summary>
    /// 半场一类型
    /// </summary>
    public int FirstHalfType
    {
        get { return firstHalfType; }
    }

    /// <summary>
    /// 半场二类型
    /// </summary>
    public int SecondHalfType
    {
        get { return secondHalfType; }
    }

    /// <summary>
    /// 准备场景开始时间
    /// </summary>
    public string PreparationSceneBegin
    {
        get { return preparationSceneBegin; }
    }

    /// <summary>
    /// 比赛场间休息时间间隔
    /// </summary>
    public int Rest
    {
        get { return rest; }
    }

}
