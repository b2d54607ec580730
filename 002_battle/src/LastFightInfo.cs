/// <summary>
/// 上一次战报信息
/// </summary>
public class LastFightInfo
{
    /// <summary>
    /// Kept private with no accessor, unlike userName and time.
    /// </summary>
    private string userId;
    public string UserName { get { return userName; } }
    private string userName;
    public long Time { get { return time; } }
    private long time;
}
