// Stand-in for UnityEngine.SystemLanguage (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
}
