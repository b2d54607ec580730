/*
 * Binds HonourMsg.HonourInfoResp to Lua so scripts can construct the response and get or set its
 * members by name. Register lists every member with its getter and, for all but rankingList and
 * selfTeams, a setter. Each accessor reads the instance from Lua stack slot 1; setters also read
 * the new value from slot 2. Strings, booleans, enums and nested message objects each use their
 * own push and check calls. Any exception becomes a Lua error that names the member when the
 * instance is nil.
 */
using System;
using LuaInterface;
using UnityEngine;

public class HonourMsg_HonourInfoRespWrap
{
	public static void Register(LuaState L)
	{
		// The registrations below rely on the class opened here and must stay before EndClass;
		// System.Object is the base type.
		L.BeginClass(typeof(HonourMsg.HonourInfoResp), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateHonourMsg_HonourInfoResp));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("requestType", new LuaCSFunction(get_requestType), new LuaCSFunction(set_requestType));
		// rankingList and selfTeams are registered with a null setter, so Lua can read these lists
		// but has no way to replace them through this binding.
		L.RegVar("rankingList", new LuaCSFunction(get_rankingList), null);
		L.RegVar("honourRewardInfo", new LuaCSFunction(get_honourRewardInfo), new LuaCSFunction(set_honourRewardInfo));
		L.RegVar("honourRuleInfo", new LuaCSFunction(get_honourRuleInfo), new LuaCSFunction(set_honourRuleInfo));
		L.RegVar("honourTimeInfo", new LuaCSFunction(get_honourTimeInfo), new LuaCSFunction(set_honourTimeInfo));
		L.RegVar("honourMatchInfo", new LuaCSFunction(get_honourMatchInfo), new LuaCSFunction(set_honourMatchInfo));
		// failMsg and failMsgSpecified are separate entries, each changed through its own setter;
		// the wrapper writes only the member it names.
		L.RegVar("failMsg", new LuaCSFunction(get_failMsg), new LuaCSFunction(set_failMsg));
		L.RegVar("failMsgSpecified", new LuaCSFunction(get_failMsgSpecified), new LuaCSFunction(set_failMsgSpecified));
		L.RegVar("selfTeams", new LuaCSFunction(get_selfTeams), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHonourMsg_HonourInfoResp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The constructor takes no arguments; any call with one or more reaches the throw with
			// the ctor message.
			if (count == 0)
			{
				HonourMsg.HonourInfoResp obj = new HonourMsg.HonourInfoResp();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HonourMsg.HonourInfoResp.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_requestType(IntPtr L)
	{
		// Declared before the try so the catch can check whether an instance was obtained. If o is
		// still null, the Lua error reads as a nil index on requestType; otherwise the exception
		// message is passed through.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			HonourMsg.eHonourRequestType ret = obj.requestType;
			// Unlike the string and boolean getters, the enum value is pushed with the general
			// ToLua.Push overload rather than a LuaDLL primitive.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index requestType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rankingList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			System.Collections.Generic.List<RankService.RankInfo> ret = obj.rankingList;
			// Lists and nested messages go through PushObject, the same call New uses for fresh
			// instances.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rankingList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_honourRewardInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			HonourMsg.HonourRewardInfo ret = obj.honourRewardInfo;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourRewardInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_honourRuleInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			HonourMsg.HonourRuleInfo ret = obj.honourRuleInfo;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourRuleInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_honourTimeInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			HonourMsg.HonourTimesInfo ret = obj.honourTimeInfo;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourTimeInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_honourMatchInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			HonourMsg.HonourMatchInfo ret = obj.honourMatchInfo;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourMatchInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_failMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			System.String ret = obj.failMsg;
			// Reading resp.failMsg in Lua calls this with resp in slot 1 and leaves one string on
			// the stack, hence the return of 1.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index failMsg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_failMsgSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			System.Boolean ret = obj.failMsgSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index failMsgSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_selfTeams(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			System.Collections.Generic.List<PeakArenaService.TeamInfo> ret = obj.selfTeams;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selfTeams on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_requestType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			// CheckObject vets slot 2 against the enum type and returns it as object; the cast
			// then unboxes it. A value of another type is rejected before requestType changes.
			HonourMsg.eHonourRequestType arg0 = (HonourMsg.eHonourRequestType)ToLua.CheckObject(L, 2, typeof(HonourMsg.eHonourRequestType));
			obj.requestType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index requestType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_honourRewardInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			// Slot 2 must hold a HonourRewardInfo; CheckObject vets it before the cast, and the
			// member is then replaced by that object.
			HonourMsg.HonourRewardInfo arg0 = (HonourMsg.HonourRewardInfo)ToLua.CheckObject(L, 2, typeof(HonourMsg.HonourRewardInfo));
			obj.honourRewardInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourRewardInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_honourRuleInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			// Same pattern as honourRewardInfo: the argument's type is checked first, so a wrong
			// type leaves the member unchanged.
			HonourMsg.HonourRuleInfo arg0 = (HonourMsg.HonourRuleInfo)ToLua.CheckObject(L, 2, typeof(HonourMsg.HonourRuleInfo));
			obj.honourRuleInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourRuleInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_honourTimeInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			HonourMsg.HonourTimesInfo arg0 = (HonourMsg.HonourTimesInfo)ToLua.CheckObject(L, 2, typeof(HonourMsg.HonourTimesInfo));
			obj.honourTimeInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourTimeInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_honourMatchInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			HonourMsg.HonourMatchInfo arg0 = (HonourMsg.HonourMatchInfo)ToLua.CheckObject(L, 2, typeof(HonourMsg.HonourMatchInfo));
			obj.honourMatchInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index honourMatchInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_failMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			// CheckString vets slot 2 before the assignment, so a rejected argument leaves failMsg
			// as it was.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.failMsg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index failMsg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_failMsgSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HonourMsg.HonourInfoResp obj = (HonourMsg.HonourInfoResp)o;
			// The flag is set from slot 2 on its own; this setter does not look at failMsg.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.failMsgSpecified = arg0;
			// Setters return 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index failMsgSpecified on a nil value" : e.Message);
		}
	}
}
