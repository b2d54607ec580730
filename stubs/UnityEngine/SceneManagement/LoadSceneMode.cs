// Stand-in for UnityEngine.SceneManagement.LoadSceneMode (the Unity engine is not on this machine).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }
}
