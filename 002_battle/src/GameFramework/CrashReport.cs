/*
 * Starts exception reporting through BuglyAgent, switching its debug mode off before enabling the
 * exception handler.
 */
using UnityEngine;

#region CrashReport  游戏异常报告
namespace GameFramework
{
    public class CrashReport
    {
        /// <summary>
        /// 激活游戏异常报告………………
        /// </summary>
        public static void Start()
        {
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.EnableExceptionHandler();
        }
        /// <summary>
        /// 设置报告者标识………………
        /// </summary>
        /// <param name="userId"></param>
        public static void SetAccountId(string userId)
        {
        }
    }
}
#endregion
