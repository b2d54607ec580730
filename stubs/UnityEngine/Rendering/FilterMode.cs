// Stand-in for UnityEngine.FilterMode (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
}
