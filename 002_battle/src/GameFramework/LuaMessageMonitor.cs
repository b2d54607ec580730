/*
 * Static forwarding layer that lets Lua register and remove command handlers in MessageMonitor;
 * CleanAllMessageEvent also drops every C# handler there.
 */
using LuaInterface;

namespace GameFramework
{
    public static class LuaMessageMonitor
    {
        public static void AddLuaMessageEvent(int cmdId, LuaFunction handler)
        {
            MessageMonitor.AddLuaMessageEvent(cmdId, handler);
        }
        public static void RemoveLuaMessageEvent(int cmdId)
        {
            MessageMonitor.RemoveLuaMessageEvent(cmdId);
        }

        public static void CleanAllMessageEvent()
        {
            MessageMonitor.CleanAllMessageEvent();
        }
    }
}
