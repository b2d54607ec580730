/*
 * Lua binding definitions: native function and hook delegate shapes, and gc options, thread
 * statuses and type codes that follow Lua's own numbers. It also holds a value type enum and flag
 * constants.
 */
using System;

namespace LuaInterface
{
    public enum EventOp
    {
        None,
        Add,
        Sub,
    }

    /// <summary>
    /// As with any Lua C function, the returned int is the number of results the function leaves on
    /// the Lua stack.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
        LUA_GCSETPAUSE = 6,
        LUA_GCSETSTEPMUL = 7,
    }

    public delegate void LuaHook(IntPtr L, ref Lua_Debug ar);

    public enum LuaThreadStatus
    {
        /// <summary>
        /// No member holds 0, the status Lua reports for a run that finished without error.
        /// </summary>
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public enum LuaValueType
    {
        None = 0,
        Vector3 = 1,
        Quaternion = 2,
        Vector2 = 3,
        Color = 4,
        Vector4 = 5,
        Ray = 6,
        Bounds = 7,
        Touch = 8,
        LayerMask = 9,
        RaycastHit = 10,
    }

    public static class ToLuaFlags
    {
        /// <summary>
        /// These are powers of two, so both flags fit in one int as 1 | 2 = 3.
        /// </summary>
        public const int INDEX_ERROR = 1;
        public const int USE_INT64 = 2;
    }
}
