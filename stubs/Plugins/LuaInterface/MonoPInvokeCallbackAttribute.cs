// Stand-in for MonoPInvokeCallbackAttribute (ToLua runtime): marks a static method that native Lua calls back; .NET needs no such mark, so it only records the delegate type.
using System;

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
            DelegateType = type;
        }

        public Type DelegateType { get; private set; }
    }
}
