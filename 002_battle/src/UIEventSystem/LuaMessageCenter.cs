using GameFramework;

namespace UIEventSystem
{
    /// <summary>
    /// Hands every UI event to the Lua side's MessageCenter.Send(type, arg), so Lua screens hear the
    /// same events as C# handlers; nothing is sent while no Lua manager is registered.
    /// </summary>
    public static class LuaMessageCenter
    {
        public static void Send(string typ, object arg)
        {
            if (LuaManager.Instance == null)
                return;
            LuaUtil.CallMethod("MessageCenter", "Send", typ, arg);
        }
    }
}
