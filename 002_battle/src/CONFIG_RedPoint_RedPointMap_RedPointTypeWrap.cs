/*
 * Exposes the nested enum CONFIG_RedPoint.RedPointMap.RedPointType to Lua scripts through the
 * tolua LuaInterface binding. Register runs against a LuaState and opens an enum table. It binds
 * each member name to a small static getter, adds an IntToEnum conversion function and closes the
 * table. When Lua reads one of those names, the native side calls the matching getter, which
 * pushes that enum value onto the Lua stack and reports one result. IntToEnum converts the other
 * way, from a Lua number to the enum type, and no method keeps state beyond the Lua stack it is
 * handed.
 */
using System;
using LuaInterface;

/// <summary>
/// The class has only static members, so it is never instantiated, and Register is its only entry
/// point from C#.
/// </summary>
public class CONFIG_RedPoint_RedPointMap_RedPointTypeWrap
{
	/// <summary>
	/// Call this on the LuaState where Lua code will look the enum up, before that code runs. The
	/// getters below can only be reached from Lua through the entries made here.
	/// </summary>
	public static void Register(LuaState L)
	{
		// BeginEnum opens the registration scope for this enum type, so every RegVar and
		// RegFunction call up to EndEnum goes into the enum's table. A call moved outside that
		// bracket would no longer be attached to the enum.
		L.BeginEnum(typeof(CONFIG_RedPoint.RedPointMap.RedPointType));
		// Each entry binds a Lua-visible name to its getter and passes null as the setter, so this
		// code gives Lua no write path for the member. The string and the getter must refer to the
		// same member, or Lua would read the wrong enum value under that name.
		L.RegVar("HOME_TOP_WINDOW_MAINCITY", new LuaCSFunction(get_HOME_TOP_WINDOW_MAINCITY), null);
		L.RegVar("HOME_TOP_WINDOW_GROUP", new LuaCSFunction(get_HOME_TOP_WINDOW_GROUP), null);
		L.RegVar("HOME_TOP_WINDOW_AREA", new LuaCSFunction(get_HOME_TOP_WINDOW_AREA), null);
		L.RegVar("HOME_WINDOW_HERO", new LuaCSFunction(get_HOME_WINDOW_HERO), null);
		L.RegVar("HERO_LIST_WINDOW_ROLE", new LuaCSFunction(get_HERO_LIST_WINDOW_ROLE), null);
		L.RegVar("HERO_LIST_WINDOW_ROLE_SUMMON", new LuaCSFunction(get_HERO_LIST_WINDOW_ROLE_SUMMON), null);
		L.RegVar("ROLE_WINDOW_UPGRADE_STAR", new LuaCSFunction(get_ROLE_WINDOW_UPGRADE_STAR), null);
		L.RegVar("ROLE_WINDOW_DRESS_EQUIP", new LuaCSFunction(get_ROLE_WINDOW_DRESS_EQUIP), null);
		L.RegVar("ROLE_WINDOW_ADVANCED", new LuaCSFunction(get_ROLE_WINDOW_ADVANCED), null);
		L.RegVar("HOME_WINDOW_FISHING_STAGE", new LuaCSFunction(get_HOME_WINDOW_FISHING_STAGE), null);
		L.RegVar("FISHING_WINDOW_LOW_LEVEL", new LuaCSFunction(get_FISHING_WINDOW_LOW_LEVEL), null);
		L.RegVar("FISHING_WINDOW_MIDDLE_LEVEL", new LuaCSFunction(get_FISHING_WINDOW_MIDDLE_LEVEL), null);
		L.RegVar("HOME_WINDOW_TASK", new LuaCSFunction(get_HOME_WINDOW_TASK), null);
		L.RegVar("HOME_WINDOW_DAILY", new LuaCSFunction(get_HOME_WINDOW_DAILY), null);
		L.RegVar("HOME_WINDOW_SIGN_IN", new LuaCSFunction(get_HOME_WINDOW_SIGN_IN), null);
		L.RegVar("HOME_WINWOW_MAIL", new LuaCSFunction(get_HOME_WINWOW_MAIL), null);
		L.RegVar("HOME_WINDOW_SEVER_GIFT", new LuaCSFunction(get_HOME_WINDOW_SEVER_GIFT), null);
		L.RegVar("HOME_WINDOW_OPEN_GIGT", new LuaCSFunction(get_HOME_WINDOW_OPEN_GIGT), null);
		L.RegVar("HOME_WINDOW_FRIEND", new LuaCSFunction(get_HOME_WINDOW_FRIEND), null);
		L.RegVar("FRIEND_WINDOW_RECEIVE_POWER", new LuaCSFunction(get_FRIEND_WINDOW_RECEIVE_POWER), null);
		L.RegVar("FRIEND_WINDOW_ADD_FRIEND", new LuaCSFunction(get_FRIEND_WINDOW_ADD_FRIEND), null);
		L.RegVar("HOME_WINDOW_STORE", new LuaCSFunction(get_HOME_WINDOW_STORE), null);
		L.RegVar("HOME_WINDOW_CHAT", new LuaCSFunction(get_HOME_WINDOW_CHAT), null);
		L.RegVar("CHAT_WINDOW_PRIVATE_CHAT", new LuaCSFunction(get_CHAT_WINDOW_PRIVATE_CHAT), null);
		L.RegVar("HOME_WINDOW_ARENA", new LuaCSFunction(get_HOME_WINDOW_ARENA), null);
		L.RegVar("PVP_ENTRY_WINDOW_ARENA", new LuaCSFunction(get_PVP_ENTRY_WINDOW_ARENA), null);
		L.RegVar("ARENA_WINDOW_BATTLE_LOG", new LuaCSFunction(get_ARENA_WINDOW_BATTLE_LOG), null);
		L.RegVar("ARENA_WINDOW_SUM_POINT", new LuaCSFunction(get_ARENA_WINDOW_SUM_POINT), null);
		L.RegVar("ARENA_WINDOW_RANK_REWARD_POINT", new LuaCSFunction(get_ARENA_WINDOW_RANK_REWARD_POINT), null);
		// HOME_WINDOW_GROUP is a separate member from HOME_TOP_WINDOW_GROUP, registered earlier.
		// Each name has its own getter, so both are exposed side by side.
		L.RegVar("HOME_WINDOW_GROUP", new LuaCSFunction(get_HOME_WINDOW_GROUP), null);
		L.RegVar("GROUP_WINDOW_SKILL_LEARN", new LuaCSFunction(get_GROUP_WINDOW_SKILL_LEARN), null);
		L.RegVar("GROUP_WINDOW_MANAGER", new LuaCSFunction(get_GROUP_WINDOW_MANAGER), null);
		L.RegVar("GROUP_WINDOW_MANAGER_ENTER_GROUP", new LuaCSFunction(get_GROUP_WINDOW_MANAGER_ENTER_GROUP), null);
		L.RegVar("HOME_WINDOW_PVE", new LuaCSFunction(get_HOME_WINDOW_PVE), null);
		L.RegVar("PVE_WINDOW_BATTLE_TOWER", new LuaCSFunction(get_PVE_WINDOW_BATTLE_TOWER), null);
		L.RegVar("BATTLE_TOWER_WINDOW_OPEN_CHEST", new LuaCSFunction(get_BATTLE_TOWER_WINDOW_OPEN_CHEST), null);
		L.RegVar("HOME_WINDOW_ACTIVITY", new LuaCSFunction(get_HOME_WINDOW_ACTIVITY), null);
		L.RegVar("GM_FEEDBACK", new LuaCSFunction(get_GM_FEEDBACK), null);
		L.RegVar("HOME_WINDOW_FIX_EQUIP", new LuaCSFunction(get_HOME_WINDOW_FIX_EQUIP), null);
		L.RegVar("FIX_EQUIP_HERO_LIST", new LuaCSFunction(get_FIX_EQUIP_HERO_LIST), null);
		L.RegVar("FIX_EQUIP_LIST", new LuaCSFunction(get_FIX_EQUIP_LIST), null);
		L.RegVar("HERO_FIX_EQUIP_QUALITY_UP", new LuaCSFunction(get_HERO_FIX_EQUIP_QUALITY_UP), null);
		L.RegVar("HERO_FIX_EQUIP_START_UP", new LuaCSFunction(get_HERO_FIX_EQUIP_START_UP), null);
		L.RegVar("GROUP_SECRET_ENTRY", new LuaCSFunction(get_GROUP_SECRET_ENTRY), null);
		L.RegVar("GROUP_SECRET_RES_REWARD", new LuaCSFunction(get_GROUP_SECRET_RES_REWARD), null);
		L.RegVar("GROUP_SECRET_RECORD_KEY", new LuaCSFunction(get_GROUP_SECRET_RECORD_KEY), null);
		L.RegVar("MAGIC_SECRET_SCORE_REWARD", new LuaCSFunction(get_MAGIC_SECRET_SCORE_REWARD), null);
		L.RegVar("BATTLE_TOWER_SWEEP_END", new LuaCSFunction(get_BATTLE_TOWER_SWEEP_END), null);
		L.RegVar("PVE_MAGIC_SECRET_SCORE_REWARD", new LuaCSFunction(get_PVE_MAGIC_SECRET_SCORE_REWARD), null);
		L.RegVar("TEAMBATTLE_FULL_MEMBER", new LuaCSFunction(get_TEAMBATTLE_FULL_MEMBER), null);
		L.RegVar("PVE_TEAMBATTLE", new LuaCSFunction(get_PVE_TEAMBATTLE), null);
		L.RegVar("FORTUNE_CAT", new LuaCSFunction(get_FORTUNE_CAT), null);
		L.RegVar("LIMIT_HERO", new LuaCSFunction(get_LIMIT_HERO), null);
		L.RegVar("LIMIT_HERO_Buy_One", new LuaCSFunction(get_LIMIT_HERO_Buy_One), null);
		L.RegVar("HOME_WINDOW_PEAK_ARENA", new LuaCSFunction(get_HOME_WINDOW_PEAK_ARENA), null);
		L.RegVar("PEAK_ARENA_SCORE_REWARD", new LuaCSFunction(get_PEAK_ARENA_SCORE_REWARD), null);
		L.RegVar("HOME_TOP_FIGHTING_GROWTH", new LuaCSFunction(get_HOME_TOP_FIGHTING_GROWTH), null);
		L.RegVar("HOME_WINDOW_ITEM_BAG", new LuaCSFunction(get_HOME_WINDOW_ITEM_BAG), null);
		L.RegVar("ITEM_BAG_ALL_BTN", new LuaCSFunction(get_ITEM_BAG_ALL_BTN), null);
		L.RegVar("ITEM_BAG_CONSUME_BTN", new LuaCSFunction(get_ITEM_BAG_CONSUME_BTN), null);
		L.RegVar("HOME_WINDOW_RANKING", new LuaCSFunction(get_HOME_WINDOW_RANKING), null);
		L.RegVar("RANKING_ARENA_LIST", new LuaCSFunction(get_RANKING_ARENA_LIST), null);
		L.RegVar("RANKING_ARENA_CHAMPION", new LuaCSFunction(get_RANKING_ARENA_CHAMPION), null);
		L.RegVar("GROUP_SECRET_ADVENTURE", new LuaCSFunction(get_GROUP_SECRET_ADVENTURE), null);
		L.RegVar("EVIL_BAO_ARRIVE", new LuaCSFunction(get_EVIL_BAO_ARRIVE), null);
		L.RegVar("GROUP_SECRET_ROB", new LuaCSFunction(get_GROUP_SECRET_ROB), null);
		// IntToEnum is registered as a function rather than a variable, so Lua calls it with an
		// argument instead of reading it like a member name.
		L.RegFunction("IntToEnum", new LuaCSFunction(IntToEnum));
		// EndEnum closes the scope opened by BeginEnum. Any new member has to be registered before
		// this call, inside that bracket.
		L.EndEnum();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native code. Ahead-of-time
	/// compiled builds need this so the Lua runtime can call back into managed code through the
	/// LuaCSFunction delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_TOP_WINDOW_MAINCITY(IntPtr L)
	{
		// The value comes straight from the enum, so the number Lua receives always matches
		// whatever the enum declaration assigns to the member.
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_TOP_WINDOW_MAINCITY);
		// The return value is the number of results pushed onto the Lua stack. One value was
		// pushed, so returning 1 tells Lua to take exactly that value.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_TOP_WINDOW_GROUP(IntPtr L)
	{
		// The getter reads no arguments from the stack and only adds one value on top of whatever
		// is already there.
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_TOP_WINDOW_GROUP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_TOP_WINDOW_AREA(IntPtr L)
	{
		// Each getter takes the raw IntPtr state rather than the LuaState wrapper used by
		// Register, because LuaCSFunction requires that signature.
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_TOP_WINDOW_AREA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_HERO(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_HERO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HERO_LIST_WINDOW_ROLE(IntPtr L)
	{
		// No getter touches shared state, so calls in any order and any number of times give the
		// same value.
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HERO_LIST_WINDOW_ROLE_SUMMON(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ROLE_WINDOW_UPGRADE_STAR(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ROLE_WINDOW_DRESS_EQUIP(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_DRESS_EQUIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ROLE_WINDOW_ADVANCED(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_FISHING_STAGE(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FISHING_STAGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FISHING_WINDOW_LOW_LEVEL(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.FISHING_WINDOW_LOW_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FISHING_WINDOW_MIDDLE_LEVEL(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.FISHING_WINDOW_MIDDLE_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_TASK(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_TASK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_DAILY(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_DAILY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_SIGN_IN(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_SIGN_IN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINWOW_MAIL(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINWOW_MAIL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_SEVER_GIFT(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_SEVER_GIFT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_OPEN_GIGT(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_OPEN_GIGT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_FRIEND(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FRIEND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FRIEND_WINDOW_RECEIVE_POWER(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.FRIEND_WINDOW_RECEIVE_POWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FRIEND_WINDOW_ADD_FRIEND(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.FRIEND_WINDOW_ADD_FRIEND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_STORE(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_STORE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_CHAT(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_CHAT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHAT_WINDOW_PRIVATE_CHAT(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.CHAT_WINDOW_PRIVATE_CHAT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_ARENA(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ARENA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVP_ENTRY_WINDOW_ARENA(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.PVP_ENTRY_WINDOW_ARENA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ARENA_WINDOW_BATTLE_LOG(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_BATTLE_LOG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ARENA_WINDOW_SUM_POINT(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_SUM_POINT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ARENA_WINDOW_RANK_REWARD_POINT(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_RANK_REWARD_POINT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_GROUP(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_GROUP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_WINDOW_SKILL_LEARN(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_WINDOW_SKILL_LEARN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_WINDOW_MANAGER(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_WINDOW_MANAGER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_WINDOW_MANAGER_ENTER_GROUP(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_WINDOW_MANAGER_ENTER_GROUP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_PVE(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_PVE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_WINDOW_BATTLE_TOWER(IntPtr L)
	{
		// This code runs the getter again on every Lua read of the name and caches nothing between
		// reads.
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.PVE_WINDOW_BATTLE_TOWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BATTLE_TOWER_WINDOW_OPEN_CHEST(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.BATTLE_TOWER_WINDOW_OPEN_CHEST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_ACTIVITY(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GM_FEEDBACK(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GM_FEEDBACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_FIX_EQUIP(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIX_EQUIP_HERO_LIST(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.FIX_EQUIP_HERO_LIST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIX_EQUIP_LIST(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.FIX_EQUIP_LIST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HERO_FIX_EQUIP_QUALITY_UP(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HERO_FIX_EQUIP_QUALITY_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HERO_FIX_EQUIP_START_UP(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HERO_FIX_EQUIP_START_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_SECRET_ENTRY(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_ENTRY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_SECRET_RES_REWARD(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_RES_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_SECRET_RECORD_KEY(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_RECORD_KEY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAGIC_SECRET_SCORE_REWARD(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.MAGIC_SECRET_SCORE_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BATTLE_TOWER_SWEEP_END(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.BATTLE_TOWER_SWEEP_END);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_MAGIC_SECRET_SCORE_REWARD(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.PVE_MAGIC_SECRET_SCORE_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TEAMBATTLE_FULL_MEMBER(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.TEAMBATTLE_FULL_MEMBER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_TEAMBATTLE(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.PVE_TEAMBATTLE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FORTUNE_CAT(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.FORTUNE_CAT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LIMIT_HERO(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.LIMIT_HERO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LIMIT_HERO_Buy_One(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.LIMIT_HERO_Buy_One);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_PEAK_ARENA(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_PEAK_ARENA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PEAK_ARENA_SCORE_REWARD(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.PEAK_ARENA_SCORE_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_TOP_FIGHTING_GROWTH(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_TOP_FIGHTING_GROWTH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_ITEM_BAG(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ITEM_BAG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ITEM_BAG_ALL_BTN(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ITEM_BAG_ALL_BTN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ITEM_BAG_CONSUME_BTN(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.ITEM_BAG_CONSUME_BTN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HOME_WINDOW_RANKING(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_RANKING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RANKING_ARENA_LIST(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.RANKING_ARENA_LIST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RANKING_ARENA_CHAMPION(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.RANKING_ARENA_CHAMPION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_SECRET_ADVENTURE(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_ADVENTURE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EVIL_BAO_ARRIVE(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.EVIL_BAO_ARRIVE);
		return 1;
	}

	/// <summary>
	/// This is the last member in Register's list. Adding a member takes a RegVar entry inside the
	/// BeginEnum/EndEnum bracket plus a getter of this same shape, each naming the same member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GROUP_SECRET_ROB(IntPtr L)
	{
		ToLua.Push(L, CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_ROB);
		return 1;
	}

	/// <summary>
	/// Takes the first Lua argument, converts it to RedPointType and pushes the result back. Lua
	/// can use this to turn a stored or received number into the enum type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber reads argument 1 as a double, and the (int) cast drops any fraction toward
		// zero. For example, 2.9 becomes 2 and -2.9 becomes -2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast does no range check. An integer that matches no declared member still
		// produces a RedPointType holding that number.
		CONFIG_RedPoint.RedPointMap.RedPointType o = (CONFIG_RedPoint.RedPointMap.RedPointType)arg0;
		// This uses the same ToLua.Push overload as the getters, since the static type is
		// RedPointType in both places. IntToEnum(n) therefore pushes the same kind of value as
		// reading a member whose number is n.
		ToLua.Push(L, o);
		// One value was pushed, so the Lua caller receives a single result.
		return 1;
	}
}
