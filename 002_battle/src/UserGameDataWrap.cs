/*
 * Exposes UserGameData to Lua scripts through the tolua runtime. Register describes the class to a
 * LuaState: a zero-argument constructor, a string conversion, and 42 fields that Lua can read but
 * not write. Each registered callback receives only the raw Lua state pointer. It reads the Lua
 * stack, calls the matching C# member, pushes one result and returns the count of values pushed.
 * On failure it returns a Lua error instead of letting a C# exception escape into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state of its own; every member is static, and Register is the only member reachable
/// from outside, so all other methods run only when Lua calls them through the table Register
/// builds.
/// </summary>
public class UserGameDataWrap
{
	/// <summary>
	/// Must run while the LuaState is being set up and before any script touches UserGameData; the
	/// calls between BeginClass and EndClass fill one class table, so registrations placed outside
	/// that pair would not land on it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Declares UserGameData with Object as its base type; the null third argument passes no
		// extra value to BeginClass.
		L.BeginClass(typeof(UserGameData), typeof(Object), null);
		// Lua code creates instances with UserGameData.New(), which is routed to
		// _CreateUserGameData below.
		L.RegFunction("New", _CreateUserGameData);
		// The generic ToLua.op_ToString handler lets tostring() and string concatenation on the
		// object use its C# string conversion rather than a raw userdata address.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Every RegVar here passes null as the setter, so Lua gets a getter for each field and no
		// way to assign it; writing a field from Lua would need a set_ callback registered in that
		// slot.
		L.RegVar("MapAnimationState", get_MapAnimationState, null);
		L.RegVar("WakenPiece", get_WakenPiece, null);
		L.RegVar("WakenKey", get_WakenKey, null);
		L.RegVar("ArenaCoin", get_ArenaCoin, null);
		L.RegVar("UserId", get_UserId, null);
		L.RegVar("Id", get_Id, null);
		L.RegVar("Coin", get_Coin, null);
		L.RegVar("Gold", get_Gold, null);
		L.RegVar("Power", get_Power, null);
		L.RegVar("MaxPower", get_MaxPower, null);
		L.RegVar("UpgradeExp", get_UpgradeExp, null);
		L.RegVar("BuyPowerTimes", get_BuyPowerTimes, null);
		L.RegVar("BuyCoinTimes", get_BuyCoinTimes, null);
		L.RegVar("BuySkillTimes", get_BuySkillTimes, null);
		L.RegVar("LastLoginTime", get_LastLoginTime, null);
		L.RegVar("RookieFlag", get_RookieFlag, null);
		L.RegVar("FreeChat", get_FreeChat, null);
		L.RegVar("LastAddPowerTime", get_LastAddPowerTime, null);
		L.RegVar("LastResetTime", get_LastResetTime, null);
		L.RegVar("LastResetTime5Clock", get_LastResetTime5Clock, null);
		L.RegVar("LastChangeInfoTime", get_LastChangeInfoTime, null);
		L.RegVar("AttackId", get_AttackId, null);
		L.RegVar("TaskNum", get_TaskNum, null);
		L.RegVar("Recharge", get_Recharge, null);
		L.RegVar("HeadFrame", get_HeadFrame, null);
		L.RegVar("SkillPointCount", get_SkillPointCount, null);
		L.RegVar("UnendingWarCoin", get_UnendingWarCoin, null);
		L.RegVar("TowerCoin", get_TowerCoin, null);
		L.RegVar("GuildCoin", get_GuildCoin, null);
		L.RegVar("GuildId", get_GuildId, null);
		L.RegVar("GuildName", get_GuildName, null);
		L.RegVar("GuildPoint", get_GuildPoint, null);
		L.RegVar("ExpCoin", get_ExpCoin, null);
		L.RegVar("StrenCoin", get_StrenCoin, null);
		L.RegVar("PeakArenaCoin", get_PeakArenaCoin, null);
		L.RegVar("LastRecoverSkillPointTime", get_LastRecoverSkillPointTime, null);
		L.RegVar("PeakArenaScore", get_PeakArenaScore, null);
		L.RegVar("HonourScore", get_HonourScore, null);
		L.RegVar("HonourLevel", get_HonourLevel, null);
		L.RegVar("HonourCoin", get_HonourCoin, null);
		L.RegVar("IsPeak", get_IsPeak, null);
		L.RegVar("WeekHonourCoin", get_WeekHonourCoin, null);
		L.EndClass();
	}

	/// <summary>
	/// Constructor bridge: succeeds only when Lua passes no arguments, creating a new UserGameData
	/// and leaving it as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUserGameData(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua supplied, since the stack holds only
			// this call's arguments on entry.
			int count = LuaDLL.lua_gettop(L);

			// Only the empty call is accepted; UserGameData.New() gives count 0 and succeeds,
			// while UserGameData:New() passes the class table as a hidden first argument, gives
			// count 1 and is rejected.
			if (count == 0)
			{
				UserGameData obj = new UserGameData();
				// PushObject wraps the new C# object as Lua userdata, so Lua holds a reference to
				// it rather than a table copy of its fields.
				ToLua.PushObject(L, obj);
				return 1;
			}

			// Any non-zero argument count falls through to a Lua error naming the constructor; the
			// value luaL_throw returns is handed back as this callback's result.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UserGameData.New");
		}
		catch (Exception e)
		{
			// Exceptions thrown by the UserGameData constructor are turned into a Lua error here,
			// so they never unwind through the native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter pattern shared by all field callbacks below: Lua calls it as obj.Field, with the
	/// object at stack index 1. It reads that property from C# and pushes one value of the matching
	/// Lua type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapAnimationState(IntPtr L)
	{
		// Declared outside the try block so the catch clause can tell whether fetching the object
		// from the stack produced nothing at all.
		object o = null;

		try
		{
			// Index 1 is the indexed object; if Lua indexed a nil value, ToObject yields null and
			// o stays null.
			o = ToLua.ToObject(L, 1);
			// A null o casts to a null UserGameData without error, so the failure surfaces on the
			// next line's property read; a non-null value of another type throws
			// InvalidCastException here instead.
			UserGameData obj = (UserGameData)o;
			MapAnimationState ret = obj.MapAnimationState;
			// This field is pushed through PushObject as a general object, unlike the numeric,
			// string and boolean fields that use typed push calls.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Chooses the error text: with o null, the NullReferenceException from the property
			// read becomes "attempt to index MapAnimationState on a nil value", matching Lua's own
			// wording, while a wrong-type argument keeps the exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MapAnimationState on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same getter pattern for an int field; the value is pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WakenPiece(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.WakenPiece;
			// lua_pushinteger pushes the int as a plain Lua number, so Lua arithmetic and
			// comparisons work on it directly.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Same message rule as every getter: a nil object reports the field name, and any
			// other failure reports the exception message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WakenPiece on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WakenKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.WakenKey;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WakenKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArenaCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.ArenaCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArenaCoin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String getter: the property's string is pushed as a Lua string with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			string ret = obj.UserId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UserId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Long getter: the 64-bit value goes through tolua_pushint64 rather than lua_pushinteger,
	/// which takes an int, so the value is not narrowed to 32 bits on the way to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			long ret = obj.Id;
			// Lua code comparing or printing this value receives what tolua_pushint64 produces,
			// not the plain number that the int getters push.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Coin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// Coin is a long like Id, so it uses the same 64-bit push path; Gold just below is an
			// int and uses lua_pushinteger.
			long ret = obj.Coin;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Coin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gold(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.Gold;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gold on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Power(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.Power;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Power on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxPower(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.MaxPower;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaxPower on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpgradeExp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// UpgradeExp is read as a long and pushed with tolua_pushint64; changing its C# type
			// to int would require switching this call to lua_pushinteger.
			long ret = obj.UpgradeExp;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpgradeExp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyPowerTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.BuyPowerTimes;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuyPowerTimes on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyCoinTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.BuyCoinTimes;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuyCoinTimes on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuySkillTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.BuySkillTimes;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuySkillTimes on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The Last...Time getters all read long properties and push them with tolua_pushint64, so Lua
	/// receives them through the 64-bit path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastLoginTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			long ret = obj.LastLoginTime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastLoginTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RookieFlag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// RookieFlag is an int property and is pushed as a number, not a boolean; Lua code
			// must compare it numerically.
			int ret = obj.RookieFlag;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RookieFlag on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeChat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// FreeChat is likewise an int pushed as a number; in Lua, 0 is truthy, so testing it
			// with a bare if would not treat 0 as false.
			int ret = obj.FreeChat;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index FreeChat on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastAddPowerTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			long ret = obj.LastAddPowerTime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastAddPowerTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastResetTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			long ret = obj.LastResetTime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastResetTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastResetTime5Clock(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// Same 64-bit long path as LastResetTime just above.
			long ret = obj.LastResetTime5Clock;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastResetTime5Clock on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastChangeInfoTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			long ret = obj.LastChangeInfoTime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastChangeInfoTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// AttackId is a string property, pushed with lua_pushstring like UserId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			string ret = obj.AttackId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttackId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TaskNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.TaskNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TaskNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Recharge(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.Recharge;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Recharge on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// HeadFrame is a string property, pushed with lua_pushstring like UserId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeadFrame(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			string ret = obj.HeadFrame;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HeadFrame on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillPointCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.SkillPointCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillPointCount on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnendingWarCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// From here the coin and score getters read int properties and use lua_pushinteger;
			// any of them changed to long in C# would need the tolua_pushint64 call instead.
			int ret = obj.UnendingWarCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UnendingWarCoin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TowerCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.TowerCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TowerCoin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.GuildCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuildCoin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// GuildId and GuildName are both string properties, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			string ret = obj.GuildId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuildId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			string ret = obj.GuildName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuildName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildPoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// GuildPoint is an int and uses the plain integer push, unlike the string-typed
			// GuildId and GuildName above.
			int ret = obj.GuildPoint;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuildPoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExpCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.ExpCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ExpCoin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrenCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.StrenCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StrenCoin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PeakArenaCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.PeakArenaCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PeakArenaCoin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This is the last long-typed getter in the class; it uses tolua_pushint64 like the other
	/// Last...Time fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastRecoverSkillPointTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			// The property is read into a long, so this line and the push below must change
			// together if the C# type changes.
			long ret = obj.LastRecoverSkillPointTime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastRecoverSkillPointTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PeakArenaScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.PeakArenaScore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PeakArenaScore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HonourScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.HonourScore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HonourScore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HonourLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.HonourLevel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HonourLevel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HonourCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.HonourCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HonourCoin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The only boolean getter: it returns a real Lua boolean, so Lua's truth tests behave as
	/// expected here, unlike the int flag fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPeak(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			bool ret = obj.IsPeak;
			// lua_pushboolean maps C# true and false to Lua true and false.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsPeak on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The last getter, an int field following the same pattern; a new field added to Register
	/// needs a callback of this shape and a matching RegVar line.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeekHonourCoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UserGameData obj = (UserGameData)o;
			int ret = obj.WeekHonourCoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// As in every getter, the name inside the nil message must match the registered field
			// name so Lua errors point at the field that was indexed.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekHonourCoin on a nil value" : e.Message);
		}
	}
}
