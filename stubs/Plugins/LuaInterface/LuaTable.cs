// Stand-in for LuaInterface.LuaTable (ToLua runtime): a Lua table held from C#.
namespace LuaInterface
{
    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state)
            : base(reference, state)
        {
        }

        public object this[string key]
        {
            get
            {
                KeraLua.Lua lua = luaState.Lua;
                Push(lua);
                lua.GetField(-1, key);
                object value = ToLua.ToObject(lua.Handle, -1);
                lua.Pop(2);
                return value;
            }
            set
            {
                KeraLua.Lua lua = luaState.Lua;
                Push(lua);
                ToLua.Push(lua.Handle, value);
                lua.SetField(-2, key);
                lua.Pop(1);
            }
        }

        /// <summary>The function stored under key; null when the field is not a function.</summary>
        public LuaFunction GetLuaFunction(string key)
        {
            object value = this[key];
            LuaFunction func = value as LuaFunction;
            if (func == null && value is LuaBaseRef)
                ((LuaBaseRef)value).Dispose();
            return func;
        }
    }
}
