/*
 * Collects process-wide helpers: platform-specific data and content folders, numeric conversions,
 * random numbers, epoch time, MD5 hex digests of strings and files, memory cleanup across Unity
 * and Lua, an editor check for generated Lua wrap scripts, and stack-trace logging. DataPath and
 * AppContentPath compute their value on first read and reuse it afterwards, since each is cached
 * once it is non-empty.
 */
using GameFramework;
using LuaInterface;
using MultiTasks;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;

namespace GameFramework
{
    public static class SystemUtil
    {
        static string m_DataPath;
        static string m_ContentPath;
        /// <summary>
        /// Mobile uses a GFK folder under persistentDataPath, Windows players use
        /// streamingAssetsPath, the editor uses a GFK folder beside the Assets folder, and anything
        /// else falls back to a fixed folder on drive C.
        /// </summary>
        public static string DataPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_DataPath))
                {
                    string projectName = "GFK";
                    if (Application.isMobilePlatform)
                    {
                        m_DataPath = Application.persistentDataPath + '/' + projectName + '/';
                    }
                    else if (Application.platform == RuntimePlatform.WindowsPlayer)
                    {
                        m_DataPath = Application.streamingAssetsPath + '/';
                    }
                    else if (Application.isEditor)
                    {
                        // Cuts Application.dataPath at its last slash to get the project folder;
                        // e.g. "/proj/Assets" gives "/proj/" and the result "/proj/GFK/".
                        int count = Application.dataPath.LastIndexOf('/');
                        m_DataPath = Application.dataPath.Substring(0, count + 1) + projectName + '/';
                    }
                    else
                    {
                        m_DataPath = "C:/" + projectName + '/';
                    }
                }
                return m_DataPath;
            }
        }

        public static string AppContentPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_ContentPath))
                {
                    switch (Application.platform)
                    {
                        case RuntimePlatform.Android:
                            // On Android the streaming assets sit inside the APK, so the path is a
                            // jar URL into its assets folder.
                            m_ContentPath = "jar:file://" + Application.dataPath + "!/assets/";
                            break;
                        case RuntimePlatform.IPhonePlayer:
                            m_ContentPath = Application.dataPath + "/Raw/";
                            break;
                        default:
                            m_ContentPath = Application.dataPath + "/StreamingAssets/";
                            break;
                    }
                }
                return m_ContentPath;
            }
        }

        /// <summary>
        /// 判断当前线程是否主线程
        /// </summary>
        public static bool InMainThread{ get { return AppConst.MainThreadId == Thread.CurrentThread.ManagedThreadId; } }
        public static int Int(object o)
        {
            return Convert.ToInt32(o);
        }

        public static float Float(object o)
        {
            // Rounds to two decimals; e.g. 3.14159 gives 3.14.
            return (float)Math.Round(Convert.ToSingle(o), 2);
        }

        public static long Long(object o)
        {
            return Convert.ToInt64(o);
        }

        /// <summary>
        /// The int overload of UnityEngine.Random.Range excludes max, so (0, 3) yields 0, 1 or 2.
        /// The float overload below includes max.
        /// </summary>
        public static int Random(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        public static float Random(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        public static long GetTime()
        {
            // Milliseconds since the Unix epoch, found by subtracting the epoch's ticks from the
            // ticks of DateTime.UtcNow.
            TimeSpan ts = new TimeSpan(DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0).Ticks);
            return (long)ts.TotalMilliseconds;
        }

        /// <summary>
        /// 计算字符串的MD5值
        /// </summary>
        public static string md5(string source)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(source);
            byte[] md5Data = md5.ComputeHash(data, 0, data.Length);
            md5.Clear();

            string destString = "";
            // Each of the 16 hash bytes becomes two lowercase hex digits, with a leading zero when
            // the byte is below 0x10, giving 32 characters.
            for (int i = 0; i < md5Data.Length; i++)
            {
                destString += System.Convert.ToString(md5Data[i], 16).PadLeft(2, '0');
            }
            destString = destString.PadLeft(32, '0');
            return destString;
        }

        /// <summary>
        /// 计算文件的MD5值
        /// </summary>
        public static string md5file(string file)
        {
            // Any failure, such as a missing file, is rethrown as a plain Exception that carries
            // only the original message.
            try
            {
                FileStream fs = new FileStream(file, System.IO.FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(fs);
                fs.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("md5file() fail, error:" + ex.Message);
            }
        }

        /// <summary>
        /// 清除内存
        /// </summary>
        public static void ClearMemory()
        {
            // Runs the managed GC first, then unloads Unity assets that nothing references, then
            // asks Lua to collect.
            GC.Collect(); Resources.UnloadUnusedAssets();
            LuaBridge.LuaGC();
        }

        /// <summary>
        /// Outside the editor it always reports 0. In the editor it returns -2 when the ToLua
        /// Generate folder is missing or holds no files.
        /// </summary>
        static int CheckRuntimeFile()
        {
            if (!Application.isEditor)
            {
                return 0;
            }

            string streamDir = Application.dataPath + "/" + "Lua/ToLua/Source/Generate/";
            if (!Directory.Exists(streamDir))
            {
                return -2;
            }

            string[] files = Directory.GetFiles(streamDir);
            if (files.Length == 0)
            {
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Only the editor can fail this check: a negative code from CheckRuntimeFile logs an error
        /// naming the menu step to run and returns false.
        /// </summary>
        public static bool CheckEnvironment()
        {
            if (Application.isEditor)
            {
                int resultId = CheckRuntimeFile();
                if (resultId == -1)
                {
                    Debug.LogError("没有找到框架所需要的资源，单击\"Resource\"菜单下\"构建 xxx 素材资源\"生成！！");
                    return false;
                }
                else if (resultId == -2)
                {
                    Debug.LogError("没有找到Wrap脚本缓存，单击\"Lua(Developer)\"菜单下Generate All\"生成脚本！！");
                    return false;
                }
            }
            return true;
        }

        public static void LogMessageStack(string msg)
        {
            // The builder comes from StringBuilderCache and is handed back by GetStringAndRelease,
            // so it must not be used after that call.
            StringBuilder sb = StringBuilderCache.Acquire(256);
            sb.Append(msg);
            sb.Append('\n');
            sb.Append(Environment.StackTrace);
            Debug.Log(StringBuilderCache.GetStringAndRelease(sb));
        }

        public static void LogErrorMessageStack(string msg)
        {
            StringBuilder sb = StringBuilderCache.Acquire(256);
            sb.Append(msg);
            sb.Append(Environment.StackTrace);
            Debug.LogError(StringBuilderCache.GetStringAndRelease(sb));
        }

        /// <summary>
        /// 非主线程打印日志
        /// </summary>
        /// <param name="log"></param>
        public static void NonMainThreadPrintLog(string log)
        {
            // The Debug.Log call is passed as a callback to UIThreadEventMgr.SignalUIThread
            // instead of running on the calling thread.
            UIThreadEventMgr.SignalUIThread(() => {
                Debug.Log(log);
            });
        }
    }
}
