/// <summary>
/// Screen ids as plain numbers, for the ...ByInt calls of UIManager, UIPoolManager and UIMainPmd,
/// which read the number back from its text: MainView is the scene whose views are recovered
/// (GameSceneType), MainViewNew the view id (ViewID) of the main city screen.
/// </summary>
public static class UIConfig
{
    public const int MainView = (int)GameFramework.GameSceneType.MainCity;
    public const int MainViewNew = (int)ViewID.UI_MainViewNew;
}
