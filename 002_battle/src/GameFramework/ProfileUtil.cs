/*
 * Logs elapsed real time to Debugger.Log, colored by how long it took. Per-view timings are keyed
 * by ViewID, and each start entry is used up by the matching log call. The plain and global
 * watches each keep a single shared start time, so a second Start call overwrites the first. Every
 * log clamps values under 0.000001 s to zero.
 */
using LuaInterface;
using System.Collections.Generic;

namespace GameFramework
{
    public static class ProfileUtil
    {
        //青色
        private const string logColor = "cyan";
        //橘黄
        private const string logWarningColor = "orange";
        //红色
        private const string logErrorColor = "red";

        private static float startTime = 0f;
        private static float globalTime = 0f;

        /// <summary>
        /// Start timestamps for each view; an id stays here until LogViewWatchTimeElapsed removes
        /// it.
        /// </summary>
        private static Dictionary<ViewID, float> viewCostTimeMap = new Dictionary<ViewID, float>();

        public static void StartViewWatch(ViewID id)
        {
            viewCostTimeMap[id] = UnityEngine.Time.realtimeSinceStartup;
        }

        public static void LogViewWatchTimeElapsed(ViewID id)
        {
            float cost_time = 0;
            // Logs nothing if StartViewWatch was not called for this id since the last log.
            if (viewCostTimeMap.TryGetValue(id, out cost_time))
            {
                cost_time = UnityEngine.Time.realtimeSinceStartup - cost_time;
                viewCostTimeMap.Remove(id);
                if (cost_time < (0.000001f) )
                {
                    cost_time = 0;
                }
                Debugger.Log(string.Format(("<color={0}> View - {1} start, cost time : {2}s </color>"), GetProfileLogColor(cost_time),id, cost_time));
            }   
        }

        /// <summary>
        /// Thresholds in seconds: under 0.33 gives cyan, under 0.8 gives orange, anything else
        /// gives red; e.g. 0.5 gives orange.
        /// </summary>
        public static string GetProfileLogColor(float costTime)
        {
            if (costTime < 0.33f)
            {
                return logColor;
            }
            else if (costTime < 0.8f)
            {
                return logWarningColor;
            }

            return logErrorColor;
        }

        /// <summary>
        /// Uses the same three colors with whole-number thresholds of 25 and 150; e.g. 100 gives
        /// orange and 150 gives red.
        /// </summary>
        public static string GetProfileLogColor(long millionTime)
        {
            if (millionTime < 25)
            {
                return logColor;
            }
            else if (millionTime < 150)
            {
                return logWarningColor;
            }

            return logErrorColor;
        }

        public static void StartTimeWatch()
        {
            startTime = UnityEngine.Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Does not reset startTime, so repeated calls all measure from the same StartTimeWatch.
        /// </summary>
        public static void LogWatchTimeElapsed(string msg)
        {
            var costTime = (UnityEngine.Time.realtimeSinceStartup - startTime);
            if (costTime < (0.000001f))
            {
                costTime = 0;
            }
            Debugger.Log(string.Format("<color={0}>{1}, cost time : {2}s </color>", GetProfileLogColor(costTime), msg, costTime));
        }

        public static void StartGlobalTimeWatch()
        {
            globalTime = UnityEngine.Time.realtimeSinceStartup;
        }

        public static void LogGlobalWatchTimeElapsed(string msg)
        {
            var costTime = (UnityEngine.Time.realtimeSinceStartup - globalTime);
            if (costTime < (0.000001f))
            {
                costTime = 0;
            }
            Debugger.Log(string.Format("<color={0}>{1}, global cost time : {2}s </color>", GetProfileLogColor(costTime), msg, costTime));
        }
    }
}
