/*
 * Gives Lua scripts a constructor for HonourMsg.HonourItem and read-write access to its two
 * integer members, itemId and num. Each getter pushes the member of the instance in stack slot 1
 * as a Lua integer. Each setter reads a number from slot 2 and stores it on that instance.
 * Exceptions become Lua errors, and the message names the member when no instance was found.
 */
using System;
using LuaInterface;
using UnityEngine;

public class HonourMsg_HonourItemWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HonourMsg.HonourItem), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateHonourMsg_HonourItem));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("itemId", new LuaCSFunction(get_itemId), new LuaCSFunction(set_itemId));
		L.RegVar("num", new LuaCSFunction(get_num), new LuaCSFunction(set_num));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHonourMsg_HonourItem(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs an item; any argument leads to the ctor
			// error.
			if (count == 0)
			{
				HonourMsg.HonourItem obj = new HonourMsg.HonourItem();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HonourMsg.HonourItem.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemId(IntPtr L)
	{
		// Kept outside the try so the catch can give the nil-index message when no instance was
		// obtained, and otherwise the exception's message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourItem obj = (HonourMsg.HonourItem)o;
			System.Int32 ret = obj.itemId;
			// Returns one result, the integer pushed here.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_num(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourItem obj = (HonourMsg.HonourItem)o;
			System.Int32 ret = obj.num;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index num on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourItem obj = (HonourMsg.HonourItem)o;
			// The double from luaL_checknumber is cast to Int32, truncating toward zero: 12.9
			// stores 12 and -0.5 stores 0.
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.itemId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_num(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourItem obj = (HonourMsg.HonourItem)o;
			// Same conversion as itemId, so a count of 3.99 becomes 3; the setter pushes nothing
			// and returns 0.
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.num = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index num on a nil value" : e.Message);
		}
	}
}
