/*
 * Binds GameFramework.UIExtManager to Lua with ViewManager as its base, exposing GetTopViewDepth
 * and Unity-based equality. The UIBaseManager binding names this class as its base.
 */
using System;
using LuaInterface;

public class GameFramework_UIExtManagerWrap
{
	public GameFramework_UIExtManagerWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameFramework.UIExtManager), typeof(GameFramework.ViewManager), null);
		L.RegFunction("GetTopViewDepth", new LuaCSFunction(GetTopViewDepth));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTopViewDepth(IntPtr L)
	{
		int result;
		try
		{
			// Only the manager is expected on the stack. The depth is pushed as a Lua integer, and
			// the callback returns 1 for that value.
			ToLua.CheckArgsCount(L, 1);
			GameFramework.UIExtManager uIExtManager = (GameFramework.UIExtManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIExtManager));
			int topViewDepth = uIExtManager.GetTopViewDepth();
			LuaDLL.lua_pushinteger(L, topViewDepth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The operands are compared as UnityEngine.Object under Unity's == rules. An argument
			// that is not a Unity object fails the cast and becomes a Lua error.
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object3 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = object2 == object3;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
