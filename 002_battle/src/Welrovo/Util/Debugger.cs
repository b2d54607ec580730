/*
 * Logging helpers over UnityEngine.Debug that add a WELROVO prefix and print only when
 * WelrovoLogMgr.isLogCS is true, which it is not by default. Overloads marked [Conditional] are
 * dropped at call sites unless ASSERT, INFO, WARNING or ERROR is defined, while the single-string
 * Info and Error are always compiled in.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Welrovo.Util
{
    public class WelrovoLogMgr
    {
        public static bool isLogCS = false;
        public static bool isModelCS = false;
        public static bool isClientTest = false;
    }

    public static class Debugger
    {
        public static void Assert(bool condition)
        {
            // Calls the [Conditional("ASSERT")] overload, so without ASSERT this call does
            // nothing.
            Assert(condition, "");
        }

        [Conditional("ASSERT")]
        public static void Assert(bool condition, string info)
        {
            // A failed assert logs "WELROVO Error: AssertError !!! info" through Error(string), so
            // it too prints only when isLogCS is set.
            if (condition == false)
                Error(String.Format("AssertError !!! {0}", info));
        }

        /// <summary>
        /// Info("text") binds here rather than to the params overload, because a match without
        /// params expansion wins; it therefore logs even when INFO is not defined.
        /// </summary>
        public static void Info(string msg)
        {
            if (!WelrovoLogMgr.isLogCS) return;
            Debug.Log(String.Format("WELROVO Info: {0}", msg));
        }

        [Conditional("INFO")]
        public static void Info(string format, params object[] args)
        {
            if (!WelrovoLogMgr.isLogCS) return;
            Debug.Log(String.Format("WELROVO Info: {0}", String.Format(format, args)));
        }

        [Conditional("WARNING")]
        public static void Warning(string format, params object[] args)
        {
            if (!WelrovoLogMgr.isLogCS) return;
            Debug.LogWarning(String.Format("WELROVO Warning: {0}", String.Format(format, args)));
        }

        public static void Error(string msg)
        {
            if (!WelrovoLogMgr.isLogCS) return;

            Debug.LogError(string.Format("WELROVO Error: {0}", msg));
        }

        [Conditional("ERROR")]
        public static void Error(string format, params object[] args)
        {
            if (!WelrovoLogMgr.isLogCS) return;
            Debug.LogError(String.Format("WELROVO Error: {0}", String.Format(format, args)));
        }
    }
}
