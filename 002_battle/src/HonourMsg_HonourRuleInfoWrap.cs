/*
 * Binds HonourMsg.HonourRuleInfo into Lua so scripts can create it and read or write its three
 * string fields. Register declares the class, then pairs each field name with a getter and a
 * setter. Every accessor takes the target object from stack slot 1, and setters take the new value
 * from slot 2. Failures inside any callback are caught and reported back to Lua as errors rather
 * than escaping into native code.
 */
using System;
using LuaInterface;

public class HonourMsg_HonourRuleInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HonourMsg.HonourRuleInfo), typeof(System.Object));
		L.RegFunction("New", _CreateHonourMsg_HonourRuleInfo);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("disparkTimes", get_disparkTimes, set_disparkTimes);
		L.RegVar("rewardDescribe", get_rewardDescribe, set_rewardDescribe);
		L.RegVar("ruleDescribe", get_ruleDescribe, set_ruleDescribe);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateHonourMsg_HonourRuleInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments: New() has a stack top of 0 and builds an object, while
			// New(x) has a top of 1 and raises a Lua error.
			if (count == 0)
			{
				HonourMsg.HonourRuleInfo obj = new HonourMsg.HonourRuleInfo();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HonourMsg.HonourRuleInfo.New");
			}
		}
		catch (Exception e)
		{
			// Any managed exception, including one thrown by the constructor, is turned into a Lua
			// error here.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_disparkTimes(IntPtr L)
	{
		// o is declared outside the try block so the catch can tell whether a receiver was
		// obtained.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourRuleInfo obj = (HonourMsg.HonourRuleInfo)o;
			string ret = obj.disparkTimes;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// When slot 1 held nil, o stays null, the cast succeeds and the field read throws, so
			// the message reads as a nil-index error. When o is non-null, for example a wrong type
			// that fails the cast, the exception's own message is used.
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index disparkTimes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rewardDescribe(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourRuleInfo obj = (HonourMsg.HonourRuleInfo)o;
			string ret = obj.rewardDescribe;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index rewardDescribe on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ruleDescribe(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourRuleInfo obj = (HonourMsg.HonourRuleInfo)o;
			string ret = obj.ruleDescribe;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index ruleDescribe on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_disparkTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourRuleInfo obj = (HonourMsg.HonourRuleInfo)o;
			// CheckString validates slot 2 before the field is touched, so a rejected argument
			// leaves disparkTimes unchanged.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.disparkTimes = arg0;
			// Setters return 0 because they push nothing back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index disparkTimes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rewardDescribe(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourRuleInfo obj = (HonourMsg.HonourRuleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.rewardDescribe = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index rewardDescribe on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ruleDescribe(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourRuleInfo obj = (HonourMsg.HonourRuleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ruleDescribe = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index ruleDescribe on a nil value");
		}
	}
}
