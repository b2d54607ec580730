// **********************************************************************
//  文件描述     :  游戏管理器，主要是框架中资源和网络消息的创建管理接口等。
// **********************************************************************

using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.IO;
using System.Threading;
using System.Text;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;


namespace GameFramework {
    /// <summary>
    /// 游戏管理器，负责整个游戏运营环节中一些数据的统一管理，
    /// 以及一些处理游戏运营环节的统一方法。
    /// </summary>
    public class GameManager : Manager {
        #region Fields

        /// <summary>  
        /// 初始化资源是否完成（用于释放的资源进行加载分割）  
        /// </summary>  
        protected static bool initialize = false;

        //单例
        private static GameManager m_Instance;
        /// <summary>
        /// Fetched lazily from AppFacade under the name "GameManager" on first access; the Unity
        /// object truth test also re-fetches after the cached instance has been destroyed.
        /// </summary>
        public static GameManager Instance {
            get {
                if (!m_Instance) {
                    m_Instance = AppFacade.Instance.GetManager<GameManager>("GameManager");
                }
                return m_Instance;
            }
        }

        private List<string> downloadFiles = new List<string>();
        /// <summary>
        /// Relative paths of files that are missing or whose MD5 does not match files.txt; cleared
        /// before and after each verification run.
        /// </summary>
        private List<string> illegalFiles = new List<string>();

        /// <summary>
        /// Progress texts: index 0 is sent when extraction starts, and the rest are spread evenly
        /// over the extracted files.
        /// </summary>
        private List<string> processTips = new List<string>();


        #endregion
        /// <summary>
        /// Init
        /// </summary>
        void Awake() {
            Init();
        }

        /// <summary>
        /// 初始化游戏管理器
        /// </summary>
        void Start() {
            // Records the main thread id in AppConst so other code can compare against it, and
            // names the thread only if it has no name yet.
            AppConst.MainThreadId = Thread.CurrentThread.ManagedThreadId;

            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
                Thread.CurrentThread.Name = "MainThread";
        }
        #region Awake & Private methods

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init() {
            // Keeps this manager alive across scene loads; the screen is kept awake and the frame
            // rate is capped at 30.
            DontDestroyOnLoad(gameObject);  //防止销毁自己
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Application.targetFrameRate = 30;
        }



        /// <summary>
        /// A null or empty list leaves the previous tips in place; otherwise the stored tips are
        /// replaced by the given ones.
        /// </summary>
        public void SetProcessTips(List<string> tips) {
            if (tips == null || tips.Count == 0) {
                return;
            }

            this.processTips.Clear();
            this.processTips.AddRange(tips);
        }

        /// <summary>
        /// An index past the end gives an empty string, so a missing tip sends an empty update
        /// message.
        /// </summary>
        private string getProcessTips(int index) {
            if (index < this.processTips.Count) {
                return this.processTips[index];
            }

            return string.Empty;
        }

        /// <summary>
        /// If the data folder, its Lua folder and files.txt all exist, extraction is skipped; both
        /// branches end by sending "UnzipCsvRes".
        /// </summary>
        public void CheckExtractResource() {
            bool isExists = Directory.Exists(SystemUtil.DataPath) &&
                Directory.Exists(SystemUtil.DataPath + "Lua/") &&
                File.Exists(SystemUtil.DataPath + "files.txt");
            if (isExists) {
                appFacade.SendMessageCommand("UnzipCsvRes");
            } else {
                StartCoroutine(OnExtractResource());
            }
        }

        /// <summary>
        /// When true, reports "VerifyLuaMapFail" without checking any files; when false, runs the
        /// MD5 check of the Lua files.
        /// </summary>
        public void CheckDownloadWithLuaMapFile(bool isDownload) {
            this.illegalFiles.Clear();
            if (isDownload) {
                appFacade.SendMessageCommand("VerifyLuaMapFail");
            } else {
                CheckDownloadWithLuaZipFile();
            }
        }

        public void CheckDownloadWithLuaZipFile() {
            StartCoroutine(CheckLuaFileLegal());
        }

