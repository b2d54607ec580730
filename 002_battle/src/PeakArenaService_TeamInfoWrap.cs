/// <summary>
/// Exposes PeakArenaService.TeamInfo to Lua through tolua. Register binds each Lua-visible name to
/// one static callback here. Each callback gets only the raw Lua state pointer and reads its
/// receiver and arguments from stack slots: slot 1 holds the TeamInfo for instance members, and
/// slot 2 holds the argument or the new value. It forwards the call or field access to the C#
/// object, pushes any result, and returns how many values it pushed. The class keeps no state
/// between calls, and every callback turns a caught C# exception into a Lua error.
/// </summary>
public class PeakArenaService_TeamInfoWrap
{
	/// <summary>
	/// Builds the Lua class in one bracket. BeginClass opens it, every RegFunction and RegVar call
	/// adds a name to it, and EndClass closes it, so a registration moved outside that bracket
	/// would not land on TeamInfo. The second argument names typeof(object) as the base type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(PeakArenaService.TeamInfo), typeof(object), null);
		L.RegFunction("ShallowCopy", new LuaInterface.LuaCSFunction(ShallowCopy));
		L.RegFunction("Create", new LuaInterface.LuaCSFunction(Create));
		L.RegFunction("CheckPosition", new LuaInterface.LuaCSFunction(CheckPosition));
		L.RegFunction("AddHeroIdAndPosition", new LuaInterface.LuaCSFunction(AddHeroIdAndPosition));
		L.RegFunction("RemoveHeroById", new LuaInterface.LuaCSFunction(RemoveHeroById));
		L.RegFunction("Compare", new LuaInterface.LuaCSFunction(Compare));
		// Lua builds instances with TeamInfo.New(), which maps to the differently named C#
		// callback _CreatePeakArenaService_TeamInfo.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreatePeakArenaService_TeamInfo));
		// Lua's tostring() on a TeamInfo uses the shared ToLua.op_ToString helper rather than a
		// callback in this class.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar takes a getter and a setter, so teamId can be both read and assigned from Lua.
		L.RegVar("teamId", new LuaInterface.LuaCSFunction(get_teamId), new LuaInterface.LuaCSFunction(set_teamId));
		// A null setter makes the name read-only from Lua. heros, heroIds and heroPositions can be
		// read but never replaced by assignment.
		L.RegVar("heros", new LuaInterface.LuaCSFunction(get_heros), null);
		L.RegVar("heroIds", new LuaInterface.LuaCSFunction(get_heroIds), null);
		L.RegVar("magicId", new LuaInterface.LuaCSFunction(get_magicId), new LuaInterface.LuaCSFunction(set_magicId));
		// Each *Specified flag has its own getter and setter, apart from its value. set_magicId
		// writes only magicId and never touches magicIdSpecified, so any link between the two is
		// decided inside TeamInfo, not here.
		L.RegVar("magicIdSpecified", new LuaInterface.LuaCSFunction(get_magicIdSpecified), new LuaInterface.LuaCSFunction(set_magicIdSpecified));
		L.RegVar("magicLevel", new LuaInterface.LuaCSFunction(get_magicLevel), new LuaInterface.LuaCSFunction(set_magicLevel));
		L.RegVar("magicLevelSpecified", new LuaInterface.LuaCSFunction(get_magicLevelSpecified), new LuaInterface.LuaCSFunction(set_magicLevelSpecified));
		L.RegVar("player", new LuaInterface.LuaCSFunction(get_player), new LuaInterface.LuaCSFunction(set_player));
		L.RegVar("armyInfo", new LuaInterface.LuaCSFunction(get_armyInfo), new LuaInterface.LuaCSFunction(set_armyInfo));
		L.RegVar("armyInfoSpecified", new LuaInterface.LuaCSFunction(get_armyInfoSpecified), new LuaInterface.LuaCSFunction(set_armyInfoSpecified));
		L.RegVar("enemyMagicModelId", new LuaInterface.LuaCSFunction(get_enemyMagicModelId), new LuaInterface.LuaCSFunction(set_enemyMagicModelId));
		L.RegVar("enemyMagicModelIdSpecified", new LuaInterface.LuaCSFunction(get_enemyMagicModelIdSpecified), new LuaInterface.LuaCSFunction(set_enemyMagicModelIdSpecified));
		L.RegVar("heroPositions", new LuaInterface.LuaCSFunction(get_heroPositions), null);
		L.RegVar("HideByRule", new LuaInterface.LuaCSFunction(get_HideByRule), new LuaInterface.LuaCSFunction(set_HideByRule));
		// The capitalised names below are bound separately from the lower-case ones above. Of
		// them, only TeamID takes assignment. Heros, HeroIds and Player are pushed as the
		// interface types TeamInfo declares for them.
		L.RegVar("Heros", new LuaInterface.LuaCSFunction(get_Heros), null);
		L.RegVar("EnemyHeroCnt", new LuaInterface.LuaCSFunction(get_EnemyHeroCnt), null);
		L.RegVar("HeroCnt", new LuaInterface.LuaCSFunction(get_HeroCnt), null);
		// TeamID and teamId each have their own getter and setter callbacks. Whether writing one
		// changes the other is up to TeamInfo.
		L.RegVar("TeamID", new LuaInterface.LuaCSFunction(get_TeamID), new LuaInterface.LuaCSFunction(set_TeamID));
		L.RegVar("HeroIds", new LuaInterface.LuaCSFunction(get_HeroIds), null);
		L.RegVar("MagicId", new LuaInterface.LuaCSFunction(get_MagicId), null);
		L.RegVar("EnemyMagicModelId", new LuaInterface.LuaCSFunction(get_EnemyMagicModelId), null);
		L.RegVar("MagicLevel", new LuaInterface.LuaCSFunction(get_MagicLevel), null);
		L.RegVar("Player", new LuaInterface.LuaCSFunction(get_Player), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks this static method as callable from native Lua code. Ahead-of-time
	/// compiled Mono builds need this on each LuaCSFunction handed to native code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreatePeakArenaService_TeamInfo(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to New. TeamInfo.New() arrives with
			// count 0 and builds an object. TeamInfo:New() passes the class table as a hidden
			// first argument, so count is 1 and the call is refused.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				PeakArenaService.TeamInfo obj = new PeakArenaService.TeamInfo();
				// Returning 1 tells Lua that exactly one value, the new object, was pushed.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any nonzero argument count is a Lua error, because only the parameterless
				// constructor is reachable from Lua.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PeakArenaService.TeamInfo.New");
			}
		}
		catch (System.Exception e)
		{
			// toluaL_exception turns a C# failure into a Lua error, so the exception does not
			// escape into native Lua frames.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShallowCopy(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount rejects any call without exactly two arguments before either one is
			// read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject checks that the slot holds a TeamInfo before the cast, and raises a Lua
			// error otherwise. The property callbacks below use ToObject, which skips that check.
			PeakArenaService.TeamInfo arg0 = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 1, typeof(PeakArenaService.TeamInfo));
			PeakArenaService.TeamInfo arg1 = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 2, typeof(PeakArenaService.TeamInfo));
			PeakArenaService.TeamInfo.ShallowCopy(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Create(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PeakArenaService.TeamInfo arg0 = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 1, typeof(PeakArenaService.TeamInfo));
			PeakArenaService.TeamInfo o = PeakArenaService.TeamInfo.Create(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CheckPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 1, typeof(PeakArenaService.TeamInfo));
			obj.CheckPosition();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddHeroIdAndPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 1, typeof(PeakArenaService.TeamInfo));
			BattleCommon.HeroEmbattleInfo arg0 = (BattleCommon.HeroEmbattleInfo)LuaInterface.ToLua.CheckObject(L, 2, typeof(BattleCommon.HeroEmbattleInfo));
			obj.AddHeroIdAndPosition(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveHeroById(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 1, typeof(PeakArenaService.TeamInfo));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.RemoveHeroById(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Compare(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PeakArenaService.TeamInfo arg0 = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 1, typeof(PeakArenaService.TeamInfo));
			PeakArenaService.TeamInfo arg1 = (PeakArenaService.TeamInfo)LuaInterface.ToLua.CheckObject(L, 2, typeof(PeakArenaService.TeamInfo));
			bool o = PeakArenaService.TeamInfo.Compare(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_teamId(System.IntPtr L)
	{
		// o starts as null so the catch can tell a missing receiver from a failure that happened
		// after the receiver was found.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.teamId;
			// The int goes out through lua_pushinteger, so a teamId of 7 reaches Lua as the number
			// 7.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When o is non-null, the exception's own message is kept. For example, slot 1 holding
			// another type gives an invalid cast message instead of the nil text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index teamId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_heros(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			System.Collections.Generic.List<PeakArenaService.HeroData> ret = obj.heros;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index heros on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_heroIds(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			System.Collections.Generic.List<string> ret = obj.heroIds;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index heroIds on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_magicId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			string ret = obj.magicId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_magicIdSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool ret = obj.magicIdSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicIdSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_magicLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.magicLevel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicLevel on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_magicLevelSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool ret = obj.magicLevelSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicLevelSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_player(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			PeakArenaService.HeroData ret = obj.player;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index player on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_armyInfo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			string ret = obj.armyInfo;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index armyInfo on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_armyInfoSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool ret = obj.armyInfoSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index armyInfoSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_enemyMagicModelId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.enemyMagicModelId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index enemyMagicModelId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_enemyMagicModelIdSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool ret = obj.enemyMagicModelIdSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index enemyMagicModelIdSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_heroPositions(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			System.Collections.Generic.List<BattleCommon.BattleHeroPosition> ret = obj.heroPositions;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index heroPositions on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_HideByRule(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool ret = obj.HideByRule;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index HideByRule on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Heros(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			System.Collections.Generic.IEnumerable<IHeroData> ret = obj.Heros;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index Heros on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnemyHeroCnt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.EnemyHeroCnt;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index EnemyHeroCnt on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_HeroCnt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.HeroCnt;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index HeroCnt on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TeamID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.TeamID;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index TeamID on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_HeroIds(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			System.Collections.Generic.IEnumerable<string> ret = obj.HeroIds;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index HeroIds on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagicId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			string ret = obj.MagicId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index MagicId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnemyMagicModelId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.EnemyMagicModelId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index EnemyMagicModelId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagicLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int ret = obj.MagicLevel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index MagicLevel on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Player(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			IHeroData ret = obj.Player;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index Player on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_teamId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.teamId = arg0;
			// A setter pushes nothing, so it returns 0.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index teamId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_magicId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.magicId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_magicIdSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.magicIdSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicIdSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_magicLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.magicLevel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicLevel on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_magicLevelSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.magicLevelSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index magicLevelSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_player(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			PeakArenaService.HeroData arg0 = (PeakArenaService.HeroData)LuaInterface.ToLua.CheckObject(L, 2, typeof(PeakArenaService.HeroData));
			obj.player = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index player on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_armyInfo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.armyInfo = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index armyInfo on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_armyInfoSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.armyInfoSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index armyInfoSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_enemyMagicModelId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.enemyMagicModelId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index enemyMagicModelId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_enemyMagicModelIdSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.enemyMagicModelIdSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index enemyMagicModelIdSpecified on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_HideByRule(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.HideByRule = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index HideByRule on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_TeamID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PeakArenaService.TeamInfo obj = (PeakArenaService.TeamInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.TeamID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index TeamID on a nil value");
		}
	}
}
