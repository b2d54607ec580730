// Stand-in for UnityEngine.CameraClearFlags (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
}
