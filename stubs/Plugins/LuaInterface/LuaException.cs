// Stand-in for LuaInterface.LuaException (ToLua runtime): a Lua error or a bad argument seen from C#.
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string message)
            : base(message)
        {
        }

        public LuaException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
