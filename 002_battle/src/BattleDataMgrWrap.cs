/*
 * Exposes the game's BattleDataMgr to Lua scripts through ToLua, as a class table whose functions
 * forward to the matching C# methods. Register must run while the LuaState is being set up, and it
 * binds each Lua name to one static callback here. Each callback reads its arguments from the Lua
 * stack, with the target instance at index 1. It calls the C# method and returns how many values
 * it pushed back, 0 or 1. Methods with several C# overloads are resolved at run time by argument
 * count and by testing types in a fixed order, and any .NET exception is turned into a Lua error.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using LuaInterface;

public class BattleDataMgrWrap
{
	/// <summary>
	/// The BeginClass/EndClass pair brackets the registrations, so every RegFunction and RegVar
	/// between them lands on the BattleDataMgr table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing typeof(object) as the base gives the Lua class no parent class other than
		// object.
		L.BeginClass(typeof(BattleDataMgr), typeof(object), null);
		L.RegFunction("RequestEnterBattle", new LuaCSFunction(BattleDataMgrWrap.RequestEnterBattle));
		L.RegFunction("GetBattleItem", new LuaCSFunction(BattleDataMgrWrap.GetBattleItem));
		L.RegFunction("SetBattleItem", new LuaCSFunction(BattleDataMgrWrap.SetBattleItem));
		L.RegFunction("EnterBattle", new LuaCSFunction(BattleDataMgrWrap.EnterBattle));
		L.RegFunction("SetBattleData", new LuaCSFunction(BattleDataMgrWrap.SetBattleData));
		L.RegFunction("SetBattleRoleData", new LuaCSFunction(BattleDataMgrWrap.SetBattleRoleData));
		L.RegFunction("SetBattleEnemyData", new LuaCSFunction(BattleDataMgrWrap.SetBattleEnemyData));
		L.RegFunction("SetBattleMonsterData", new LuaCSFunction(BattleDataMgrWrap.SetBattleMonsterData));
		L.RegFunction("SetPeakArenaBattleViewData", new LuaCSFunction(BattleDataMgrWrap.SetPeakArenaBattleViewData));
		L.RegFunction("SetTeamBattleBattleViewData", new LuaCSFunction(BattleDataMgrWrap.SetTeamBattleBattleViewData));
		L.RegFunction("ClearBattleData", new LuaCSFunction(BattleDataMgrWrap.ClearBattleData));
		L.RegFunction("SetESpecialItemInfo", new LuaCSFunction(BattleDataMgrWrap.SetESpecialItemInfo));
		L.RegFunction("GetESpecialItemInfo", new LuaCSFunction(BattleDataMgrWrap.GetESpecialItemInfo));
		L.RegFunction("ClearESpecialItemInfo", new LuaCSFunction(BattleDataMgrWrap.ClearESpecialItemInfo));
		// Lua code constructs an instance with BattleDataMgr.New(), which runs
		// _CreateBattleDataMgr.
		L.RegFunction("New", new LuaCSFunction(BattleDataMgrWrap._CreateBattleDataMgr));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Both properties get a getter and a null setter, so Lua can read GameFxstring and
		// Instance but has no setter to assign them through.
		L.RegVar("GameFxstring", new LuaCSFunction(BattleDataMgrWrap.get_GameFxstring), null);
		L.RegVar("Instance", new LuaCSFunction(BattleDataMgrWrap.get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Constructor callback. It accepts exactly zero arguments, pushes the new object and returns 1
	/// for that single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBattleDataMgr(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				BattleDataMgr obj = new BattleDataMgr();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// Any argument at all is rejected, because BattleDataMgr has only the
				// parameterless constructor bound here.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BattleDataMgr.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Chooses between two C# overloads by argument count: 4 arguments with a loaded callback
	/// taking an int and two string lists, or 5 arguments with a return scene type and a plain
	/// Action.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestEnterBattle(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// CheckTypes starts at index 1, so the BattleDataMgr instance is validated along with
			// the other arguments, in stack order.
			if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(CopyCfg),
				typeof(BattleServer.BattleServerPara),
				typeof(Action<int, List<string>, List<string>>)
			}))
			{
				BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.ToObject(L, 1);
				CopyCfg cfg = (CopyCfg)ToLua.ToObject(L, 2);
				BattleServer.BattleServerPara para = (BattleServer.BattleServerPara)ToLua.ToObject(L, 3);
				Action<int, List<string>, List<string>> onLoadedCallBackAction = null;
				// A Lua function can't be cast straight to a delegate. Only a LUA_TFUNCTION goes
				// through DelegateFactory, and any other value goes through ToObject as it stands.
				LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					onLoadedCallBackAction = (Action<int, List<string>, List<string>>)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					// The delegate built here wraps the LuaFunction, so calling it from C# later
					// calls back into the Lua function.
					onLoadedCallBackAction = (DelegateFactory.CreateDelegate(typeof(Action<int, List<string>, List<string>>), func) as Action<int, List<string>, List<string>>);
				}
				battleDataMgr.RequestEnterBattle(cfg, para, onLoadedCallBackAction);
				result = 0;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(CopyCfg),
				typeof(GameSceneType),
				typeof(BattleServer.BattleServerPara),
				typeof(Action)
			}))
			{
				BattleDataMgr battleDataMgr2 = (BattleDataMgr)ToLua.ToObject(L, 1);
				CopyCfg cfg2 = (CopyCfg)ToLua.ToObject(L, 2);
				// The enum comes off the stack boxed and is unboxed through int before it is cast
				// to GameSceneType.
				GameSceneType backSceneType = (GameSceneType)((int)ToLua.ToObject(L, 3));
				BattleServer.BattleServerPara para2 = (BattleServer.BattleServerPara)ToLua.ToObject(L, 4);
				Action cb = null;
				LuaTypes luaTypes2 = LuaDLL.lua_type(L, 5);
				if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
				{
					cb = (Action)ToLua.ToObject(L, 5);
				}
				else
				{
					LuaFunction func2 = ToLua.ToLuaFunction(L, 5);
					cb = (DelegateFactory.CreateDelegate(typeof(Action), func2) as Action);
				}
				battleDataMgr2.RequestEnterBattle(cfg2, backSceneType, para2, cb);
				result = 0;
			}
			else
			{
				// This is reached when the count is neither 4 nor 5, or when the types don't match
				// the overload for that count.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: BattleDataMgr.RequestEnterBattle");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the instance's battle item list to Lua as one pushed object, so the script receives
	/// the C# List itself and not a Lua table copy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBattleItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			List<TagItemInfo> battleItem = battleDataMgr.GetBattleItem();
			ToLua.PushObject(L, battleItem);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBattleItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			// CheckObject raises a Lua error unless argument 2 is a List<string>, so a plain Lua
			// table is not accepted here.
			List<string> itemStr = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
			battleDataMgr.SetBattleItem(itemStr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// CheckArgsCount requires exactly three arguments: the instance, a copy id and a
	/// GameSceneType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnterBattle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			// luaL_checknumber yields a double, and the cast to int truncates toward zero: 3.7
			// becomes copy id 3.
			int copyId = (int)LuaDLL.luaL_checknumber(L, 2);
			// Unlike the scene argument of RequestEnterBattle, this one is type-checked before it
			// is unboxed to int and cast to the enum.
			GameSceneType backSceneType = (GameSceneType)((int)ToLua.CheckObject(L, 3, typeof(GameSceneType)));
			battleDataMgr.EnterBattle(copyId, backSceneType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Stores a CopyCfg and a back scene on the instance, with the scene passed as a plain number
	/// here and not as an enum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBattleData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			CopyCfg cfg = (CopyCfg)ToLua.CheckObject(L, 2, typeof(CopyCfg));
			// The back scene stays an int and is never converted to GameSceneType, so any number,
			// including one outside the enum's range, reaches SetBattleData.
			int backScene = (int)LuaDLL.luaL_checknumber(L, 3);
			battleDataMgr.SetBattleData(cfg, backScene);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Three of the four overloads take two arguments, so they are told apart only by the type of
	/// argument 2. The branches are tried in order and the first match wins.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBattleRoleData(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// List<ArmyInfo> is tested before List<string> and before a single ArmyInfo.
			// Reordering these branches changes which overload gets an argument that passes more
			// than one check.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(List<ArmyInfo>)
			}))
			{
				BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.ToObject(L, 1);
				List<ArmyInfo> roleInfo = (List<ArmyInfo>)ToLua.ToObject(L, 2);
				battleDataMgr.SetBattleRoleData(roleInfo);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(List<string>)
			}))
			{
				BattleDataMgr battleDataMgr2 = (BattleDataMgr)ToLua.ToObject(L, 1);
				List<string> roleInfoStr = (List<string>)ToLua.ToObject(L, 2);
				battleDataMgr2.SetBattleRoleData(roleInfoStr);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(ArmyInfo)
			}))
			{
				BattleDataMgr battleDataMgr3 = (BattleDataMgr)ToLua.ToObject(L, 1);
				ArmyInfo roleInfo2 = (ArmyInfo)ToLua.ToObject(L, 2);
				battleDataMgr3.SetBattleRoleData(roleInfo2);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(List<tagRoleData>),
				typeof(ArmyMagic)
			}))
			{
				// The only three-argument overload pairs a List<tagRoleData> with an ArmyMagic,
				// and both go to the two-parameter SetBattleRoleData.
				BattleDataMgr battleDataMgr4 = (BattleDataMgr)ToLua.ToObject(L, 1);
				List<tagRoleData> roleInfo3 = (List<tagRoleData>)ToLua.ToObject(L, 2);
				ArmyMagic armyMagic = (ArmyMagic)ToLua.ToObject(L, 3);
				battleDataMgr4.SetBattleRoleData(roleInfo3, armyMagic);
				result = 0;
			}
			else
			{
				// Raised for any other count or type combination, so a call with the wrong
				// arguments fails loudly instead of running the wrong overload.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: BattleDataMgr.SetBattleRoleData");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Uses the same dispatch as SetBattleRoleData, but List&lt;string&gt; is tested first here,
	/// then List&lt;ArmyInfo&gt;, then a single ArmyInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBattleEnemyData(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(List<string>)
			}))
			{
				BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.ToObject(L, 1);
				List<string> enemyInfo = (List<string>)ToLua.ToObject(L, 2);
				battleDataMgr.SetBattleEnemyData(enemyInfo);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(List<ArmyInfo>)
			}))
			{
				BattleDataMgr battleDataMgr2 = (BattleDataMgr)ToLua.ToObject(L, 1);
				List<ArmyInfo> enemyInfo2 = (List<ArmyInfo>)ToLua.ToObject(L, 2);
				battleDataMgr2.SetBattleEnemyData(enemyInfo2);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(ArmyInfo)
			}))
			{
				BattleDataMgr battleDataMgr3 = (BattleDataMgr)ToLua.ToObject(L, 1);
				ArmyInfo enemyInfo2 = (ArmyInfo)ToLua.ToObject(L, 2);
				battleDataMgr3.SetBattleEnemyData(enemyInfo2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: BattleDataMgr.SetBattleEnemyData");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Mirrors SetBattleEnemyData: same three argument shapes, tried in the same order, forwarding
	/// to SetBattleMonsterData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBattleMonsterData(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(List<string>)
			}))
			{
				BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.ToObject(L, 1);
				List<string> enemyInfo = (List<string>)ToLua.ToObject(L, 2);
				battleDataMgr.SetBattleMonsterData(enemyInfo);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(List<ArmyInfo>)
			}))
			{
				BattleDataMgr battleDataMgr2 = (BattleDataMgr)ToLua.ToObject(L, 1);
				List<ArmyInfo> enemyInfo2 = (List<ArmyInfo>)ToLua.ToObject(L, 2);
				battleDataMgr2.SetBattleMonsterData(enemyInfo2);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(BattleDataMgr),
				typeof(ArmyInfo)
			}))
			{
				BattleDataMgr battleDataMgr3 = (BattleDataMgr)ToLua.ToObject(L, 1);
				ArmyInfo enemyInfo2 = (ArmyInfo)ToLua.ToObject(L, 2);
				battleDataMgr3.SetBattleMonsterData(enemyInfo2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: BattleDataMgr.SetBattleMonsterData");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The top bar argument is checked against the IPeakBattleTopBarInfo interface, so any object
	/// implementing it is accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPeakArenaBattleViewData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			IPeakBattleTopBarInfo topBarInfo = (IPeakBattleTopBarInfo)ToLua.CheckObject(L, 2, typeof(IPeakBattleTopBarInfo));
			battleDataMgr.SetPeakArenaBattleViewData(topBarInfo);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a TeamBattleBattleViewData to the instance and pushes nothing back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTeamBattleBattleViewData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			TeamBattleBattleViewData teamBattleBattleViewData = (TeamBattleBattleViewData)ToLua.CheckObject(L, 2, typeof(TeamBattleBattleViewData));
			battleDataMgr.SetTeamBattleBattleViewData(teamBattleBattleViewData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only the instance and calls ClearBattleData on it, returning no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearBattleData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			battleDataMgr.ClearBattleData();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetESpecialItemInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			// CheckString raises a Lua error unless argument 2 can be read as a string. The raw
			// string is handed to SetESpecialItemInfo to be parsed there.
			string esInfoStr = ToLua.CheckString(L, 2);
			battleDataMgr.SetESpecialItemInfo(esInfoStr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the ESpecialItemInfo that the instance holds, pushed as one object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetESpecialItemInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			ESpecialItemInfo eSpecialItemInfo = battleDataMgr.GetESpecialItemInfo();
			ToLua.PushObject(L, eSpecialItemInfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Counterpart to SetESpecialItemInfo. It takes only the instance and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearESpecialItemInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BattleDataMgr battleDataMgr = (BattleDataMgr)ToLua.CheckObject(L, 1, typeof(BattleDataMgr));
			battleDataMgr.ClearESpecialItemInfo();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Getter for the GameFxstring variable. It never reads an instance or the stack and only
	/// pushes a fixed string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GameFxstring(IntPtr L)
	{
		int result;
		try
		{
			// The string is a literal in this getter, so every read from Lua returns the same
			// value.
			LuaDLL.lua_pushstring(L, "GameFx");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Getter for the static Instance. Lua reaches the shared object as BattleDataMgr.Instance
	/// instead of constructing one with New.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Pushes whatever BattleDataMgr.Instance holds at the time of the read, so repeated
			// reads follow any change to that static.
			ToLua.PushObject(L, BattleDataMgr.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
