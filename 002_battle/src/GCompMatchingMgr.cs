/// <summary>
/// A singleton holding the current competition matching mode and a flag for an in-flight match
/// request; GCompPersonalMatchingLogic sets the mode before opening its view.
/// </summary>
public class GCompMatchingMgr
{
    public static GCompMatchingMgr Instance
    {
        get { return SingletonPool.Get<GCompMatchingMgr>(); }
    }

    private GCompMatchingType matchingType;

    public GCompMatchingType MatchingType
    {
        get
        {
            return matchingType;
        }
        set
        {
            matchingType = value;
        }
    }

    /// <summary>
    /// 是否开始匹配，等待服务器返回
    /// </summary>
    /// <value></value>
    public bool WaitingResult { get; set; }
}
