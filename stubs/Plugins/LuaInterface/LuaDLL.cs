// Stand-in for LuaInterface.LuaDLL (ToLua runtime): the Lua C API calls the wrappers make, handed on to the served Lua 5.4 runtime (KeraLua); checks throw LuaException instead of raising a Lua error from C#.
using System;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return LuaState.L2(L).GetTop();
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)(int)LuaState.L2(L).Type(index);
        }

        public static void lua_pushnumber(IntPtr L, double number)
        {
            LuaState.L2(L).PushNumber(number);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            LuaState.L2(L).PushInteger(n);
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            LuaState.L2(L).PushBoolean(value);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            if (str == null)
                lua.PushNil();
            else
                lua.PushString(str);
        }

        /// <summary>
        /// ToLua pushes a 64-bit value as its own int64 userdata; this stub pushes a plain Lua 5.4
        /// integer instead, so Lua code sees type 'number' for it.
        /// </summary>
        public static void tolua_pushint64(IntPtr L, long n)
        {
            LuaState.L2(L).PushInteger(n);
        }

        public static void tolua_pushuint64(IntPtr L, ulong n)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            // Unlike ToLua, which keeps the full value in a uint64 userdata, this stub pushes
            // values above long.MaxValue as a double, so their low bits can be lost.
            if (n <= long.MaxValue)
                lua.PushInteger((long)n);
            else
                lua.PushNumber(n);
        }

        public static long tolua_toint64(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            if (lua.IsInteger(index))
                return lua.ToInteger(index);
            return (long)lua.ToNumber(index);
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return LuaState.L2(L).ToNumber(index);
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            return LuaState.L2(L).ToBoolean(index);
        }

        public static double luaL_checknumber(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            if (!lua.IsNumber(index))
                throw new LuaException(string.Format("bad argument #{0} (number expected, got {1})", index, lua.TypeName(index)));
            return lua.ToNumber(index);
        }

        public static bool luaL_checkboolean(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            if (lua.Type(index) != KeraLua.LuaType.Boolean)
                throw new LuaException(string.Format("bad argument #{0} (boolean expected, got {1})", index, lua.TypeName(index)));
            return lua.ToBoolean(index);
        }

        /// <summary>Leaves the error marker and the message for the Lua wrapper, which raises the error.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            lua.GetField(LuaIndexes.LUA_REGISTRYINDEX, "tolua_err");
            lua.PushString(message);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            string text = msg ?? (e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message);
            return luaL_throw(L, text);
        }

        // Openers of the native libraries that ToLua links in. bit is small enough to give for
        // real on Lua 5.4's own operators; pb, lpeg, cjson and socket.core are native code that
        // the served runtime does not carry: their module raises an error when it is used.
        private const string BitLib = @"return {
  band = function(a, ...) for i = 1, select('#', ...) do a = a & select(i, ...) end return a end,
  bor = function(a, ...) for i = 1, select('#', ...) do a = a | select(i, ...) end return a end,
  bxor = function(a, ...) for i = 1, select('#', ...) do a = a ~ select(i, ...) end return a end,
  bnot = function(a) return ~a end,
  lshift = function(a, n) return a << n end,
  rshift = function(a, n) return a >> n end,
  arshift = function(a, n) return a // (1 << n) end,
  tobit = function(a) return a end,
}";

        private static int OpenMissing(IntPtr L, string name)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            lua.LoadString("local name = ... return setmetatable({}, { __index = function(_, k) error('native Lua library ' .. name .. ' is not part of this runtime (' .. tostring(k) .. ')', 2) end })", name);
            lua.PushString(name);
            lua.Call(1, 1);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_bit(IntPtr L)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            // The bit module here does less than the native BitOp library: tobit returns its
            // argument unchanged instead of wrapping it to a signed 32-bit value, the operators
            // work on 64-bit integers, and tohex, bswap, rol and ror are absent.
            lua.LoadString(BitLib, "bit");
            lua.Call(0, 1);
            lua.PushCopy(-1);
            lua.SetGlobal("bit");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_pb(IntPtr L)
        {
            return OpenMissing(L, "pb");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_lpeg(IntPtr L)
        {
            return OpenMissing(L, "lpeg");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_socket_core(IntPtr L)
        {
            return OpenMissing(L, "socket.core");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_cjson(IntPtr L)
        {
            return OpenMissing(L, "cjson");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_cjson_safe(IntPtr L)
        {
            return OpenMissing(L, "cjson.safe");
        }
    }
}