        private IEnumerator CheckLuaFileLegal() {
            string mapFiles = SystemUtil.DataPath + "files.txt";
            StreamReader sr = null;
            sr = new StreamReader(mapFiles, System.Text.Encoding.UTF8); 

            List<string> fileList = new List<string>();
            string line = sr.ReadLine();
            // Reading stops at the first empty line or at end of file, so entries after a blank
            // line are not checked.
            while (!string.IsNullOrEmpty(line)) {
                fileList.Add(line);
                line = sr.ReadLine();
            }
            
            // The view is sized entries plus one: for example, 10 entries append 10 steps in the
            // loop and 1 after it, which fills 11.
            UIResUpdateLogic.GetInstance().ShowCommonView(fileList.Count + 1, "Check Resource...");

            yield return new WaitForEndOfFrame();

            for (int i = 0; i < fileList.Count; ++i) {
                // Each entry is decrypted with a fixed key into "path|md5"; lines that do not
                // split into exactly two parts are skipped.
                fileList[i] = TextCipher.Decrypt(fileList[i], "O(∩_∩)O~~");
                string[] filePairs = fileList[i].Split('|');
                if (filePairs.Length != 2) {
                    continue;
                }

                if (!File.Exists(SystemUtil.DataPath + filePairs[0])) {
                    illegalFiles.Add(filePairs[0]);
                } else {
                    string md5 = SystemUtil.md5file(SystemUtil.DataPath + filePairs[0]);
                    if (!md5.Equals(filePairs[1])) {
                        illegalFiles.Add(filePairs[0]);
                    }
                }

                UIResUpdateLogic.GetInstance().AppendSize(1);
                // Waits a frame after each file so the progress view can redraw during long
                // checks.
                yield return new WaitForEndOfFrame();
            }

            if (sr != null) {
                sr.Close();
            }

            UIResUpdateLogic.GetInstance().AppendSize(1);
            yield return new WaitForEndOfFrame();

            // Any bad file sends "VerifyLuaFilesFail" with the list; otherwise resources are
            // marked ready.
            if (illegalFiles.Count > 0) {
                appFacade.SendMessageCommand("VerifyLuaFilesFail", illegalFiles);
                illegalFiles.Clear();
            } else {
                OnResourceInited();
            }
        }

        /// <summary>  
        /// 释放资源  
        /// </summary>  
        IEnumerator OnExtractResource() {
            // Copies files.txt from the package content path to the data path, then copies every
            // file it lists, and finally sends "UnzipCsvRes".
            string dataPath = SystemUtil.DataPath;  //数据目录  
            string resPath = SystemUtil.AppContentPath; //游戏包资源目录  

            if (!Directory.Exists(dataPath))
                Directory.CreateDirectory(dataPath);

            string infile = resPath + "files.txt";
            string outfile = dataPath + "files.txt";
            if (File.Exists(outfile)) {
                File.Delete(outfile);
            }

            appFacade.SendMessageCommand("UpdateMessage", getProcessTips(0));

            // On Android the package content is read through WWW and written out only when the
            // request is done; other platforms use File.Copy.
            if (Application.platform == RuntimePlatform.Android) {
                WWW www = new WWW(infile);
                yield return www;

                if (www.isDone) {
                    File.WriteAllBytes(outfile, www.bytes);
                }
                yield return 0;
            } else {
                File.Copy(infile, outfile, true);
            }
            yield return new WaitForEndOfFrame();

            string[] files = File.ReadAllLines(outfile);

            // Files per tip. For example, with 100 lines and 5 tips this is 20, and tips 1 to 4
            // are sent at the 20th, 40th, 60th and 80th non-empty lines. With fewer lines than
            // tips it is 0, so only tip 1 is sent, at the first line.
            int updatePerTime = processTips.Count <= 0 ? 0 : files.Length / this.processTips.Count;
            int count = (updatePerTime == 0 ? 0 : 1);
            int tipsIndex = 1;

            for (int i = 0; i < files.Length; i++) {
                string lineText = files[i];
                // Blank lines are skipped and are not counted toward tip pacing.
                if (lineText.Trim().Length == 0) {
                    continue;
                }
                lineText = TextCipher.Decrypt(lineText, "O(∩_∩)O~~");
                string[] fs = lineText.Split('|');
                // Only the path part is used here; the MD5 part is ignored during extraction.
                infile = resPath + fs[0];
                outfile = dataPath + fs[0];


                if (count == updatePerTime && tipsIndex < processTips.Count) {
                    appFacade.SendMessageCommand("UpdateMessage", getProcessTips(tipsIndex));
                    count = 0;
                    tipsIndex++;
                }
                count++;

                // Creates any missing subfolders of the target path before writing.
                string dir = Path.GetDirectoryName(outfile);
                if (!Directory.Exists(dir)) {
                    Directory.CreateDirectory(dir);
                }

                if (Application.platform == RuntimePlatform.Android) {
                    WWW www = new WWW(infile);
                    yield return www;

                    if (www.isDone) {
                        File.WriteAllBytes(outfile, www.bytes);
                    }
                    yield return 0;
                } else {
                    if (File.Exists(outfile)) {
                        File.Delete(outfile);
                    }
                    File.Copy(infile, outfile, true);
                }
                yield return new WaitForEndOfFrame();
            }


            // After a short wait, this sends the same message as the already-extracted path in
            // CheckExtractResource.
            yield return new WaitForSeconds(0.1f);

            appFacade.SendMessageCommand("UnzipCsvRes");
        }

        /// <summary>
        /// 资源初始化结束
        /// </summary>
        public void OnResourceInited() {
            // Sets the static flag and announces "ResInitFinish"; it runs after a check that found
            // no bad files.
            initialize = true;
            appFacade.SendMessageCommand("ResInitFinish");
        }


        void OnDestroy() {
            // Unloads the network manager from Base if one is set.
            if (netManager != null) {
                netManager.Unload();
            }
            UnityEngine.Debug.Log("~GameManager was destroyed");
        }
        #endregion
    }
}
