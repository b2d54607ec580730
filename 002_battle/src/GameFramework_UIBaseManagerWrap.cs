/*
 * Exposes GameFramework.UIBaseManager to Lua: Register fills the class table, mapping each Lua
 * name to a static callback. Each callback reads its arguments from the Lua stack, calls the
 * matching manager method and returns how many values it pushed back to Lua. In the instance
 * methods, slot 1 holds the manager, so Lua calls them with colon syntax such as mgr:Show(id,
 * parent). Any exception is turned into a Lua error by toluaL_exception. Register has to run on
 * the LuaState before Lua code can use these names.
 */
using System;
using LuaInterface;

public class GameFramework_UIBaseManagerWrap
{
	public GameFramework_UIBaseManagerWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// Registers UIBaseManager with UIExtManager as its base type, so member lookups not found
		// in this table fall back to that binding, for example GetTopViewDepth from
		// GameFramework_UIExtManagerWrap.
		L.BeginClass(typeof(GameFramework.UIBaseManager), typeof(GameFramework.UIExtManager), null);
		L.RegFunction("Show", new LuaCSFunction(Show));
		L.RegFunction("Close", new LuaCSFunction(Close));
		L.RegFunction("CreateAddToPopupList", new LuaCSFunction(CreateAddToPopupList));
		L.RegFunction("Destroy", new LuaCSFunction(Destroy));
		L.RegFunction("OnReadyToShow", new LuaCSFunction(OnReadyToShow));
		L.RegFunction("ShowLuaView", new LuaCSFunction(ShowLuaView));
		L.RegFunction("IsNormalView", new LuaCSFunction(IsNormalView));
		L.RegFunction("SetPopupViewWithDefaultCloseEvent", new LuaCSFunction(SetPopupViewWithDefaultCloseEvent));
		L.RegFunction("AddColliderBgForView", new LuaCSFunction(AddColliderBgForView));
		// __eq makes Lua's == use op_Equality, which compares the objects with Unity's equality
		// instead of by userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The setter slot is null, so MaskName is read-only from Lua and only get_MaskName is
		// wired.
		L.RegVar("MaskName", new LuaCSFunction(get_MaskName), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Show(IntPtr L)
	{
		int result;
		try
		{
			// Exactly three stack values are required: the manager, the view id and the parent
			// GameObject. Any other count raises a Lua error before the manager is touched.
			ToLua.CheckArgsCount(L, 3);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			// The Lua number is cast to int, which truncates toward zero, so a value of 4.9
			// selects view 4.
			int viewID = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.GameObject viewParents = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.GameObject));
			uIBaseManager.Show(viewID, viewParents);
			// Show returns void, so no values are pushed and the callback reports zero results.
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception reports the exception to Lua as an error, and its return value
			// becomes this callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			int viewID = (int)LuaDLL.luaL_checknumber(L, 2);
			uIBaseManager.Close(viewID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateAddToPopupList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			// Unlike Show and Close, this slot must hold a ViewID. The checked object is unboxed
			// as int and then converted back to the enum.
			ViewID viewId = (ViewID)((int)ToLua.CheckObject(L, 2, typeof(ViewID)));
			UnityEngine.GameObject viewParents = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.GameObject));
			uIBaseManager.CreateAddToPopupList(viewId, viewParents);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Destroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			int viewID = (int)LuaDLL.luaL_checknumber(L, 2);
			uIBaseManager.Destroy(viewID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnReadyToShow(IntPtr L)
	{
		int result;
		try
		{
			// Here the GameObject in slot 3 is the view itself, not a parent as in Show.
			ToLua.CheckArgsCount(L, 3);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			int viewID = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.GameObject view = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.GameObject));
			uIBaseManager.OnReadyToShow(viewID, view);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLuaView(IntPtr L)
	{
		int result;
		try
		{
			// Overloads are chosen first by the number of stack values, then by TypeChecker on
			// their types. The first branch that matches runs, so mgr:ShowLuaView(7, "x") has
			// three values and takes the string branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIBaseManager), typeof(int)))
			{
				// CheckTypes has already validated every slot, so the unchecked ToObject and
				// lua_tonumber reads are enough here.
				GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.ToObject(L, 1);
				int viewID = (int)LuaDLL.lua_tonumber(L, 2);
				uIBaseManager.ShowLuaView(viewID);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIBaseManager), typeof(int), typeof(string)))
			{
				GameFramework.UIBaseManager uIBaseManager2 = (GameFramework.UIBaseManager)ToLua.ToObject(L, 1);
				int viewID2 = (int)LuaDLL.lua_tonumber(L, 2);
				string viewData = ToLua.ToString(L, 3);
				uIBaseManager2.ShowLuaView(viewID2, viewData);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIBaseManager), typeof(int), typeof(GameFramework.ViewData), typeof(GameFramework.UIActiveEvent)))
			{
				GameFramework.UIBaseManager uIBaseManager3 = (GameFramework.UIBaseManager)ToLua.ToObject(L, 1);
				int viewID3 = (int)LuaDLL.lua_tonumber(L, 2);
				GameFramework.ViewData viewData2 = (GameFramework.ViewData)ToLua.ToObject(L, 3);
				GameFramework.UIActiveEvent activeEvent = null;
				// The active event can arrive as a Lua function, which DelegateFactory wraps in a
				// UIActiveEvent delegate, or as an object that already holds such a delegate.
				LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					activeEvent = (GameFramework.UIActiveEvent)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					activeEvent = (DelegateFactory.CreateDelegate(typeof(GameFramework.UIActiveEvent), func) as GameFramework.UIActiveEvent);
				}
				uIBaseManager3.ShowLuaView(viewID3, viewData2, activeEvent);
				result = 0;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIBaseManager), typeof(int), typeof(string), typeof(GameFramework.ViewData), typeof(GameFramework.UIActiveEvent)))
			{
				GameFramework.UIBaseManager uIBaseManager4 = (GameFramework.UIBaseManager)ToLua.ToObject(L, 1);
				int viewID4 = (int)LuaDLL.lua_tonumber(L, 2);
				string scenarioName = ToLua.ToString(L, 3);
				GameFramework.ViewData viewData3 = (GameFramework.ViewData)ToLua.ToObject(L, 4);
				GameFramework.UIActiveEvent activeEvent2 = null;
				// The callback is handled the same way as in the four-value branch, but it sits in
				// slot 5 because slot 3 carries the scenario name.
				LuaTypes luaTypes2 = LuaDLL.lua_type(L, 5);
				if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
				{
					activeEvent2 = (GameFramework.UIActiveEvent)ToLua.ToObject(L, 5);
				}
				else
				{
					LuaFunction func2 = ToLua.ToLuaFunction(L, 5);
					activeEvent2 = (DelegateFactory.CreateDelegate(typeof(GameFramework.UIActiveEvent), func2) as GameFramework.UIActiveEvent);
				}
				uIBaseManager4.ShowLuaView(viewID4, scenarioName, viewData3, activeEvent2);
				result = 0;
			}
			else
			{
				// No combination of count and types matched, so a Lua error naming the method is
				// thrown.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: GameFramework.UIBaseManager.ShowLuaView");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsNormalView(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			// The id is unboxed as int and converted to ViewID, as in CreateAddToPopupList.
			ViewID viewID = (ViewID)((int)ToLua.CheckObject(L, 2, typeof(ViewID)));
			bool b = uIBaseManager.IsNormalView(viewID);
			LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so the result count is 1.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPopupViewWithDefaultCloseEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			// Slot 2 must hold a UIBaseView component, and CheckUnityObject validates it against
			// that type.
			GameFramework.UIBaseView uiPopup = (GameFramework.UIBaseView)ToLua.CheckUnityObject(L, 2, typeof(GameFramework.UIBaseView));
			uIBaseManager.SetPopupViewWithDefaultCloseEvent(uiPopup);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddColliderBgForView(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)ToLua.CheckObject(L, 1, typeof(GameFramework.UIBaseManager));
			GameFramework.View view = (GameFramework.View)ToLua.CheckUnityObject(L, 2, typeof(GameFramework.View));
			uIBaseManager.AddColliderBgForView(view);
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
			// Both operands are cast to UnityEngine.Object so that Unity's overloaded == decides,
			// under which a destroyed object compares equal to null. An argument that is not a
			// Unity object fails the cast and is reported as a Lua error.
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object3 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = object2 == object3;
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
	private static int get_MaskName(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from a
		// failure inside the getter.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameFramework.UIBaseManager uIBaseManager = (GameFramework.UIBaseManager)obj;
			string maskName = uIBaseManager.MaskName;
			LuaDLL.lua_pushstring(L, maskName);
			result = 1;
		}
		catch (Exception e)
		{
			// With a nil receiver, the exception's message is replaced by an index error naming
			// MaskName; otherwise the exception's own message is passed on.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index MaskName on a nil value");
		}
		return result;
	}
}
