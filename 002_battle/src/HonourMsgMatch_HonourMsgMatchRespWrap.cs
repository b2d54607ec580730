/*
 * Lets Lua scripts create HonourMsgMatch.HonourMsgMatchResp objects and read or write their
 * members by name. Register maps each member to a getter and, except for armyTeamInfo, to a
 * setter. Every accessor takes the instance from stack slot 1, and each setter takes the new value
 * from slot 2. Exceptions inside an accessor are caught and turned into Lua errors, with a
 * nil-specific message when no instance was obtained.
 */
using System;
using LuaInterface;
using UnityEngine;

public class HonourMsgMatch_HonourMsgMatchRespWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HonourMsgMatch.HonourMsgMatchResp), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateHonourMsgMatch_HonourMsgMatchResp));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each value and its Specified flag are separate entries with their own setters; this
		// wrapper writes only the member it names.
		L.RegVar("enemyUserId", new LuaCSFunction(get_enemyUserId), new LuaCSFunction(set_enemyUserId));
		L.RegVar("enemyUserIdSpecified", new LuaCSFunction(get_enemyUserIdSpecified), new LuaCSFunction(set_enemyUserIdSpecified));
		L.RegVar("enemyScore", new LuaCSFunction(get_enemyScore), new LuaCSFunction(set_enemyScore));
		L.RegVar("enemyScoreSpecified", new LuaCSFunction(get_enemyScoreSpecified), new LuaCSFunction(set_enemyScoreSpecified));
		// armyTeamInfo has a getter but a null setter, so Lua can read this list but cannot assign
		// a new one through this binding.
		L.RegVar("armyTeamInfo", new LuaCSFunction(get_armyTeamInfo), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHonourMsgMatch_HonourMsgMatchResp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts only zero arguments; a call such as New(1) reaches luaL_throw instead of
			// constructing an object.
			if (count == 0)
			{
				HonourMsgMatch.HonourMsgMatchResp obj = new HonourMsgMatch.HonourMsgMatchResp();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HonourMsgMatch.HonourMsgMatchResp.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enemyUserId(IntPtr L)
	{
		// o is declared outside the try so the catch can tell the cases apart. If no instance was
		// obtained, the error reads as a nil index on enemyUserId; otherwise the exception's own
		// message is passed through.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// The cast throws InvalidCastException when slot 1 holds a different C# type. A null
			// instance passes the cast and fails at the member read instead, with o still null.
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			System.String ret = obj.enemyUserId;
			LuaDLL.lua_pushstring(L, ret);
			// Returning 1 tells Lua that one value, the pushed string, is the result of the field
			// read.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyUserId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enemyUserIdSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			System.Boolean ret = obj.enemyUserIdSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyUserIdSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enemyScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			System.Int32 ret = obj.enemyScore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyScore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enemyScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			System.Boolean ret = obj.enemyScoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyScoreSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_armyTeamInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			System.Collections.Generic.List<PeakArenaService.TeamInfo> ret = obj.armyTeamInfo;
			// The list goes through PushObject, the same call New uses for fresh instances, rather
			// than a LuaDLL primitive.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index armyTeamInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enemyUserId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			// CheckString vets slot 2 before the assignment, so a rejected argument leaves
			// enemyUserId as it was.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.enemyUserId = arg0;
			// Setters push nothing, so they return 0 results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyUserId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enemyUserIdSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			// The flag is taken from slot 2 as a Lua boolean and stored on its own; this setter
			// does not look at enemyUserId.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.enemyUserIdSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyUserIdSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enemyScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			// The Lua number arrives as a double, and the cast truncates toward zero: 7.9 stores 7
			// and -2.5 stores -2.
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.enemyScore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyScore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enemyScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsgMatch.HonourMsgMatchResp obj = (HonourMsgMatch.HonourMsgMatchResp)o;
			// Same checking as the enemyUserIdSpecified setter, applied to the score's flag.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.enemyScoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enemyScoreSpecified on a nil value" : e.Message);
		}
	}
}
