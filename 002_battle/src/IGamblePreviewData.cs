/// <summary>
/// Supplies a gamble preview entry and its gamble type.
/// </summary>
public interface IGamblePreviewData
{
    GambleService.PreviewData getData();
    GambleService.EGambleType GambleType { get; }
}
