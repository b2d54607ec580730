/*
 * Exposes the UIPoolManager singleton to Lua with the same tolua pattern. Register creates the
 * class table on top of Manager and maps names to static callbacks that check the stack, call the
 * pool manager and push any result. The three getters take the manager plus two arguments and push
 * back a GameObject or a Texture2D. Clean takes one ViewID and pushes nothing. Exceptions raised
 * anywhere in a callback become Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GameFramework_UIPoolManagerWrap
{
	public GameFramework_UIPoolManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Manager as the base type lets Lua reach members registered for that class through this
		// table.
		L.BeginClass(typeof(GameFramework.UIPoolManager), typeof(GameFramework.Manager), null);
		L.RegFunction("GetUIPrefabByInt", new LuaInterface.LuaCSFunction(GameFramework_UIPoolManagerWrap.GetUIPrefabByInt));
		L.RegFunction("GetUIPrefab", new LuaInterface.LuaCSFunction(GameFramework_UIPoolManagerWrap.GetUIPrefab));
		L.RegFunction("GetTexture2D", new LuaInterface.LuaCSFunction(GameFramework_UIPoolManagerWrap.GetTexture2D));
		L.RegFunction("Clean", new LuaInterface.LuaCSFunction(GameFramework_UIPoolManagerWrap.Clean));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(GameFramework_UIPoolManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(GameFramework_UIPoolManagerWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUIPrefabByInt(IntPtr L)
	{
		int result2;
		try
		{
			// The stack holds three slots: the manager at 1 and two strings at 2 and 3. Both
			// strings go straight to GetUIPrefabByInt without any parsing here.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameFramework.UIPoolManager uipoolManager = (GameFramework.UIPoolManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIPoolManager));
			string assetPath = LuaInterface.ToLua.CheckString(L, 2);
			string assetPath2 = LuaInterface.ToLua.CheckString(L, 3);
			GameObject uiprefabByInt = uipoolManager.GetUIPrefabByInt(assetPath, assetPath2);
			// Returning 1 hands Lua exactly the pushed prefab.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)uiprefabByInt);
			result2 = 1;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUIPrefab(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameFramework.UIPoolManager uipoolManager = (GameFramework.UIPoolManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIPoolManager));
			string assetPath = LuaInterface.ToLua.CheckString(L, 2);
			// The ViewID arrives as a boxed enum. Unboxing it to int and casting it back assumes
			// ViewID has int as its underlying type.
			ViewID abName = (ViewID)((int)LuaInterface.ToLua.CheckObject(L, 3, typeof(ViewID)));
			GameObject uiprefab = uipoolManager.GetUIPrefab(assetPath, abName);
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)uiprefab);
			result2 = 1;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTexture2D(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameFramework.UIPoolManager uipoolManager = (GameFramework.UIPoolManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIPoolManager));
			string assetPath = LuaInterface.ToLua.CheckString(L, 2);
			// Takes the same argument shape as GetUIPrefab, but the result is pushed as a
			// Texture2D.
			ViewID abName = (ViewID)((int)LuaInterface.ToLua.CheckObject(L, 3, typeof(ViewID)));
			Texture2D texture2D = uipoolManager.GetTexture2D(assetPath, abName);
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)texture2D);
			result2 = 1;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Clean(IntPtr L)
	{
		int result2;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.UIPoolManager uipoolManager = (GameFramework.UIPoolManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.UIPoolManager));
			// The single ViewID is passed to Clean as the type to keep. Nothing is pushed, so the
			// callback returns 0 results.
			ViewID needKeepType = (ViewID)((int)LuaInterface.ToLua.CheckObject(L, 2, typeof(ViewID)));
			uipoolManager.Clean(needKeepType);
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
			// Serves Lua's __eq through Unity's overloaded ==. An operand that is not a
			// UnityEngine.Object throws InvalidCastException, which turns into a Lua error.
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
			// Instance has no setter, so Lua can only read the singleton, which is pushed as a
			// Unity object.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)GameFramework.UIPoolManager.Instance);
			result2 = 1;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}
}
