// Stand-in for UnityEngine.SceneManagement.SceneManager (the Unity engine is not on this machine). The scenes
// are empty: loading one switches the active scene's name, destroys the root objects not kept by
// DontDestroyOnLoad (Single mode), and raises sceneLoaded. LoadScene does it at the next frame, as the engine
// does; LoadSceneAsync reaches 0.9 after a frame and switches once allowSceneActivation holds.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The first scene's name: UNITY_SCENE, else "Start".</summary>
        static string s_Active = ReadFirstScene();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static string ReadFirstScene()
        {
            string s = Environment.GetEnvironmentVariable("UNITY_SCENE");
            return string.IsNullOrEmpty(s) ? "Start" : s;
        }

        public static Scene GetActiveScene() { return new Scene(s_Active); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = Begin(sceneName, mode);
            op.progress = 0.9f;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Begin(sceneName, mode); }

        static AsyncOperation Begin(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.Activate = () => Switch(sceneName, mode);
            FrameLoop.FinishNextFrame(op);
            return op;
        }

        static void Switch(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                List<GameObject> roots = new List<GameObject>();
                foreach (GameObject go in GameObject.AllLive())
                    if (go.transform.parent == null && !go.m_DontDestroy) roots.Add(go);
                foreach (GameObject go in roots) Object.DestroyImmediate(go);
                s_Active = sceneName;
            }
            if (sceneLoaded != null) sceneLoaded(new Scene(sceneName), mode);
        }
    }
}
