/*
 * Binds InterLayer.RedPointDataSync to Lua with one static call, two instance calls, a read-only
 * Instance property and a read/write Version property. Instance methods expect the object in slot
 * 1. Every binding turns exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class InterLayer_RedPointDataSyncWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(InterLayer.RedPointDataSync), typeof(System.Object));
		L.RegFunction("initNetMessageMonitor", initNetMessageMonitor);
		L.RegFunction("ManualSyncTotalRecord", ManualSyncTotalRecord);
		L.RegFunction("ManualSyncWithType", ManualSyncWithType);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Passing null as the setter makes Instance read-only from Lua.
		L.RegVar("Instance", get_Instance, null);
		L.RegVar("Version", get_Version, set_Version);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int initNetMessageMonitor(IntPtr L)
	{
		try
		{
			// This is a static binding, so it takes no arguments, not even an instance.
			ToLua.CheckArgsCount(L, 0);
			InterLayer.RedPointDataSync.initNetMessageMonitor();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ManualSyncTotalRecord(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			InterLayer.RedPointDataSync obj = (InterLayer.RedPointDataSync)ToLua.CheckObject(L, 1, typeof(InterLayer.RedPointDataSync));
			obj.ManualSyncTotalRecord();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ManualSyncWithType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			InterLayer.RedPointDataSync obj = (InterLayer.RedPointDataSync)ToLua.CheckObject(L, 1, typeof(InterLayer.RedPointDataSync));
			// The red point type in slot 2 is read with CheckObject and cast to the enum, so it
			// must arrive as an object of that enum type.
			CONFIG_RedPoint.RedPointMap.RedPointType type = (CONFIG_RedPoint.RedPointMap.RedPointType)ToLua.CheckObject(L, 2, typeof(CONFIG_RedPoint.RedPointMap.RedPointType));
			obj.ManualSyncWithType(type);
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
		try
		{
			ToLua.PushObject(L, InterLayer.RedPointDataSync.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Version(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check, so a nil object reaches obj.Version as null and throws.
			// The catch then reports the Lua-style nil index message instead of the raw exception
			// text.
			o = ToLua.ToObject(L, 1);
			InterLayer.RedPointDataSync obj = (InterLayer.RedPointDataSync)o;
			int ret = obj.Version;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
    	}
		catch(Exception e)
		{
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Version on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Version(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			InterLayer.RedPointDataSync obj = (InterLayer.RedPointDataSync)o;
			// The Lua number is read as a double and cast to int, which drops any fraction: 3.7 is
			// stored as 3 and -2.5 as -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Version = arg0;
			return 0;
    	}
		catch(Exception e)
		{
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Version on a nil value" : e.Message);
		}
	}
}
