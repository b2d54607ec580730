/*
 * Binds GameFramework.UIExtView to Lua with View as its base, exposing four property setters that
 * take only the view, plus widget creation, 3D model placement and Unity-based equality.
 * AddWidget, Add3DModelToForefront and Add3DModelToBackGround each accept two stack values in
 * several forms. They pick the C# overload by testing the second value's type in a fixed order and
 * raise a Lua error when none fits. Methods that return a GameObject push it back and return 1,
 * while the property setters return 0.
 */
using System;
using LuaInterface;

public class GameFramework_UIExtViewWrap
{
	public GameFramework_UIExtViewWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// The UIBaseView binding names this class as its base, so Lua code holding a UIBaseView
		// can also reach these methods.
		L.BeginClass(typeof(GameFramework.UIExtView), typeof(GameFramework.View), null);
		L.RegFunction("SetNormalViewProperty", new LuaCSFunction(SetNormalViewProperty));
		L.RegFunction("SetPopupViewProperty", new LuaCSFunction(SetPopupViewProperty));
		L.RegFunction("SetTipsProperty", new LuaCSFunction(SetTipsProperty));
		L.RegFunction("SetFixedViewProperty", new LuaCSFunction(SetFixedViewProperty));
		L.RegFunction("AddWidget", new LuaCSFunction(AddWidget));
		L.RegFunction("AddWidgetFromPrefab", new LuaCSFunction(AddWidgetFromPrefab));
		L.RegFunction("Add3DModelToForefront", new LuaCSFunction(Add3DModelToForefront));
		L.RegFunction("Add3DModelToBackGround", new LuaCSFunction(Add3DModelToBackGround));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNormalViewProperty(IntPtr L)
	{
		int result;
		try
		{
			// Only the view is on the stack. The call pushes nothing back, so the result count is
			// 0.
			ToLua.CheckArgsCount(L, 1);
			GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.CheckObject(L, 1, typeof(GameFramework.UIExtView));
			uIExtView.SetNormalViewProperty();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPopupViewProperty(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.CheckObject(L, 1, typeof(GameFramework.UIExtView));
			uIExtView.SetPopupViewProperty();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTipsProperty(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.CheckObject(L, 1, typeof(GameFramework.UIExtView));
			uIExtView.SetTipsProperty();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetFixedViewProperty(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.CheckObject(L, 1, typeof(GameFramework.UIExtView));
			uIExtView.SetFixedViewProperty();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddWidget(IntPtr L)
	{
		int result;
		try
		{
			// All three overloads take two values, so only the type of slot 2 decides. GameObject
			// is tested first, then string, then ViewID, and the first match runs. For
			// view:AddWidget("path"), the GameObject check fails and the string branch calls
			// AddWidget(prefabPath).
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIExtView), typeof(UnityEngine.GameObject)))
			{
				GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.ToObject(L, 1);
				UnityEngine.GameObject widget = (UnityEngine.GameObject)ToLua.ToObject(L, 2);
				UnityEngine.GameObject gameObject = uIExtView.AddWidget(widget);
				// The GameObject returned by AddWidget goes back to Lua as the call's single
				// result.
				ToLua.Push(L, gameObject);
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIExtView), typeof(string)))
			{
				GameFramework.UIExtView uIExtView2 = (GameFramework.UIExtView)ToLua.ToObject(L, 1);
				string prefabPath = ToLua.ToString(L, 2);
				UnityEngine.GameObject gameObject2 = uIExtView2.AddWidget(prefabPath);
				ToLua.Push(L, gameObject2);
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIExtView), typeof(ViewID)))
			{
				GameFramework.UIExtView uIExtView3 = (GameFramework.UIExtView)ToLua.ToObject(L, 1);
				// The ViewID object is unboxed as int and converted back to the enum before the
				// call.
				ViewID viewId = (ViewID)((int)ToLua.ToObject(L, 2));
				UnityEngine.GameObject gameObject3 = uIExtView3.AddWidget(viewId);
				ToLua.Push(L, gameObject3);
				result = 1;
			}
			else
			{
				// This branch is reached for any count other than two, or for a second value that
				// is not a GameObject, a string or a ViewID.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: GameFramework.UIExtView.AddWidget");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddWidgetFromPrefab(IntPtr L)
	{
		int result;
		try
		{
			// Unlike AddWidget, this entry accepts only a GameObject and uses the Check readers,
			// so a wrong type fails with a check error instead of going through overload matching.
			ToLua.CheckArgsCount(L, 2);
			GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.CheckObject(L, 1, typeof(GameFramework.UIExtView));
			UnityEngine.GameObject widget = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject uiObject = uIExtView.AddWidgetFromPrefab(widget);
			ToLua.Push(L, uiObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add3DModelToForefront(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// There are two forms, an existing GameObject model or a model name string, and the
			// GameObject test runs first.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIExtView), typeof(UnityEngine.GameObject)))
			{
				GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.ToObject(L, 1);
				UnityEngine.GameObject model = (UnityEngine.GameObject)ToLua.ToObject(L, 2);
				UnityEngine.GameObject gameObject = uIExtView.Add3DModelToForefront(model);
				ToLua.Push(L, gameObject);
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIExtView), typeof(string)))
			{
				GameFramework.UIExtView uIExtView2 = (GameFramework.UIExtView)ToLua.ToObject(L, 1);
				string modelName = ToLua.ToString(L, 2);
				UnityEngine.GameObject gameObject2 = uIExtView2.Add3DModelToForefront(modelName);
				ToLua.Push(L, gameObject2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: GameFramework.UIExtView.Add3DModelToForefront");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add3DModelToBackGround(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The dispatch is the same as in Add3DModelToForefront, but it calls the background
			// variant.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIExtView), typeof(UnityEngine.GameObject)))
			{
				GameFramework.UIExtView uIExtView = (GameFramework.UIExtView)ToLua.ToObject(L, 1);
				UnityEngine.GameObject model = (UnityEngine.GameObject)ToLua.ToObject(L, 2);
				UnityEngine.GameObject gameObject = uIExtView.Add3DModelToBackGround(model);
				ToLua.Push(L, gameObject);
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameFramework.UIExtView), typeof(string)))
			{
				GameFramework.UIExtView uIExtView2 = (GameFramework.UIExtView)ToLua.ToObject(L, 1);
				string modelName = ToLua.ToString(L, 2);
				UnityEngine.GameObject gameObject2 = uIExtView2.Add3DModelToBackGround(modelName);
				ToLua.Push(L, gameObject2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: GameFramework.UIExtView.Add3DModelToBackGround");
			}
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
			// Unity's == decides equality here. A non-Unity operand fails the cast and is reported
			// to Lua as an error.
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
}
