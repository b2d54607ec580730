// Stand-in for LuaInterface.Debugger (ToLua runtime): the runtime's log, handed on to UnityEngine.Debug.
namespace LuaInterface
{
    public static class Debugger
    {
        public static void Log(string msg)
        {
            UnityEngine.Debug.Log(msg);
        }

        public static void Log(string format, params object[] args)
        {
            UnityEngine.Debug.Log(string.Format(format, args));
        }
    }
}
