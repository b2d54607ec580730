/// <summary>
/// The platform's share channel that Share hands its requests to.
/// </summary>
public interface IShareProvider
{
    void Share(ShareType type, ScoreType score, string shareInfo, string iconPath, System.Action<ShareResult> callback, bool isTimeLineOnly);

    void ShareActivityIcon(ShareAssetType iconType, OpenType openType, long delayMilliseconds, System.Action<ShareResult> callback);
}
