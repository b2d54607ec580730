/// <summary>
/// Main view open states: Normal at 0, then OpenSmallGrid.
/// </summary>
public enum MainViewNewOpenStateEnum
{
    Normal = 0,
    OpenSmallGrid,
}
