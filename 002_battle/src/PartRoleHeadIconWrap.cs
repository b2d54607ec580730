/*
 * Exposes the PartRoleHeadIcon component to Lua scripts through ToLua. Register builds one Lua
 * class table that maps method names to the static callbacks below, and maps property names to
 * get_/set_ callbacks. Each callback follows the same path: read and type-check arguments from the
 * Lua stack, call the matching PartRoleHeadIcon member, push any result, and return how many
 * values it pushed. Any C# exception is caught and handed to toluaL_exception, so it surfaces as a
 * Lua error instead of escaping into native code. Register has to run on the LuaState before any
 * script touches PartRoleHeadIcon.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds no state of its own: every callback works on the Lua stack it is given, and all icon state
/// lives in the PartRoleHeadIcon instances passed in from Lua.
/// </summary>
public class PartRoleHeadIconWrap
{
	/// <summary>
	/// BeginClass names RecycleComponent as the base type, so the Lua class is chained to
	/// RecycleComponent's binding for members not registered here. EndClass closes the table, so
	/// every RegFunction and RegVar call must stay between the two.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PartRoleHeadIcon), typeof(RecycleComponent));
		// GetIconPrefab, CreateHeadIcon and Destory are static and take no instance, so Lua calls
		// them with a dot; every other method expects the icon as argument 1 and is called with a
		// colon.
		L.RegFunction("GetIconPrefab", new LuaCSFunction(PartRoleHeadIconWrap.GetIconPrefab));
		L.RegFunction("CreateHeadIcon", new LuaCSFunction(PartRoleHeadIconWrap.CreateHeadIcon));
		L.RegFunction("Destory", new LuaCSFunction(PartRoleHeadIconWrap.Destory));
		L.RegFunction("Init", new LuaCSFunction(PartRoleHeadIconWrap.Init));
		L.RegFunction("SetRedPointState", new LuaCSFunction(PartRoleHeadIconWrap.SetRedPointState));
		L.RegFunction("SetItemOrHeroId", new LuaCSFunction(PartRoleHeadIconWrap.SetItemOrHeroId));
		L.RegFunction("SetData", new LuaCSFunction(PartRoleHeadIconWrap.SetData));
		L.RegFunction("SetLevelText", new LuaCSFunction(PartRoleHeadIconWrap.SetLevelText));
		L.RegFunction("HideStars", new LuaCSFunction(PartRoleHeadIconWrap.HideStars));
		L.RegFunction("SetDataByModerId", new LuaCSFunction(PartRoleHeadIconWrap.SetDataByModerId));
		L.RegFunction("ShowUnKnowSprite", new LuaCSFunction(PartRoleHeadIconWrap.ShowUnKnowSprite));
		L.RegFunction("ShowHeroName", new LuaCSFunction(PartRoleHeadIconWrap.ShowHeroName));
		L.RegFunction("ShowHeadImage", new LuaCSFunction(PartRoleHeadIconWrap.ShowHeadImage));
		L.RegFunction("ShowEffcet", new LuaCSFunction(PartRoleHeadIconWrap.ShowEffcet));
		L.RegFunction("SetDataForGroupSecret", new LuaCSFunction(PartRoleHeadIconWrap.SetDataForGroupSecret));
		L.RegFunction("DestroyAllHeroUpgrdeEffect", new LuaCSFunction(PartRoleHeadIconWrap.DestroyAllHeroUpgrdeEffect));
		L.RegFunction("PlayHeroUpgradeEffectMulti", new LuaCSFunction(PartRoleHeadIconWrap.PlayHeroUpgradeEffectMulti));
		L.RegFunction("SetHeroAtkTypeShow", new LuaCSFunction(PartRoleHeadIconWrap.SetHeroAtkTypeShow));
		L.RegFunction("SetHeroGradeShow", new LuaCSFunction(PartRoleHeadIconWrap.SetHeroGradeShow));
		L.RegFunction("SetShowAttackType", new LuaCSFunction(PartRoleHeadIconWrap.SetShowAttackType));
		// __eq is routed to op_Equality, which compares the two operands as UnityEngine.Object
		// instead of by userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(PartRoleHeadIconWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// A null setter makes PATH read-only from Lua, and likewise RoleId, RoleTemplateId and
		// Height below; assigning to them from a script raises an error.
		L.RegVar("PATH", new LuaCSFunction(PartRoleHeadIconWrap.get_PATH), null);
		L.RegVar("m_IconOnClick", new LuaCSFunction(PartRoleHeadIconWrap.get_m_IconOnClick), new LuaCSFunction(PartRoleHeadIconWrap.set_m_IconOnClick));
		L.RegVar("RoleId", new LuaCSFunction(PartRoleHeadIconWrap.get_RoleId), null);
		L.RegVar("RoleTemplateId", new LuaCSFunction(PartRoleHeadIconWrap.get_RoleTemplateId), null);
		// A null getter makes QualityBox write-only, and the same holds for CareerActive,
		// Selected, StarActive, isGray and LevelActive; Lua can set these but cannot read them
		// back.
		L.RegVar("QualityBox", null, new LuaCSFunction(PartRoleHeadIconWrap.set_QualityBox));
		L.RegVar("CareerActive", null, new LuaCSFunction(PartRoleHeadIconWrap.set_CareerActive));
		L.RegVar("Selected", null, new LuaCSFunction(PartRoleHeadIconWrap.set_Selected));
		L.RegVar("StarActive", null, new LuaCSFunction(PartRoleHeadIconWrap.set_StarActive));
		// Enable and m_IconOnClick are the only properties registered with both a getter and a
		// setter.
		L.RegVar("Enable", new LuaCSFunction(PartRoleHeadIconWrap.get_Enable), new LuaCSFunction(PartRoleHeadIconWrap.set_Enable));
		L.RegVar("isGray", null, new LuaCSFunction(PartRoleHeadIconWrap.set_isGray));
		L.RegVar("LevelActive", null, new LuaCSFunction(PartRoleHeadIconWrap.set_LevelActive));
		L.RegVar("Height", new LuaCSFunction(PartRoleHeadIconWrap.get_Height), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIconPrefab(IntPtr L)
	{
		int result;
		try
		{
			// Exactly zero arguments are allowed, so calling this with a colon, which adds self,
			// fails the count check.
			ToLua.CheckArgsCount(L, 0);
			string str = PartRoleHeadIcon.GetIconPrefab();
			// Returning 1 tells Lua that one value, the prefab string, is on the stack.
			LuaDLL.lua_pushstring(L, str);
			result = 1;
		}
		catch (Exception e)
		{
			// The value returned by toluaL_exception is passed back unchanged, so the Lua caller
			// sees a raised error with the exception's details.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateHeadIcon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckUnityObject raises a Lua error when argument 1 is not a GameObject, so the
			// static factory never receives a wrong type.
			GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
			PartRoleHeadIcon o = PartRoleHeadIcon.CreateHeadIcon(go);
			// The created component is pushed as userdata, so Lua receives the icon object it will
			// pass as self to the instance methods below.
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Destory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
			PartRoleHeadIcon.Destory(go);
			// Returning 0 means the call yields no values in Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Argument 1 is self, so a dot call such as icon.Init() leaves the count at 0 and
			// fails CheckArgsCount; it must be icon:Init().
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			partRoleHeadIcon.Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRedPointState(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			// luaL_checkboolean demands an actual Lua boolean, so nil or a number raises an error
			// instead of being read by truthiness.
			bool arg = LuaDLL.luaL_checkboolean(L, 2);
			partRoleHeadIcon.SetRedPointState(arg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetItemOrHeroId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			string id = ToLua.CheckString(L, 2);
			// The enum comes in as a boxed object and is converted back to ViewID through int
			// before being passed on.
			ViewID viewID = (ViewID)((int)ToLua.CheckObject(L, 3, typeof(ViewID)));
			partRoleHeadIcon.SetItemOrHeroId(id, viewID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetData(IntPtr L)
	{
		int result;
		try
		{
			// The argument count, self included, picks the candidate overloads; the branches then
			// test exact types in a fixed order.
			int num = LuaDLL.lua_gettop(L);
			// The first branch whose count and types match wins, so reordering these tests can
			// change which SetData overload an ambiguous call reaches. For example, a 3-argument
			// call whose second argument is a string falls past the five data-object branches and
			// lands on the string overload.
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(tagPlayerData), typeof(ViewID)))
			{
				// CheckTypes has already validated the types, so the unchecked ToObject reads here
				// cannot meet an unexpected type.
				PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				tagPlayerData data = (tagPlayerData)ToLua.ToObject(L, 2);
				ViewID viewID = (ViewID)((int)ToLua.ToObject(L, 3));
				partRoleHeadIcon.SetData(data, viewID);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(tagRoleData), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon2 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				tagRoleData data2 = (tagRoleData)ToLua.ToObject(L, 2);
				ViewID viewID2 = (ViewID)((int)ToLua.ToObject(L, 3));
				partRoleHeadIcon2.SetData(data2, viewID2);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(ArmyHeroSimple), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon3 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				ArmyHeroSimple data3 = (ArmyHeroSimple)ToLua.ToObject(L, 2);
				ViewID viewID3 = (ViewID)((int)ToLua.ToObject(L, 3));
				partRoleHeadIcon3.SetData(data3, viewID3);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(ArmyHero), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon4 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				ArmyHero data4 = (ArmyHero)ToLua.ToObject(L, 2);
				ViewID viewID4 = (ViewID)((int)ToLua.ToObject(L, 3));
				partRoleHeadIcon4.SetData(data4, viewID4);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(PeakArenaService.ArenaInfo), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon5 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				PeakArenaService.ArenaInfo data5 = (PeakArenaService.ArenaInfo)ToLua.ToObject(L, 2);
				ViewID viewID5 = (ViewID)((int)ToLua.ToObject(L, 3));
				partRoleHeadIcon5.SetData(data5, viewID5);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(string), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon6 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				string data_name = ToLua.ToString(L, 2);
				ViewID viewID6 = (ViewID)((int)ToLua.ToObject(L, 3));
				// Only the string overloads return a value: the bool is pushed and the result is
				// 1. Every data-object branch returns 0 values.
				bool b = partRoleHeadIcon6.SetData(data_name, viewID6);
				LuaDLL.lua_pushboolean(L, b);
				result = 1;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(string), typeof(EStarSizeType), typeof(ViewID)))
			{
				PartRoleHeadIcon headIcon = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				string data_name2 = ToLua.ToString(L, 2);
				EStarSizeType starSizeType = (EStarSizeType)((int)ToLua.ToObject(L, 3));
				ViewID viewID7 = (ViewID)((int)ToLua.ToObject(L, 4));
				// Argument order here is self, name string, star size, view ID; the star size sits
				// between the string and the ViewID.
				bool b2 = headIcon.SetData(data_name2, starSizeType, viewID7);
				LuaDLL.lua_pushboolean(L, b2);
				result = 1;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(ArmyHeroSimple), typeof(string), typeof(string), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon7 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				ArmyHeroSimple data6 = (ArmyHeroSimple)ToLua.ToObject(L, 2);
				string moderLabel = ToLua.ToString(L, 3);
				string moderIconTex = ToLua.ToString(L, 4);
				ViewID viewID8 = (ViewID)((int)ToLua.ToObject(L, 5));
				// Argument order is self, hero, label string, icon texture string, view ID.
				partRoleHeadIcon7.SetData(data6, moderLabel, moderIconTex, viewID8);
				result = 0;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(IHeroData), typeof(bool), typeof(EStarSizeType), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon8 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				IHeroData data7 = (IHeroData)ToLua.ToObject(L, 2);
				// lua_toboolean is enough here because CheckTypes already confirmed argument 3 is
				// a boolean.
				bool isVisibleState = LuaDLL.lua_toboolean(L, 3);
				EStarSizeType starSizeType2 = (EStarSizeType)((int)ToLua.ToObject(L, 4));
				ViewID viewID9 = (ViewID)((int)ToLua.ToObject(L, 5));
				partRoleHeadIcon8.SetData(data7, isVisibleState, starSizeType2, viewID9);
				result = 0;
			}
			else if (num == 7 && TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(string), typeof(string), typeof(int), typeof(bool), typeof(EStarSizeType), typeof(ViewID)))
			{
				PartRoleHeadIcon partRoleHeadIcon9 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				string data_name3 = ToLua.ToString(L, 2);
				string name = ToLua.ToString(L, 3);
				// lua_tonumber returns a double and the cast truncates toward zero, so a level of
				// 12.9 arrives as 12.
				int level = (int)LuaDLL.lua_tonumber(L, 4);
				bool isVisibleState2 = LuaDLL.lua_toboolean(L, 5);
				EStarSizeType starSizeType3 = (EStarSizeType)((int)ToLua.ToObject(L, 6));
				ViewID viewID10 = (ViewID)((int)ToLua.ToObject(L, 7));
				partRoleHeadIcon9.SetData(data_name3, name, level, isVisibleState2, starSizeType3, viewID10);
				result = 0;
			}
			else
			{
				// Only 3, 4, 5, 7 and 9 arguments can match; for example, a 6-argument call always
				// reaches this throw.
				if (num != 9 || !TypeChecker.CheckTypes(L, 1, typeof(PartRoleHeadIcon), typeof(string), typeof(string), typeof(string), typeof(int), typeof(bool), typeof(string), typeof(EStarSizeType), typeof(ViewID)))
				{
					// luaL_throw raises the Lua error and its value is returned directly, skipping
					// the shared result variable.
					return LuaDLL.luaL_throw(L, "invalid arguments to method: PartRoleHeadIcon.SetData");
				}
				PartRoleHeadIcon partRoleHeadIcon10 = (PartRoleHeadIcon)ToLua.ToObject(L, 1);
				string data_name4 = ToLua.ToString(L, 2);
				string name2 = ToLua.ToString(L, 3);
				string moderLabel2 = ToLua.ToString(L, 4);
				// In the 9-argument form the label string sits between name and level, and the
				// icon texture string sits between the visibility flag and the star size, so the
				// order differs from the 7-argument form.
				int level2 = (int)LuaDLL.lua_tonumber(L, 5);
				bool isVisibleState3 = LuaDLL.lua_toboolean(L, 6);
				string moderIconTex2 = ToLua.ToString(L, 7);
				EStarSizeType starSizeType4 = (EStarSizeType)((int)ToLua.ToObject(L, 8));
				ViewID viewID11 = (ViewID)((int)ToLua.ToObject(L, 9));
				partRoleHeadIcon10.SetData(data_name4, name2, moderLabel2, level2, isVisibleState3, moderIconTex2, starSizeType4, viewID11);
				result = 0;
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLevelText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			// CheckString raises an error when argument 2 cannot be read as a string.
			string text = ToLua.CheckString(L, 2);
			partRoleHeadIcon.SetLevelText(text);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HideStars(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			partRoleHeadIcon.HideStars();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDataByModerId(IntPtr L)
	{
		int result;
		try
		{
			// Exactly three arguments are required: self, the name string and the ViewID.
			ToLua.CheckArgsCount(L, 3);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			string data_name = ToLua.CheckString(L, 2);
			ViewID viewID = (ViewID)((int)ToLua.CheckObject(L, 3, typeof(ViewID)));
			partRoleHeadIcon.SetDataByModerId(data_name, viewID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowUnKnowSprite(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			// As with the other boolean setters here, a non-boolean value raises an error instead
			// of being converted.
			bool unShow = LuaDLL.luaL_checkboolean(L, 2);
			partRoleHeadIcon.ShowUnKnowSprite(unShow);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowHeroName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			string text = ToLua.CheckString(L, 2);
			partRoleHeadIcon.ShowHeroName(text);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowHeadImage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			// Argument 2 must be a tagPlayerData, the same type the first SetData branch accepts.
			tagPlayerData data_playerdata = (tagPlayerData)ToLua.CheckObject(L, 2, typeof(tagPlayerData));
			partRoleHeadIcon.ShowHeadImage(data_playerdata);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowEffcet(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			partRoleHeadIcon.ShowEffcet();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDataForGroupSecret(IntPtr L)
	{
		int result;
		try
		{
			// Four arguments are required: self, the defend-hero data, a strict boolean and the
			// ViewID.
			ToLua.CheckArgsCount(L, 4);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			DefendHeroBaseInfoSynData data = (DefendHeroBaseInfoSynData)ToLua.CheckObject(L, 2, typeof(DefendHeroBaseInfoSynData));
			bool isVisibleState = LuaDLL.luaL_checkboolean(L, 3);
			ViewID viewID = (ViewID)((int)ToLua.CheckObject(L, 4, typeof(ViewID)));
			partRoleHeadIcon.SetDataForGroupSecret(data, isVisibleState, viewID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DestroyAllHeroUpgrdeEffect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			// No arguments beyond self are taken, and nothing is returned to Lua.
			partRoleHeadIcon.DestroyAllHeroUpgrdeEffect();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayHeroUpgradeEffectMulti(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			// The icon itself performs the effect playback; this wrapper only checks that exactly
			// one argument, self, was given.
			partRoleHeadIcon.PlayHeroUpgradeEffectMulti();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetHeroAtkTypeShow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			bool isActive = LuaDLL.luaL_checkboolean(L, 2);
			// luaL_checknumber yields a double that is truncated to int, so an attack type of 2.7
			// becomes 2.
			int atkType = (int)LuaDLL.luaL_checknumber(L, 3);
			partRoleHeadIcon.SetHeroAtkTypeShow(isActive, atkType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetHeroGradeShow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			bool isActive = LuaDLL.luaL_checkboolean(L, 2);
			// The grade is truncated the same way, for example 3.9 becomes 3.
			int grade = (int)LuaDLL.luaL_checknumber(L, 3);
			partRoleHeadIcon.SetHeroGradeShow(isActive, grade);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetShowAttackType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)ToLua.CheckObject(L, 1, typeof(PartRoleHeadIcon));
			// Only a real boolean is accepted for the show flag.
			bool isShow = LuaDLL.luaL_checkboolean(L, 2);
			partRoleHeadIcon.SetShowAttackType(isShow);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject with no type check means any userdata, or nil, is cast to
			// UnityEngine.Object; a non-Unity value raises an invalid cast that becomes a Lua
			// error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so an icon whose native object has been destroyed
			// compares equal to null.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PATH(IntPtr L)
	{
		int result;
		try
		{
			// PATH is static, so no self argument is read from the stack.
			ToLua.Push(L, PartRoleHeadIcon.PATH);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_IconOnClick(IntPtr L)
	{
		// obj is declared before the try so the catch can tell a nil receiver from a failure
		// further into the call.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			Action<string> m_IconOnClick = partRoleHeadIcon.m_IconOnClick;
			// The delegate is pushed to Lua as an object rather than unwrapped back into a Lua
			// function.
			ToLua.Push(L, m_IconOnClick);
			result = 1;
		}
		catch (Exception e)
		{
			// When argument 1 was nil, the error reads like Lua's own nil-index message; otherwise
			// the exception's own message is used, for example an invalid cast.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_IconOnClick on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			string roleId = partRoleHeadIcon.RoleId;
			// The role ID is pushed as a plain Lua string.
			LuaDLL.lua_pushstring(L, roleId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RoleId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleTemplateId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			string roleTemplateId = partRoleHeadIcon.RoleTemplateId;
			// The template ID is likewise pushed as a Lua string.
			LuaDLL.lua_pushstring(L, roleTemplateId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RoleTemplateId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enable(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			bool enable = partRoleHeadIcon.Enable;
			// The current Enable state is pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, enable);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Enable on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Height(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			float height = partRoleHeadIcon.Height;
			// The float height is widened to double because Lua numbers are doubles.
			LuaDLL.lua_pushnumber(L, (double)height);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Height on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_IconOnClick(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			Action<string> m_IconOnClick = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Two input shapes are accepted: a Lua function, which is wrapped into a new
			// Action<string>, or any other value, which must already be an Action<string> object.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				m_IconOnClick = (Action<string>)ToLua.CheckObject(L, 2, typeof(Action<string>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds a C# Action<string> that calls back into the Lua function
				// when the icon invokes it.
				m_IconOnClick = (DelegateFactory.CreateDelegate(typeof(Action<string>), func) as Action<string>);
			}
			// Plain assignment replaces any previous handler; an earlier callback is not kept
			// alongside the new one.
			partRoleHeadIcon.m_IconOnClick = m_IconOnClick;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_IconOnClick on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_QualityBox(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			// QualityBox takes a string; CheckString raises an error when the value cannot be read
			// as one.
			string name = ToLua.CheckString(L, 2);
			partRoleHeadIcon.QualityBox = name;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index QualityBox on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CareerActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			// Each boolean setter from here on uses luaL_checkboolean, so assigning nil or a
			// number from Lua raises an error instead of setting false.
			bool careerActive = LuaDLL.luaL_checkboolean(L, 2);
			partRoleHeadIcon.CareerActive = careerActive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index CareerActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Selected(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			bool selected = LuaDLL.luaL_checkboolean(L, 2);
			partRoleHeadIcon.Selected = selected;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Selected on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_StarActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			bool starActive = LuaDLL.luaL_checkboolean(L, 2);
			partRoleHeadIcon.StarActive = starActive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index StarActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Enable(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			bool enable = LuaDLL.luaL_checkboolean(L, 2);
			partRoleHeadIcon.Enable = enable;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Enable on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isGray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			bool isGray = LuaDLL.luaL_checkboolean(L, 2);
			// The gray flag is assigned straight onto the icon with no other change in this
			// wrapper.
			partRoleHeadIcon.isGray = isGray;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isGray on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LevelActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PartRoleHeadIcon partRoleHeadIcon = (PartRoleHeadIcon)obj;
			bool levelActive = LuaDLL.luaL_checkboolean(L, 2);
			// LevelActive is the last write-only property; its value cannot be read back from Lua
			// because no getter is registered.
			partRoleHeadIcon.LevelActive = levelActive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index LevelActive on a nil value");
		}
		return result;
	}
}
