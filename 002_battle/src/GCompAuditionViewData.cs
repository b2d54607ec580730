/*
 * Holds the state of the audition ranking screen: the ranked group list, the player's group, and
 * the end date and countdown seconds. The logic fills it from the server reply and the view reads
 * and redraws from it. Register and Fire link it to one view's update method; Register must come
 * before Fire because the monitor is created there.
 */
using System;
using System.Collections.Generic;

public class GCompAuditionViewData
{
    private ViewDataMonitor monitor;

    int auditionEndCd;

    DateTime auditionEndDate;

    List<GCompGroupInfo> rankGroupList = new List<GCompGroupInfo>();

    /// <summary>
    /// Starts as an empty default instance, so the view can read MyGroupInfo even when the server
    /// sent no own-group data.
    /// </summary>
    GCompGroupInfo myGroupInfo = new GCompGroupInfo();

	public void Register(Action UpdateFunc)
	{
		monitor = new ViewDataMonitor();
		monitor.regAction(UpdateFunc);
	}

	public void Fire()
	{
		monitor.fireUpdate();
	}

    public List<GCompGroupInfo> RankGroupList
    {
        get
        {
            return rankGroupList;
        }
        set
        {
            rankGroupList = value;
        }
    }

    public GCompGroupInfo MyGroupInfo
    {
        get
        {
            return myGroupInfo;
        }
        set
        {
            myGroupInfo = value;
        }
    }

    public int AuditionEndCd
    {
        get
        {
            return auditionEndCd;
        }
        set
        {
            auditionEndCd = value;
        }
    }

    public DateTime AuditionEndDate
    {
        get
        {
            return auditionEndDate;
        }
        set
        {
            auditionEndDate = value;
        }
    }

    public bool IsFirstSession()
    {
        GCompBaseInfoSyn synData = GCompBaseInfoHolder.Instance.GetBaseInfo();

        // Session values of 0 or 1 both count as the first session.
        return synData.Session <= 1;
    }

    public int UpdateFrequency()
    {
        GCompTimeCfg timeCfg = ICfgHelper<GCompTimeCfgHelper, GCompTimeCfg>.instance.GetTimeCfg();

        // 转换刷新时间间隔为分钟
        return timeCfg.AuditionFlush / 60;
    }
}
