/*
 * Registers a static Lua library named UIUtil with one function, GetTopBottomView, which wraps the
 * C# method of the same name. That method takes its two views by ref, so the wrapper pushes both
 * values back and returns them to Lua as two results.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GameFramework_UIUtilWrap
{
	public GameFramework_UIUtilWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("UIUtil");
		L.RegFunction("GetTopBottomView", new LuaInterface.LuaCSFunction(GameFramework_UIUtilWrap.GetTopBottomView));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTopBottomView(IntPtr L)
	{
		int result2;
		try
		{
			// There is no self argument because UIUtil is a static library, so index 1 is the
			// Transform to search.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Transform checkRoot = (Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(Transform));
			GameFramework.View topView = (GameFramework.View)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(GameFramework.View));
			GameFramework.View bottomView = (GameFramework.View)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(GameFramework.View));
			// topView and bottomView carry the Lua-supplied values in and whatever
			// GetTopBottomView assigned out. Lua receives them in the order top, then bottom.
			GameFramework.UIUtil.GetTopBottomView(checkRoot, ref topView, ref bottomView);
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)topView);
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)bottomView);
			result2 = 2;
		}
		catch (Exception ex)
		{
			result2 = LuaInterface.LuaDLL.toluaL_exception(L, ex, null);
		}
		return result2;
	}
}
