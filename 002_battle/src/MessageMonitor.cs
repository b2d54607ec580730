/*
 * Routes incoming command ids to handlers kept in two static tables, one of C# actions and one of
 * Lua functions, with at most one handler per id in each. Registration keeps the first handler for
 * an id and ignores later ones. Removal and CleanAllMessageEvent dispose the Lua functions they
 * drop. ExecuteMessageEvent, called from NetworkAgent for server pushes and sync data, runs the
 * Lua handler first with the bytes wrapped in a ByteBuffer, then the C# handler with the raw
 * array.
 */
using System.Collections.Generic;
using System;
using LuaInterface;
using GameFramework;

public class MessageMonitor
{

    private static Dictionary<int, Action<int, byte[]>> m_MsgHandlerList = new Dictionary<int, Action<int, byte[]>>();
    private static Dictionary<int, LuaFunction> m_LuaHandlerList = new Dictionary<int, LuaFunction>();

    public static void AddMessageEvent(int cmdId, Action<int,byte[]> handler)
    {
        // A second registration for the same id is ignored rather than replacing the first; remove
        // the old one first to change it.
        if (m_MsgHandlerList.ContainsKey(cmdId))
        {
            return;
        }
        m_MsgHandlerList.Add(cmdId, handler);
    }

    public static void RemoveMessageEvent(int cmdId)
    {
        if (m_MsgHandlerList.ContainsKey(cmdId))
        {
            m_MsgHandlerList.Remove(cmdId);
        }
    }

    public static void AddLuaMessageEvent(int cmdId, LuaFunction handler)
    {
        // Null Lua handlers are refused here, unlike C# ones.
        if (m_LuaHandlerList.ContainsKey(cmdId) || handler == null)
        {
            return;
        }
        m_LuaHandlerList.Add(cmdId, handler);
    }

    public static void RemoveLuaMessageEvent(int cmdId)
    {
        if (m_LuaHandlerList.ContainsKey(cmdId))
        {
            m_LuaHandlerList[cmdId].Dispose();
            m_LuaHandlerList.Remove(cmdId);
        }
    }

    public static void CleanAllMessageEvent()
    {
        //C#
        m_MsgHandlerList.Clear();

        //Lua
        var iter = m_LuaHandlerList.Values.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Dispose();
        }
        m_LuaHandlerList.Clear();
    }

    public static void ExecuteMessageEvent(int cmdId,byte[] msg, int originalLength, int uncompressLength)
    {
        //lua
        if (m_LuaHandlerList.ContainsKey(cmdId))
        {
            ByteBuffer recieveBuff = new ByteBuffer();
            recieveBuff.WriteBytesWithoutLength(msg);
            // The buffer is closed once the call returns, so the Lua handler must read it before
            // returning.
            m_LuaHandlerList[cmdId].Call(cmdId, recieveBuff);
            recieveBuff.Close();
        } 

        //在这里添加C#处理协议
        if (m_MsgHandlerList.ContainsKey(cmdId))
        {
            Action<int, byte[]> msgAction;
            m_MsgHandlerList.TryGetValue(cmdId, out msgAction);
            // AddMessageEvent accepts a null action, so it is checked here.
            if (msgAction != null)
            {
                msgAction(cmdId, msg);
            }
        }
    }
}
