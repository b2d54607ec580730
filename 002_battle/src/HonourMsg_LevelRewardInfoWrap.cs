/*
 * Gives Lua scripts access to HonourMsg.LevelRewardInfo, which holds the int fields level,
 * minScore and maxScore, the string levelDesc, and a list of HonourItem entries. Register must be
 * called on a LuaState before scripts use the type. It binds New, tostring and one getter-setter
 * pair per scalar field, plus a getter alone for honourItems. Each scalar has a bool companion
 * ending in Specified that is bound as a separate property, and no accessor here ties the two
 * together. All callbacks share one shape: fetch the receiver from slot 1, act on it, and
 * translate any exception into a Lua error.
 */
using System;
using LuaInterface;

public class HonourMsg_LevelRewardInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HonourMsg.LevelRewardInfo), typeof(System.Object));
		L.RegFunction("New", _CreateHonourMsg_LevelRewardInfo);
		// __tostring routes Lua's tostring on these objects to ToLua's shared handler.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("level", get_level, set_level);
		// Each Specified flag is registered beside its value but is an independent property.
		// Writing level from Lua does not change levelSpecified, so a script that wants both
		// changed has to assign each one.
		L.RegVar("levelSpecified", get_levelSpecified, set_levelSpecified);
		L.RegVar("levelDesc", get_levelDesc, set_levelDesc);
		L.RegVar("levelDescSpecified", get_levelDescSpecified, set_levelDescSpecified);
		L.RegVar("minScore", get_minScore, set_minScore);
		L.RegVar("minScoreSpecified", get_minScoreSpecified, set_minScoreSpecified);
		L.RegVar("maxScore", get_maxScore, set_maxScore);
		L.RegVar("maxScoreSpecified", get_maxScoreSpecified, set_maxScoreSpecified);
		// Only a getter is registered, so the honourItems property itself cannot be reassigned
		// from Lua.
		L.RegVar("honourItems", get_honourItems, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateHonourMsg_LevelRewardInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Any argument count other than zero, for example New(1), raises an error naming the
			// constructor instead of building an object.
			if (count == 0)
			{
				HonourMsg.LevelRewardInfo obj = new HonourMsg.LevelRewardInfo();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HonourMsg.LevelRewardInfo.New");
			}
		}
		catch (Exception e)
		{
			// Exceptions from construction or pushing are converted into a Lua error through
			// toluaL_exception.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject reads slot 1, the value on which Lua indexed the field. o stays null when
			// nothing usable comes back, and the catch below relies on that to pick its message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			int ret = obj.level;
			// The int is pushed as a Lua integer; minScore and maxScore take the same path.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index level on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_levelSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// Reading a Specified flag gives back exactly the stored bool; it is not computed from
			// the paired value.
			bool ret = obj.levelSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index levelSpecified on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_levelDesc(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			string ret = obj.levelDesc;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index levelDesc on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_levelDescSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			bool ret = obj.levelDescSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index levelDescSpecified on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_minScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			int ret = obj.minScore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index minScore on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_minScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			bool ret = obj.minScoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index minScoreSpecified on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			int ret = obj.maxScore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index maxScore on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			bool ret = obj.maxScoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index maxScoreSpecified on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_honourItems(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// The list goes to Lua through PushObject as an object; it is not converted into a Lua
			// table here.
			System.Collections.Generic.List<HonourMsg.HonourItem> ret = obj.honourItems;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// If slot 1 was nil, the message names honourItems as indexed on nil. A wrong receiver
			// type surfaces as the cast exception's message instead.
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index honourItems on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// luaL_checknumber returns a double, and the cast truncates toward zero: 3.9 stores 3
			// and -3.9 stores -3, with no rounding.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.level = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index level on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_levelSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// luaL_checkboolean validates slot 2 first, so a rejected value leaves levelSpecified
			// untouched.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.levelSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index levelSpecified on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_levelDesc(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// CheckString runs before the assignment, so if it rejects slot 2 the old levelDesc
			// stays.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.levelDesc = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index levelDesc on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_levelDescSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// Same pattern for levelDescSpecified; the description text itself is unchanged.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.levelDescSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index levelDescSpecified on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_minScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// Same truncating conversion as level: setting minScore to 10.5 stores 10.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.minScore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index minScore on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_minScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// Setting minScoreSpecified neither reads nor alters minScore.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.minScoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index minScoreSpecified on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			// maxScore is written independently of minScore, and these setters enforce no ordering
			// between the two.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.maxScore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index maxScore on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.LevelRewardInfo obj = (HonourMsg.LevelRewardInfo)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.maxScoreSpecified = arg0;
			// Like every setter here, it returns 0 because it pushes no results to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index maxScoreSpecified on a nil value");
		}
	}
}
