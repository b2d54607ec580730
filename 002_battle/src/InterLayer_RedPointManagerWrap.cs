/*
 * Binds InterLayer.RedPointManager to Lua as a class whose methods are called on an instance
 * passed in slot 1, plus a read-only Instance property. Red point types and dictionaries are read
 * as checked C# objects, and callbacks may be Lua functions wrapped by DelegateFactory. Exceptions
 * become Lua errors.
 */
using System;
using LuaInterface;

public class InterLayer_RedPointManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(InterLayer.RedPointManager), typeof(System.Object));
		L.RegFunction("AddRedPointEvent", AddRedPointEvent);
		L.RegFunction("ExecuteAllEvent", ExecuteAllEvent);
		L.RegFunction("ExecutePortionEvent", ExecutePortionEvent);
		L.RegFunction("DirectExecuteEventWithType", DirectExecuteEventWithType);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddRedPointEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			InterLayer.RedPointManager obj = (InterLayer.RedPointManager)ToLua.CheckObject(L, 1, typeof(InterLayer.RedPointManager));
			CONFIG_RedPoint.RedPointMap.RedPointType type = (CONFIG_RedPoint.RedPointMap.RedPointType)ToLua.CheckObject(L, 2, typeof(CONFIG_RedPoint.RedPointMap.RedPointType));
			// Slot 3 is read with ToVarObject, which converts whatever Lua value is there to
			// object without a type check, so any Lua value is accepted here.
			object obj2 = ToLua.ToVarObject(L, 3);
			// The callback receives an InterLayer.RedPointNode. A Lua function in slot 4 is
			// wrapped as an Action<InterLayer.RedPointNode>; anything else must already be such a
			// delegate.
			System.Action<InterLayer.RedPointNode> callBack = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				callBack = (System.Action<InterLayer.RedPointNode>)ToLua.CheckObject(L, 4, typeof(System.Action<InterLayer.RedPointNode>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				callBack = DelegateFactory.CreateDelegate(typeof(System.Action<InterLayer.RedPointNode>), func) as System.Action<InterLayer.RedPointNode>;
			}

			obj.AddRedPointEvent(type, obj2, callBack);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ExecuteAllEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			InterLayer.RedPointManager obj = (InterLayer.RedPointManager)ToLua.CheckObject(L, 1, typeof(InterLayer.RedPointManager));
			System.Collections.Generic.Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, RedPoint.RedPoint> redPointDic = (System.Collections.Generic.Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, RedPoint.RedPoint>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, RedPoint.RedPoint>));
			// ExecuteAllEvent takes the dictionary by ref, which C# can only write back to this
			// local variable. Pushing the local afterwards hands Lua whatever dictionary the call
			// left there, so Lua code should use the return value rather than expect its argument
			// to be replaced.
			obj.ExecuteAllEvent(ref redPointDic);
			ToLua.PushObject(L, redPointDic);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ExecutePortionEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			InterLayer.RedPointManager obj = (InterLayer.RedPointManager)ToLua.CheckObject(L, 1, typeof(InterLayer.RedPointManager));
			System.Collections.Generic.Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, RedPoint.RedPoint> redPointDic = (System.Collections.Generic.Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, RedPoint.RedPoint>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, RedPoint.RedPoint>));
			InterLayer.RedPointDataSyncType syncType = (InterLayer.RedPointDataSyncType)ToLua.CheckObject(L, 3, typeof(InterLayer.RedPointDataSyncType));
			// Same ref write-back as ExecuteAllEvent: the dictionary as it stands after the call
			// is returned as the single Lua result.
			obj.ExecutePortionEvent(ref redPointDic, syncType);
			ToLua.PushObject(L, redPointDic);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DirectExecuteEventWithType(IntPtr L)
	{
		try
		{
			// Takes two arguments, the manager instance and the red point type, and returns
			// nothing to Lua.
			ToLua.CheckArgsCount(L, 2);
			InterLayer.RedPointManager obj = (InterLayer.RedPointManager)ToLua.CheckObject(L, 1, typeof(InterLayer.RedPointManager));
			CONFIG_RedPoint.RedPointMap.RedPointType type = (CONFIG_RedPoint.RedPointMap.RedPointType)ToLua.CheckObject(L, 2, typeof(CONFIG_RedPoint.RedPointMap.RedPointType));
			obj.DirectExecuteEventWithType(type);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// No argument count is checked; the static Instance is pushed regardless of what is on the
		// stack.
		try
		{
			ToLua.PushObject(L, InterLayer.RedPointManager.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
