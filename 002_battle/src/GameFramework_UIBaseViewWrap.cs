/*
 * Binds GameFramework.UIBaseView to Lua with UIExtView as its base, adding Unity-based equality,
 * string conversion and six read-only properties. Each property getter reads a static member of
 * UIBaseView and never reads the stack, so every instance Lua indexes yields the same shared
 * value. Each getter pushes one value and sends any exception to Lua through toluaL_exception.
 */
using System;
using LuaInterface;

public class GameFramework_UIBaseViewWrap
{
	public GameFramework_UIBaseViewWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameFramework.UIBaseView), typeof(GameFramework.UIExtView), null);
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Every RegVar here passes null as the setter, so Lua can read these properties but cannot
		// assign them.
		L.RegVar("uiManager", new LuaCSFunction(get_uiManager), null);
		L.RegVar("assetManager", new LuaCSFunction(get_assetManager), null);
		L.RegVar("OnShowEventStream", new LuaCSFunction(get_OnShowEventStream), null);
		L.RegVar("OnHideEventStream", new LuaCSFunction(get_OnHideEventStream), null);
		L.RegVar("OnActiveEventStream", new LuaCSFunction(get_OnActiveEventStream), null);
		L.RegVar("OnDeActiveEventStream", new LuaCSFunction(get_OnDeActiveEventStream), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object3 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == decides, so a destroyed view compares equal to null. A non-Unity operand
			// fails the cast and is reported to Lua.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_uiManager(IntPtr L)
	{
		int result;
		try
		{
			// uiManager is static on UIBaseView, so the receiver in slot 1 is ignored.
			ToLua.Push(L, GameFramework.UIBaseView.uiManager);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_assetManager(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, GameFramework.UIBaseView.assetManager);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnShowEventStream(IntPtr L)
	{
		int result;
		try
		{
			// The event streams are pushed with PushObject, the generic object path, while the two
			// managers above go through Push.
			ToLua.PushObject(L, GameFramework.UIBaseView.OnShowEventStream);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnHideEventStream(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, GameFramework.UIBaseView.OnHideEventStream);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnActiveEventStream(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, GameFramework.UIBaseView.OnActiveEventStream);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnDeActiveEventStream(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, GameFramework.UIBaseView.OnDeActiveEventStream);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
