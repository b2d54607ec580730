/// <summary>
/// Named string keys for message, tip, waiting, pause, connection, view recovery and Pmd events;
/// each value spells the constant's name in PascalCase, so SHOW_MESSAGE is "ShowMessage".
/// </summary>
public static class MainConst
{
    public const string SHOW_MESSAGE = "ShowMessage";
    public const string SHOW_FLOAT_TIPS = "ShowFloatTips";
    public const string UIWAITING = "UIWaiting";
    public const string PAUSE_GAME = "PauseGame";
    public const string SEND_MESSAGE_FAIL = "SendMessageFail";
    public const string RECONNECT_SUCCESS = "ReconnectSuccess";
    public const string SOCKET_EXCEPTION = "SocketException";
    public const string SOCKET_DISCONNECT = "SocketDisconnect";
    public const string UIVIEW_RECOVERED = "UIViewRecovered";
    public const string PMD_MESSAGE = "PmdMessage";
}
