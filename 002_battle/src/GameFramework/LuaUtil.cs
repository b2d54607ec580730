/*
 * Calls the Lua function module.func through LuaManager and returns its results.
 */
namespace GameFramework
{
    public class LuaUtil
    {
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            return LuaManager.Instance.CallFunction(module + "." + func, args);
        }
    }
}
