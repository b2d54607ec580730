using System;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Application-wide settings. The socket address and port start from the setting
    /// GAME_SOCKET_ADDRESS / GAME_SOCKET_PORT (environment, else the PlayerPrefs key of that name)
    /// and are replaced by the login flow with the server it chose.
    /// </summary>
    public static class AppConst
    {
        public static bool LuaDebug = false;

        public static string SocketAddress = Setting("GAME_SOCKET_ADDRESS", "127.0.0.1");

        public static int SocketPort = ParsePort(Setting("GAME_SOCKET_PORT", "0"));

        public static string SoundRootPath = "Assets/Sounds/";

        public static int MainThreadId;

        public const string ClickOK = "确定";

        private static string Setting(string key, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(key);
            if (string.IsNullOrEmpty(value))
            {
                value = PlayerPrefs.GetString(key, string.Empty);
            }
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        private static int ParsePort(string value)
        {
            int port;
            return int.TryParse(value, out port) ? port : 0;
        }
    }
}
