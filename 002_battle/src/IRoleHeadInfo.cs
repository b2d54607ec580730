/// <summary>
/// Display name, head icon path, quality frame id and win count of one role.
/// </summary>
public interface IRoleHeadInfo
{
    string ShowName { get; }
    string UserHeadIconPath { get; }
    string UserQualityFrameId { get; }
    int WinNum { get; }
}
