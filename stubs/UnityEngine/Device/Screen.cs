// Stand-in for UnityEngine.Screen (the Unity engine is not on this machine): the screen's size is a setting
// (UNITY_SCREEN as WIDTHxHEIGHT, default 1280x720); sleepTimeout keeps its value.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        static int s_Width = Read(0, 1280);
        static int s_Height = Read(1, 720);

        static int Read(int part, int fallback)
        {
            string s = Environment.GetEnvironmentVariable("UNITY_SCREEN");
            int v;
            if (string.IsNullOrEmpty(s)) return fallback;
            string[] p = s.ToLowerInvariant().Split('x');
            return p.Length == 2 && int.TryParse(p[part], out v) && v > 0 ? v : fallback;
        }

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
