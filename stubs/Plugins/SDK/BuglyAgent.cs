// Stand-in for BuglyAgent (Bugly crash-report SDK): with no report service here, it logs unhandled exceptions through UnityEngine.Debug once enabled.
using System;
using UnityEngine;

public static class BuglyAgent
{
    private static bool s_debugMode;
    private static bool s_enabled;

    public static void ConfigDebugMode(bool enable)
    {
        s_debugMode = enable;
    }

    public static void EnableExceptionHandler()
    {
        if (s_enabled)
            return;
        s_enabled = true;
        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
            Debug.LogError("[Bugly] unhandled exception: " + e.ExceptionObject);
        };
        if (s_debugMode)
            Debug.Log("[Bugly] exception handler enabled");
    }
}
