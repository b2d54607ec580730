/*
 * Switches Unity scenes behind a loading screen through one static LoadSceneLogic instance. Show
 * checks for a Lua override and guards against re-entry, then Init clears the UI, opens
 * LoadSceneView and loads either directly or through a coroutine that the view starts. The
 * coroutine splits a 0–1 progress bar across optional before and after callbacks and the scene
 * load itself. It can also load an asset bundle holding the scene first. LoadFinish runs the
 * caller's callback and closes the view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UIEventSystem;
using GameFramework;
using System.Collections.Generic;


namespace InterLayer
{
    /// <summary>
    /// Scene names as passed to SceneManager; these strings must match the built or bundled scene
    /// names.
    /// </summary>
    public class SceneType
    {
        public const string Start = "Start";
        public const string Login = "Login";
        public const string Movie_1 = "Movie_1";
        public const string MainCity = "MainCitynew";
        public const string ActivityCity = "ActivityCity";
        public const string AltarCity = "AltarCity";
        public const string CreateRole = "xuanren";
        public const string PrepareScene="PrepareGroup";
        public const string WorldBossScene="WorldBoss";
        public static string[] AllKnownNames =
        {
            Start,
            Login,
            Movie_1,
            MainCity,
            ActivityCity,
            AltarCity,
            CreateRole,
            PrepareScene,
        };
    }
    public class LoadSceneLogic
    {
        /// <summary>
        /// All load state lives on this single instance, so only one load can run at a time; Show
        /// enforces this by checking whether the loading view is open.
        /// </summary>
        private static LoadSceneLogic m_LoadSceneLogic = new LoadSceneLogic();

        private LoadSceneView m_LoadSceneView;        
        /// <summary>
        /// Maps a scene name to its local bundle path under the update manager's load path, which
        /// is built once for each name.
        /// </summary>
        private Dictionary<string, string> m_SceneURLCache = new Dictionary<string, string>();
        private string m_CurrentSceneName;
        /// <summary>
        /// Cleared only by being overwritten on the next Init; it is invoked from LoadFinish.
        /// </summary>
        private System.Action m_LoadFinishCallback;
        private string m_CurrentSceneURL;  // 加载的AssetBundle目录

        /// <summary>
        /// Each callback returns a completion fraction that is polled once per progress step; a
        /// phase ends once it reaches 1.
        /// </summary>
        SceneLoadingEvent m_LoadSceneBeforeEvent;
        SceneLoadingEvent m_LoadSceneAfterEvent;

        /// <summary>
        /// Amount the bar moves each frame, so a full 0→1 sweep takes at least ten frames.
        /// </summary>
        private const float m_progressStep = 0.1f;

        /// <summary>
        /// async 是否开启异步加载场景  callback 回调
        /// </summary>
        /// <param name="levelName"></param>
        /// <param name="async"></param>
        /// <param name="callback"></param>

        public static void Show(string levelName, bool async = true, System.Action callback = null, SceneLoadingEvent loadSceneBeforeEvent = null, SceneLoadingEvent loadSceneAfterEvent = null)
        {
            // When a Lua override is registered, every argument is forwarded to it and none of the
            // C# logic below runs.
            if(CSharpFunctionToLua.Check("LoadSceneLogic", "Show"))
            {
                CSharpFunctionToLua.CallLuaFunction("LoadSceneLogic", "Show", new object []{  levelName,  async,  callback,  loadSceneBeforeEvent,  loadSceneAfterEvent });
				return ;
            }
            if (string.IsNullOrEmpty(levelName))
            {
                return;
            }
            // An open loading view means a load is already under way on the shared instance; a
            // second call is logged and ignored.
            if (UIManager.Instance.IsOnShowing(ViewID.UI_loading)) 
            {
                Debug.LogError(string.Format("[加载场景界面已经打开，不能多次调用该接口，目前加载场景:{0}-想要加载:{1}]", m_LoadSceneLogic.m_CurrentSceneName, levelName));
                return;
            }
            #region 停止声音播放
            SoundManager.Instance.StopBgSound();
            #endregion
            // An empty URL means no bundle is fetched and the scene must be loadable by name
            // alone.
            m_LoadSceneLogic.m_CurrentSceneURL = m_LoadSceneLogic.GetSceneURL(levelName);
            m_LoadSceneLogic.m_LoadSceneBeforeEvent = loadSceneBeforeEvent;
            m_LoadSceneLogic.m_LoadSceneAfterEvent = loadSceneAfterEvent;
            // Init runs before SceneID is set, so code running inside Init sees the previous
            // SceneID.
            m_LoadSceneLogic.Init(levelName, async, callback);

            //设置战斗场景信息
            battle.BattleInfo.Instance.SceneID = levelName;
        }

        public void Init(string levelName, bool async, System.Action callback)
        {
            // A Lua override here replaces the cleanup and the whole load.
            if(CSharpFunctionToLua.Check("LoadSceneLogic", "Init"))
            {
                CSharpFunctionToLua.CallLuaFunction("LoadSceneLogic", "Init", new object [] { levelName, async, callback  });
				return ;
            }
            //通知所有显示界面清空
            UIEventMgr.Raise(LoadSceneEvent.startToLoad.ToString(), null);

            // Views are cleared before the loading view opens, so the loading view itself is not
            // removed here.
            UIManager.Instance.ClearAllView(true);
            TaskToCopyEffetController.Instance.FinishEffect();
            AssetManager.Instance.RecycleMemory();
            m_LoadSceneView = LoadSceneView.Show();
            SetBgInfo();
            m_CurrentSceneName = levelName;
            m_LoadFinishCallback = callback;
            // Async loading depends on m_LoadSceneView having been created, because the coroutine
            // is started through it.
            if (async)
            {
                AsyncLoad();
            }
            else
            {
                DirectLoad();
            }
        }
        private void SetBgInfo()
        {
            if (m_LoadSceneView)
            {
                // A random background entry is used; if there is none, both image and tips keep
                // their defaults. Empty text makes the view show its random-tip label.
                CONFIG_LoadingText.LoadingBg bg = CONFIG_LoadingText.LoadingBg.GetRandomBg();
                if (bg != null)
                {
                    string texture = bg.bgSprite;
                    if (!string.IsNullOrEmpty(texture))
                    {
                        m_LoadSceneView.SetBgInfo(texture);
                    }
                    m_LoadSceneView.SetBgTips(bg.text);
                }
            }
        }
        private void AsyncLoad()
        {
            // The coroutine is run by the view's manager, so it keeps running even though views
            // were cleared in Init.
            m_LoadSceneView.SetCoroutine(AsyncLoadCoroutine);
        }

        /// <summary>
        /// 直接加载
        /// </summary>
        private void DirectLoad()
        {
            // Subscribing before LoadScene ensures the load-completion event is caught; the
            // handler unsubscribes itself so it fires only once per load.
            SceneManager.sceneLoaded += OnDirectSceneLoaded;
            SceneManager.LoadScene(m_CurrentSceneName);
        }

        private void OnDirectSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            SceneManager.sceneLoaded -= OnDirectSceneLoaded;
            LoadFinish();
        }

        void LoadFinish()
        {
            // The callback is cleared so a later load without an after event does not reuse this
            // one; m_LoadSceneBeforeEvent is only replaced by the next Show.
            m_LoadSceneAfterEvent = null;
            if (null != m_LoadFinishCallback)
            {
                // Runs before the loading view is destroyed, so the callback still runs behind the
                // loading screen.
                m_LoadFinishCallback();
            }
            if (m_LoadSceneView)
            {
                UIManager.Instance.DestroyView(m_LoadSceneView.ID, null);
            }
            m_LoadSceneView = null;
        }

        /// <summary>
        /// Releases pools and unused assets one frame apart, then advances the bar through three
        /// phases weighted by AllocationTime. Only after that is the scene activated.
        /// </summary>
        System.Collections.IEnumerator AsyncLoadCoroutine()	//新的场景异步loading函数
        {
            m_LoadSceneView.SetProgressValue(0);

            //Destroy all pools
            Pools.ClearAllPool();
            UIDrawCall.ReleaseInactive();
            yield return null;						//等待一帧

            //Global destroy
            Resources.UnloadUnusedAssets();			//卸载未使用资源
            yield return null;						//等待一帧

            System.GC.Collect();
            yield return null;						//等待一帧
                                                    //准备加载另外一个

            float displayProgress = 0.0f;
            float toProgress = 0.0f;
            float loadSceneBeforeTime, loadingSceneTime, loadSceneAfterTime;
            // The three weights always add up to 1, so the bar ends near 1.0 whichever callbacks
            // were supplied.
            AllocationTime(out loadSceneBeforeTime, out loadingSceneTime, out loadSceneAfterTime);

            #region 加载进度之前
            if (m_LoadSceneBeforeEvent != null)
            {
                // The phase ends only once the callback returns 1 or more. Example with both
                // callbacks (weight 0.2): a return of 0.5 gives toProgress 0.1, and the bar steps
                // 0→0.1.
                while (toProgress < loadSceneBeforeTime)
                {
                    toProgress = m_LoadSceneBeforeEvent() * loadSceneBeforeTime;
                    while (displayProgress < toProgress)
                    {
                        displayProgress += m_progressStep;
                        m_LoadSceneView.SetProgressValue(displayProgress);
                        yield return new WaitForEndOfFrame();
                    }
                    yield return new WaitForEndOfFrame();
                }
            }
            #endregion
            #region 加载具体场景进度
            WWW www = null;
            AssetBundle sceneBundle = null;
            float loadingSceneProgress = 0;
            // Loading the bundle first makes its scene available to LoadSceneAsync by name; a
            // download error leaves sceneBundle null, and the load falls back to scenes available
            // by name.
            if (!(string.IsNullOrEmpty(m_CurrentSceneURL)))
            {
                www = new WWW(m_CurrentSceneURL);
                yield return www;
                sceneBundle = string.IsNullOrEmpty(www.error) ? www.assetBundle : null;
            }
            AsyncOperation operation = SceneManager.LoadSceneAsync(m_CurrentSceneName);
			// With activation held back, Unity stops operation.progress at 0.9, which is why the
			// loop below waits for 0.9 rather than 1.
			operation.allowSceneActivation = false;
			while (operation.progress < 0.9f) {
                toProgress = operation.progress;
                while (loadingSceneProgress < toProgress)
                {
                    loadingSceneProgress += m_progressStep;
                    // Maps scene progress into this phase's slice; with weights 0.2/0.5, a scene
                    // progress of 0.6 shows as 0.2 + 0.6×0.5 = 0.5.
                    displayProgress = loadSceneBeforeTime + loadingSceneProgress * loadingSceneTime;
                    m_LoadSceneView.SetProgressValue(displayProgress);
                    yield return new WaitForEndOfFrame();
                }
                yield return new WaitForEndOfFrame();
            }
            // Completes the last tenth of the loading phase by hand, since the operation will not
            // report beyond 0.9 until activation.
            loadingSceneProgress = 0.9f;
            toProgress = 1.0f;
            while (loadingSceneProgress < toProgress)
            {
                loadingSceneProgress += m_progressStep;
                displayProgress = loadSceneBeforeTime + loadingSceneProgress * loadingSceneTime;
                m_LoadSceneView.SetProgressValue(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            #endregion
            #region 加载进度之后
            if (m_LoadSceneAfterEvent != null)
            {
                // Keeps polling until the bar reaches 1.0; with weights 0.2/0.5/0.3, a return of
                // 0.5 targets 0.2 + 0.5 + 0.15 = 0.85.
                while (displayProgress < 1.0f)
                {
                    toProgress = loadSceneBeforeTime + loadingSceneTime + m_LoadSceneAfterEvent() * loadSceneAfterTime;
                    while (displayProgress < toProgress)
                    {
                        displayProgress += m_progressStep;
                        m_LoadSceneView.SetProgressValue(displayProgress);
                        yield return new WaitForEndOfFrame();
                    }
                    yield return new WaitForEndOfFrame();
                }
            }
            #endregion
            // The scene switches only here, after every progress phase has been shown.
            operation.allowSceneActivation = true;				//允许场景加载
			while (!operation.isDone) {
                yield return null;
            }
            if (!(string.IsNullOrEmpty(m_CurrentSceneURL)))
            {
                if (sceneBundle != null)
                {
                    // Unload(false) frees the bundle but keeps objects already loaded from it,
                    // which the new scene uses.
                    sceneBundle.Unload(false);
                }
                www.Dispose();
            }
            LoadFinish();							//加载完成，清除加载资源
		}
        //获取assetBundle信息
        private string GetSceneURL(string sceneName)
        {
            string sceneUrl = string.Empty;
            // The cache holds the local file path; the existence check below still runs on every
            // call.
            if (!m_SceneURLCache.ContainsKey(sceneName))
            {
                sceneUrl = string.Format("{0}/Scenes/{1}.unity3d", ResourceUpdateManager.Instance.GetAssetbundleLoadPath(), sceneName);
                m_SceneURLCache.Add(sceneName, sceneUrl);
            }
            sceneUrl = m_SceneURLCache[sceneName];
            if (System.IO.File.Exists(sceneUrl))
            {
                return string.Format("file://{0}", sceneUrl);
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                sceneUrl = "file://" + Application.streamingAssetsPath + "/Scenes/" + sceneName + ".unity3d";
                return sceneUrl;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                sceneUrl = Application.streamingAssetsPath + "/Scenes/" + sceneName + ".unity3d";
                return sceneUrl;
            }
            // Other platforms get an empty URL, so no bundle is loaded.
            return string.Empty;
        }

        /// <summary>
        /// Splits the bar into before/loading/after slices: both callbacks 0.2/0.5/0.3, before only
        /// 0.5/0.5/0, after only 0/0.5/0.5, neither 0/1/0.
        /// </summary>
        void AllocationTime(out float beforeLoadTime, out float loadingTime, out float afterLoadTime)
        {
            loadingTime = 1.0f;
            beforeLoadTime = 0;
            afterLoadTime = 0;
            if (m_LoadSceneBeforeEvent != null && m_LoadSceneAfterEvent != null)
            {
                loadingTime = 0.5f;
                beforeLoadTime = 0.2f;
                afterLoadTime = 0.3f;
            }
            else
            {
                if (m_LoadSceneBeforeEvent != null)
                {
                    loadingTime = 0.5f;
                    beforeLoadTime = 0.5f;
                    afterLoadTime = 0;
                }
                if (m_LoadSceneAfterEvent != null)
                {
                    loadingTime = 0.5f;
                    beforeLoadTime = 0;
                    afterLoadTime = 0.5f;
                }
            }
        }
    }
}
