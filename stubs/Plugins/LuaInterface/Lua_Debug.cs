// Stand-in for LuaInterface.Lua_Debug (ToLua runtime): the activation record that a LuaHook receives.
namespace LuaInterface
{
    public struct Lua_Debug
    {
        public int eventcode;
        public int currentline;
    }
}
