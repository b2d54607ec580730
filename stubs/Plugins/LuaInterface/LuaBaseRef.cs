// Stand-in for LuaInterface.LuaBaseRef (ToLua runtime): a C# handle on a Lua value, held in the Lua registry until Dispose.
using System;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected int reference;
        protected LuaState luaState;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            this.luaState = state;
        }

        public int GetReference()
        {
            return reference;
        }

        internal void Push(KeraLua.Lua lua)
        {
            if (reference <= 0)
                throw new LuaException("the Lua value was disposed");
            lua.RawGetInteger(KeraLua.LuaRegistry.Index, reference);
        }

        public virtual void Dispose()
        {
            if (reference > 0 && luaState != null)
                luaState.Unref(reference);
            reference = -1;
        }
    }
}
