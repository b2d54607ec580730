/*
 * Makes HonourMsg.HonourRewardInfo usable from Lua via ToLua. Register must run on a LuaState
 * before scripts touch the type, and it binds a zero-argument New, a tostring handler and one
 * read-only property. Each callback reads its operands from the Lua stack and returns how many
 * values it pushed.
 */
using System;
using LuaInterface;

public class HonourMsg_HonourRewardInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HonourMsg.HonourRewardInfo), typeof(System.Object));
		L.RegFunction("New", _CreateHonourMsg_HonourRewardInfo);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// A null setter makes levelRewardInfo read-only from Lua, so scripts get the list of
		// LevelRewardInfo entries but cannot assign another one.
		L.RegVar("levelRewardInfo", get_levelRewardInfo, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateHonourMsg_HonourRewardInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				HonourMsg.HonourRewardInfo obj = new HonourMsg.HonourRewardInfo();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HonourMsg.HonourRewardInfo.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_levelRewardInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HonourMsg.HonourRewardInfo obj = (HonourMsg.HonourRewardInfo)o;
			System.Collections.Generic.List<HonourMsg.LevelRewardInfo> ret = obj.levelRewardInfo;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index levelRewardInfo on a nil value");
		}
	}
}
