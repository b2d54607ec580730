// Stand-in for UnityEngine.Application (the Unity engine is not on this machine): the platform is a
// setting (UNITY_PLATFORM, default the editor on Windows), data paths under the project's Assets/ folder and
// a persistent folder (UNITY_PERSISTENT_PATH, default under the temp folder), and Quit ending the frame loop.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The platform is read once when the class is first used; dataPath and persistentDataPath are
    /// resolved on first read and cached, and the persistent and cache folders are created on every
    /// read.
    /// </summary>
    public static class Application
    {
        static string s_DataPath;
        static string s_PersistentPath;

        public static RuntimePlatform platform { get; set; } = ReadPlatform();
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion { get { return "5.6.0f3"; } }
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string identifier { get; set; } = "com.game";
        public static string bundleIdentifier { get { return identifier; } }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        static RuntimePlatform ReadPlatform()
        {
            string p = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
            RuntimePlatform r;
            return !string.IsNullOrEmpty(p) && Enum.TryParse(p, out r) ? r : RuntimePlatform.WindowsEditor;
        }

        /// <summary>The project's Assets/ folder: UNITY_DATA_PATH, else the nearest Assets folder above the program.</summary>
        public static string dataPath
        {
            get
            {
                if (s_DataPath != null) return s_DataPath;
                string env = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                if (!string.IsNullOrEmpty(env)) return s_DataPath = env;
                for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets")) && File.Exists(Path.Combine(d.FullName, "Game.csproj")))
                        return s_DataPath = Path.Combine(d.FullName, "Assets");
                return s_DataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
            }
            set { s_DataPath = value; }
        }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_PATH");
                    s_PersistentPath = !string.IsNullOrEmpty(env) ? env : Path.Combine(Path.GetTempPath(), "game-persistent");
                }
                Directory.CreateDirectory(s_PersistentPath);
                return s_PersistentPath;
            }
            set { s_PersistentPath = value; }
        }
        public static string temporaryCachePath { get { string p = Path.Combine(persistentDataPath, "cache"); Directory.CreateDirectory(p); return p; } }

        /// <summary>The engine's older scene calls: the active scene's name, and loading a scene by name.</summary>
        public static string loadedLevelName { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string name) { UnityEngine.SceneManagement.SceneManager.LoadScene(name); }

        public static void Quit() { FrameLoop.QuitRequested = true; }
        /// <summary>
        /// Only logs the address here; Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void ExternalCall(string functionName, params object[] args) { }
        /// <summary>
        /// Writes no file here, where Unity saves the frame as a PNG under that name.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }
}
