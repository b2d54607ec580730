// Stand-in for LuaInterface.LuaFunction (ToLua runtime): a Lua function that C# calls; Lua errors come back as LuaException.
namespace LuaInterface
{
    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(int reference, LuaState state)
            : base(reference, state)
        {
        }

        /// <summary>Calls the function; its results, or null when it returns none.</summary>
        public object[] Call(params object[] args)
        {
            KeraLua.Lua lua = luaState.Lua;
            int oldTop = lua.GetTop();
            Push(lua);
            int n = args == null ? 0 : args.Length;
            for (int i = 0; i < n; i++)
                ToLua.Push(lua.Handle, args[i]);
            return LuaState.PCallAndCollect(lua, oldTop, n);
        }
    }
}
