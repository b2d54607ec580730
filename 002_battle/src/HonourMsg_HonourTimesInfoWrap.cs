/*
 * Exposes HonourMsg.HonourTimesInfo to Lua with a no-argument constructor, read-write accessors
 * for weekHonour, isOpen and disparkTimes, and a read-only accessor for rankingList. Registration
 * records each name against its callbacks. At runtime Lua invokes a callback with the receiver in
 * stack slot 1 and, for setters, the value in slot 2. Getters push one value of the matching Lua
 * type (string or boolean), or push the list as an object.
 */
using System;
using LuaInterface;

public class HonourMsg_HonourTimesInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HonourMsg.HonourTimesInfo), typeof(System.Object));
		L.RegFunction("New", _CreateHonourMsg_HonourTimesInfo);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("weekHonour", get_weekHonour, set_weekHonour);
		L.RegVar("isOpen", get_isOpen, set_isOpen);
		L.RegVar("disparkTimes", get_disparkTimes, set_disparkTimes);
		// rankingList has no setter, so Lua code cannot replace the list of RankService.RankInfo
		// items with another one.
		L.RegVar("rankingList", get_rankingList, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateHonourMsg_HonourTimesInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				HonourMsg.HonourTimesInfo obj = new HonourMsg.HonourTimesInfo();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HonourMsg.HonourTimesInfo.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_weekHonour(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// The cast lets null through: a nil receiver passes the cast and fails at the field
			// read, which the catch then labels as an index on nil.
			HonourMsg.HonourTimesInfo obj = (HonourMsg.HonourTimesInfo)o;
			string ret = obj.weekHonour;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index weekHonour on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isOpen(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourTimesInfo obj = (HonourMsg.HonourTimesInfo)o;
			bool ret = obj.isOpen;
			// isOpen reaches Lua as a native boolean, so scripts can test it directly.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index isOpen on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_disparkTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourTimesInfo obj = (HonourMsg.HonourTimesInfo)o;
			string ret = obj.disparkTimes;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index disparkTimes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rankingList(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourTimesInfo obj = (HonourMsg.HonourTimesInfo)o;
			System.Collections.Generic.List<RankService.RankInfo> ret = obj.rankingList;
			// The list is pushed through PushObject rather than a primitive push, because it is
			// not a string, number or boolean.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil receiver is reported as an index on nil, and other failures carry the
			// exception text.
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index rankingList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_weekHonour(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourTimesInfo obj = (HonourMsg.HonourTimesInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.weekHonour = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index weekHonour on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isOpen(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourTimesInfo obj = (HonourMsg.HonourTimesInfo)o;
			// luaL_checkboolean validates slot 2 before the assignment, so a rejected value leaves
			// isOpen as it was.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isOpen = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index isOpen on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_disparkTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourTimesInfo obj = (HonourMsg.HonourTimesInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.disparkTimes = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index disparkTimes on a nil value");
		}
	}
}
