/*
 * Declares the log levels, color names and logging entry points used across the game. The only
 * logic with a body here is logtemplate and GetLog, which join a call's arguments into one
 * underscore-separated string and pass it to a log delegate.
 */
using System;

public class GameDebug
{
    public enum LogLevel
    {
        INFO,
        WARNING,
        ERROR,
        NONE,
    }

    public enum Color
    {
        red,
        yellow,
        blue,
        green,
        cyan,
        purple,
        magenta,
        gray,
        black,
        white,
    }

    delegate void LogMethod<T>(T logmsg);


    static LogMethod<string> loginfo = logmsg =>
    {
    };

    static LogMethod<string> logwarning = logmsg =>
    {
    };

    static LogMethod<string> logerror = logmsg =>
    {
    };

    static LogMethod<Exception> logexception = e =>
    {
    };

    static LogMethod<string> lognone = logmsg => { };

    public static void Assert(bool isComputedEqualsExpected, string msg, params object[] args)
    {
    }

    public static void Assert(bool isComputedEqualsExpected, LogLevel lvl, string msg, params object[] args)
    {
    }


    public static void LogWithFormat(LogLevel level, string msg, params object[] args)
    {
    }

    public static void LogWithFormat(Color color, string msg, params object[] args)
    {
    }

    /// <summary>
    /// log message template
    /// </summary>
    /// <param name="method"></param>
    /// <param name="args"></param>
    static void logtemplate(LogMethod<string> method,  params object[] args)
    {
        // A null argument array, or one whose entries are all null, leads to no call to method.
        if (args == null)
        {
            return;
        }

        string logargs = GetLog(args);
        if (logargs != string.Empty)
            method(logargs);
    }

    public static void LogException(Exception e)
    {
    }

    public static void LogException(Exception e, string message, params object[] args)
    {
    }

    public static void Log(params object[] args)
    {
    }

    public static void LogWarning(params object[] args)
    {
    }

    public static void LogError(params object[] args)
    {
    }

    /// <summary>
    /// Example: ("a", null, 3) gives "a_3" because null entries are skipped. ("a", null) gives
    /// "a_", because the separator depends on position, not on whether a later non-null entry
    /// follows.
    /// </summary>
    static string GetLog(params object[] args)
    {
        string log = string.Empty;
        if (args != null)
        {
            // 不管Log里面参数有多少个，这里都没问题
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] != null)
                {
                    log += args[i].ToString();
                    if (i < args.Length - 1)
                    {
                        log += "_";
                    }
                }
            }
        }
        return log;
    }


}
