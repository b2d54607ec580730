/*
 * Exposes the UIManager singleton to Lua through tolua. Register builds the Lua class table with
 * UIBaseManager as its base and binds each Lua-visible name to one of the static callbacks below.
 * Each callback first checks the argument count, then reads the receiver at stack index 1 and any
 * arguments from index 2 on. It then forwards the call to the C# manager and returns how many
 * values it pushed back. Any exception thrown while checking or calling becomes a Lua error
 * through toluaL_exception instead of escaping into native code. Register must run on a LuaState
 * before Lua scripts touch UIManager.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GameFramework_UIManagerWrap
{
	public GameFramework_UIManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Passing UIBaseManager as the base type lets Lua lookups fall through to members
		// registered for the base class.
		L.BeginClass(typeof(GameFramework.UIManager), typeof(GameFramework.UIBaseManager), null);
		L.RegFunction("SaveCurrentShowViews", new LuaInterface.LuaCSFunction(GameFramework_UIManagerWrap.SaveCurrentShowViews));
		L.RegFunction("RecoverShowingViewsByInt", new LuaInterface.LuaCSFunction(GameFramework_UIManagerWrap.RecoverShowingViewsByInt));
		L.RegFunction("RecoverShowingViews", new LuaInterface.LuaCSFunction(GameFramework_UIManagerWrap.RecoverShowingViews));
		L.RegFunction("SetRecoverEvent", new LuaInterface.LuaCSFunction(GameFramework_UIManagerWrap.SetRecoverEvent));
		L.RegFunction("CleanStackViewList", new LuaInterface.LuaCSFunction(GameFramework_UIManagerWrap.CleanStackViewList));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(GameFramework_UIManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Only a getter is registered and the setter is null, so Instance is read-only from Lua.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(GameFramework_UIManagerWrap.get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua call this static method under ahead-of-time compilation. Every
	/// callback here returns the number of results it left on the Lua stack, which is 0 for void
	/// methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SaveCurrentShowViews(IntPtr L)
	{
		int result2;
		try
		{
			// Index 1 is the self object, so a method call from Lua with one argument counts as 2
			// here.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.UIManager uimanager = (GameFramework.UIManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIManager));
			// CheckObject yields a boxed enum. Unboxing it as int and casting it back relies on
			// GameSceneType having int as its underlying type.
			GameFramework.GameSceneType viewType = (GameFramework.GameSceneType)((int)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameFramework.GameSceneType)));
			uimanager.SaveCurrentShowViews(viewType);
			result2 = 0;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RecoverShowingViewsByInt(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.UIManager uimanager = (GameFramework.UIManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIManager));
			// Unlike RecoverShowingViews, the scene arrives here as a Lua string, and any
			// conversion of it is left to the manager.
			string gameSceneString = LuaInterface.ToLua.CheckString(L, 2);
			uimanager.RecoverShowingViewsByInt(gameSceneString);
			result2 = 0;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RecoverShowingViews(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.UIManager uimanager = (GameFramework.UIManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIManager));
			GameFramework.GameSceneType gameSceneType = (GameFramework.GameSceneType)((int)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameFramework.GameSceneType)));
			uimanager.RecoverShowingViews(gameSceneType);
			result2 = 0;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRecoverEvent(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.UIManager uimanager = (GameFramework.UIManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIManager));
			Action handle = null;
			// A plain Lua function is wrapped into an Action through DelegateFactory. Any other
			// value must already be an Action object, or CheckObject raises a Lua error.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				handle = (Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				handle = DelegateFactory.CreateDelegate(typeof(Action), func) as Action;
			}
			uimanager.SetRecoverEvent(handle);
			result2 = 0;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CleanStackViewList(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.UIManager uimanager = (GameFramework.UIManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIManager));
			uimanager.CleanStackViewList();
			result2 = 0;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Backs Lua's __eq. Both operands are cast to UnityEngine.Object, so Unity's
			// overloaded == decides the result. A non-Unity operand throws InvalidCastException,
			// which is reported as a Lua error.
			UnityEngine.Object left = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool b = left == right;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result2 = 1;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result2;
		try
		{
			// Reads the singleton on every access and pushes it as a Unity object, giving one
			// result.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)GameFramework.UIManager.Instance);
			result2 = 1;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}
}
