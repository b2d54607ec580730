// Stand-in for LuaInterface.LuaIndexes (ToLua runtime): pseudo-indices of the Lua 5.4 runtime (KeraLua) that runs the scripts.
namespace LuaInterface
{
    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -1001000;
    }
}
