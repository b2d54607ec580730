// Stand-in for UnityEngine.KeyCode (the Unity engine is not on this machine): the keys the game asks about,
// with the engine's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Escape = 27, L = 108, T = 116, W = 119, F3 = 284, F5 = 286, F6 = 287, F10 = 291
    }
}
