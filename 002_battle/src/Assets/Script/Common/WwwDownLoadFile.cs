/*
 * Downloads files through Unity WWW coroutines hosted on one lazily created GameObject, and runs
 * callbacks queued by other threads on the main thread. DownloadFile starts a WwwDownloadTask's
 * DownLoad coroutine and keeps the task in a list. Each frame, Update polls every live task for
 * progress and stalls, and drops tasks whose WWW has been cleared. A task reports progress as byte
 * deltas and takes them back if it fails. On success it writes the bytes to disk, and it calls its
 * finish callback once with the outcome. Callbacks added through AddThreadCallBack are shared with
 * other threads under a lock on the list and on each entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Script.Common
{
    public class WwwDownLoadFile : MonoBehaviour
    {
        #region 常量定义

        /// <summary>
        /// 超时时间（秒）
        /// </summary>
        private const int TIME_OUT = 5;
        #endregion

        #region 单例
        private static WwwDownLoadFile _instance;

        /// <summary>
        /// 单例实例
        /// </summary>
        public static WwwDownLoadFile Instance
        {
            get
            {
                // The first access creates a GameObject named WwwDownLoadFile and attaches this
                // component. Later accesses reuse it, and Unity's null check also treats a
                // destroyed component as null, so a new one would be made.
                if (_instance == null)
                {
                    var go = new GameObject("WwwDownLoadFile");
                    _instance = go.AddComponent<WwwDownLoadFile>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private WwwDownLoadFile()
        {
            _instance = this;
        }
        #endregion

        #region 私有字段
        /// <summary>
        /// 下载任务列表
        /// </summary>
        private readonly List<WwwDownloadTask> _taskList = new List<WwwDownloadTask>();

        /// <summary>
        /// 线程回调列表
        /// 线程安全：容器操作加锁
        /// </summary>
        private List<HttpUtil.ThreadCallBack> _threadCallBacks = new List<HttpUtil.ThreadCallBack>();
        #endregion

        #region Unity生命周期

        /// <summary>
        /// Unity更新方法
        /// </summary>
        void Update()
        {
            // 处理线程回调
            lock (_threadCallBacks)
            {
                // State 0 entries are called every frame with their current Param, which is then
                // reset to 0, so Param collects what arrived since the last frame. State 1 entries
                // get one last call and are removed, and i is decremented so the entry shifted
                // into slot i is not skipped.
                for (int i = 0; i < _threadCallBacks.Count; ++i)
                {
                    var callback = _threadCallBacks[i];
                    // Locking the entry keeps a producer thread from changing State or Param
                    // between the check and the call.
                    lock (callback)
                    {
                        if (_threadCallBacks[i].State == 0)
                        {
                            if (_threadCallBacks[i].CallBack != null)
                            {
                                _threadCallBacks[i].CallBack(_threadCallBacks[i].Param);
                                _threadCallBacks[i].Param = 0;
                            }
                        }
                        else if (_threadCallBacks[i].State == 1)
                        {
                            // 执行最终回调
                            if (_threadCallBacks[i].CallBack != null)
                            {
                                _threadCallBacks[i].CallBack(_threadCallBacks[i].Param);
                            }
                            _threadCallBacks.RemoveAt(i);
                            --i;
                        }
                    }
                }
            }

            // 更新所有任务
            for (int i = 0; i < _taskList.Count;)
            {
                if (_taskList[i].IsFinish())
                {
                    _taskList.RemoveAt(i);
                }
                else
                {
                    _taskList[i].Update();
                    i++;
                }
            }
        }
        #endregion

        #region 公共方法
        public void DownloadFile(string strFileName, string fileDownloadUrl, long fileSize,
                                System.Action<long> appendSizeNotify, System.Action<bool> finishCb)
        {
            // StartCoroutine runs DownLoad up to its first yield before returning, so the task
            // already holds its WWW when it is added and is not seen as finished.
            var task = new WwwDownloadTask();
            this.StartCoroutine(task.DownLoad(strFileName, fileDownloadUrl, fileSize, appendSizeNotify, finishCb));
            _taskList.Add(task);
        }

        /// <summary>
        /// 添加线程回调
        /// 线程安全：通过lock保证列表操作安全
        /// </summary>
        public void AddThreadCallBack(HttpUtil.ThreadCallBack callBack)
        {
            lock (_threadCallBacks)
            {
                // Adding the same callback object twice has no effect.
                if (!_threadCallBacks.Contains(callBack))
                {
                    _threadCallBacks.Add(callBack);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Www下载任务
    /// </summary>
    public class WwwDownloadTask
    {
        #region 私有字段
        /// <summary>
        /// 下载的WWW对象
        /// </summary>
        private WWW _downloadWww;

        /// <summary>
        /// 文件大小
        /// </summary>
        private long _fileSize;

        /// <summary>
        /// 追加大小通知
        /// </summary>
        private System.Action<long> _appendSizeNotify;

        /// <summary>
        /// 完成回调
        /// </summary>
        private System.Action<bool> _finishCB;

        /// <summary>
        /// 上次进度
        /// </summary>
        private float _lastProgress;

        /// <summary>
        /// 上次时间
        /// </summary>
        private float _lastTime;
        #endregion

        #region 公共方法
        /// <summary>
        /// 更新方法
        /// </summary>
        public void Update()
        {
            // Stall detection uses real time, so it ignores Time.timeScale. The first call only
            // records the time. If progress stays below 0.0001 of growth for more than 5 seconds,
            // Clear(false) ends the task. Otherwise the clock is reset whenever progress grows.
            if (_downloadWww != null)
            {
                if (_lastTime == 0)
                {
                    _lastTime = Time.realtimeSinceStartup;
                }
                // 超时检测
                else if ((_downloadWww.progress - _lastProgress) < 0.0001f && (Time.realtimeSinceStartup - _lastTime) > 5f)
                {
                    Clear(false);
                    return;
                }
                else if (_downloadWww.progress > _lastProgress)
                {
                    _lastTime = Time.realtimeSinceStartup;
                }

                // 通知大小变化
                if (_appendSizeNotify != null)
                {
                    // Reports only the growth since the last frame. With fileSize 1000 and
                    // progress going from 0.25 to 0.4, the notify gets 150. The cast truncates,
                    // and a 0 delta is still reported.
                    _appendSizeNotify((long)((_downloadWww.progress - _lastProgress) * _fileSize));
                }
                _lastProgress = _downloadWww.progress;
            }
        }

        /// <summary>
        /// 下载方法
        /// </summary>
        public IEnumerator DownLoad(string strFileName, string fileDownloadUrl, long fileSize,
                                   System.Action<long> appendSizeNotify, System.Action<bool> finishCB)
        {
            // Backslashes in the URL are turned into forward slashes.
            string url = fileDownloadUrl.Replace("\\", "/");

            bool result = false;
            this._downloadWww = new WWW(url);
            this._fileSize = fileSize;
            this._appendSizeNotify = appendSizeNotify;
            this._finishCB = finishCB;
            // Suspends until Unity reports the WWW as done, then resumes here.
            yield return _downloadWww;

            try
            {
                // Both a WWW error and a failure while writing the file end in the catch. There
                // the message is logged and an exception carrying the configured text is thrown
                // again.
                if (this._downloadWww.error == null)
                {
                    byte[] fileData = this._downloadWww.bytes;

                    System.IO.File.WriteAllBytes(strFileName, fileData);
                    result = true;
                }
                else
                {
                    throw new System.Exception(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("44").Text);
                }
            }
            catch (System.Exception e)
            {
                ResourceUpdateManager.Instance.ResLog(e.Message);

                // 需要把错误抛出去
                throw new System.Exception(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("44").Text);
            }
            finally
            {
                // Runs before any exception leaves the coroutine, so the finish callback is called
                // with false even when the download throws.
                Clear(result);
            }
        }

        /// <summary>
        /// 判断是否完成
        /// </summary>
        public bool IsFinish()
        {
            return _downloadWww == null;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 清理方法
        /// </summary>
        void Clear(bool result)
        {
            if (!result && _appendSizeNotify != null)
            {
                // On failure, this takes back what was reported so far. Progress 0.4 of 1000 sends
                // -400, which cancels the earlier deltas.
                _appendSizeNotify((long)(-_downloadWww.progress * _fileSize));
            }

            _appendSizeNotify = null;
            _fileSize = 0;
            _lastProgress = 0;
            _lastTime = 0;
            if (_downloadWww != null)
            {
                _downloadWww.Dispose();
                _downloadWww = null;
            }
            // The callback is cleared after it is called, so a later Clear does not call it a
            // second time.
            if (_finishCB != null)
            {
                _finishCB(result);
                _finishCB = null;
            }
        }
        #endregion
    }
}
