/*
 * Publishes the UISeqPopupExecuteEvent enum to Lua as a table whose fields ToShow, Wait and Clean
 * are read-only getters, each pushing its boxed enum value. IntToEnum converts a Lua number back
 * into the enum, so Lua can build values from plain integers.
 */
using System;
using LuaInterface;

public class GameFramework_UISeqPopupExecuteEventWrap
{
	public GameFramework_UISeqPopupExecuteEventWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(GameFramework.UISeqPopupExecuteEvent));
		L.RegVar("ToShow", new LuaInterface.LuaCSFunction(GameFramework_UISeqPopupExecuteEventWrap.get_ToShow), null);
		L.RegVar("Wait", new LuaInterface.LuaCSFunction(GameFramework_UISeqPopupExecuteEventWrap.get_Wait), null);
		L.RegVar("Clean", new LuaInterface.LuaCSFunction(GameFramework_UISeqPopupExecuteEventWrap.get_Clean), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(GameFramework_UISeqPopupExecuteEventWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ToShow(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (Enum)GameFramework.UISeqPopupExecuteEvent.ToShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Wait(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (Enum)GameFramework.UISeqPopupExecuteEvent.Wait);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Clean(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (Enum)GameFramework.UISeqPopupExecuteEvent.Clean);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber returns a double, and a non-number reads as 0. The int cast truncates
		// toward zero, so 2.9 becomes 2. No range check is done, so an integer matching no member
		// still becomes an enum value.
		int num = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		GameFramework.UISeqPopupExecuteEvent v = (GameFramework.UISeqPopupExecuteEvent)num;
		LuaInterface.ToLua.Push(L, (Enum)v);
		return 1;
	}
}
