// Stand-in for UnityEngine.SceneManagement.Scene (the Unity engine is not on this machine): a scene by its name;
// the stand-in's scenes are empty, so a scene is what the game builds in it.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string m_Name;
        internal Scene(string name) { m_Name = name; }
        public string name { get { return m_Name; } }
        public bool IsValid() { return m_Name != null; }
    }
}
