/*
 * Gives a lazily created instance and a static accessor for the LogServer row whose key is "URL".
 */
using CONFIG_LogServerInfo;

public class LogHelper
{
    private static LogHelper _ins;
    public LogHelper()
    {
    }

    public static LogHelper Instance
    {
        get {
            if (_ins == null) {
                _ins = new LogHelper();
            }
            return _ins;
        }
    }

    public static LogServer GetLogServerCfg()
    {
        return LogServer.GetByKey("URL");
    }
}
