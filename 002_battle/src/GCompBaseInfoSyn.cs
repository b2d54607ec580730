/*
 * Read-only snapshot of the competition's global state: whether it has started, the current stage,
 * the current event status, the session number and the phase's start and end times. GCompMainIcon
 * reads EventStatus to choose its sprite and EndTime to run its countdown, treating EndTime as
 * milliseconds of server time.
 */
using groupCompetition;

public class GCompBaseInfoSyn : SynItem
{
    /// <summary>
    /// 这个ID为了限制缓存重复同步。目前同步的数据是一份简单数据，先写死”ID“
    /// </summary>
    private string id;
    private bool isStart;
    private GCompStageType currentStageType;
    private GCompEventsStatus eventStatus;
    private long startTime;
    private long endTime;
    private int session;

    public int Session
    {
        get
        {
            return session;
        }
    }
    public bool IsStart
    {
        get
        {
            return isStart;
        }
    }

    /// <summary>
    /// 获取当前阶段的类型
    /// </summary>
    public GCompStageType CurrentStageType
    {
        get
        {
            return currentStageType;
        }
    }

    /// <summary>
    /// 获取当前赛事的状态
    /// </summary>
    public GCompEventsStatus EventStatus
    {
        get
        {
            return eventStatus;
        }
    }

    public long StartTime
    {
        get
        {
            return startTime;
        }
    }

    public long EndTime
    {
        get
        {
            return endTime;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }
}
