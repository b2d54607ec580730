/*
 * Exposes the UIEffectToWidget component to Lua through ToLua bindings. Register must run against
 * the LuaState before Lua code uses the type. It declares the class as a child of MonoBehaviour
 * and attaches an equality metamethod, a string conversion and three properties, each backed by a
 * getter and setter below. Every callback reads the component from stack slot 1 and returns how
 * many values it pushed: 1 for getters, 0 for setters. Any exception is turned into a Lua error.
 */
using System;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIEffectToWidgetWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIEffectToWidget), typeof(MonoBehaviour), null);
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua reads and assignments of that field on
		// an instance are routed to the static callbacks below.
		L.RegVar("parentWidget", new LuaCSFunction(get_parentWidget), new LuaCSFunction(set_parentWidget));
		L.RegVar("depthOffset", new LuaCSFunction(get_depthOffset), new LuaCSFunction(set_depthOffset));
		L.RegVar("needClip", new LuaCSFunction(get_needClip), new LuaCSFunction(set_needClip));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Object obj = (Object)ToLua.ToObject(L, 1);
			Object obj2 = (Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed component compares
			// equal to a null one rather than being compared by reference only.
			bool o = obj == obj2;
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_parentWidget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A value in slot 1 that is not this component throws an InvalidCastException here;
			// since obj is then not null, the handler reports that exception's own message.
			UIEffectToWidget uIEffectToWidget = (UIEffectToWidget)obj;
			UIWidget parentWidget = uIEffectToWidget.parentWidget;
			ToLua.Push(L, (Object)parentWidget);
			result = 1;
		}
		catch (Exception e)
		{
			// A null obj means slot 1 held nil, so the error is worded as indexing a nil value,
			// the same as a failed Lua field access.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index parentWidget on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_depthOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIEffectToWidget uIEffectToWidget = (UIEffectToWidget)obj;
			int depthOffset = uIEffectToWidget.depthOffset;
			LuaDLL.lua_pushinteger(L, depthOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index depthOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_needClip(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIEffectToWidget uIEffectToWidget = (UIEffectToWidget)obj;
			bool needClip = uIEffectToWidget.needClip;
			LuaDLL.lua_pushboolean(L, needClip);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index needClip on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_parentWidget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIEffectToWidget uIEffectToWidget = (UIEffectToWidget)obj;
			// CheckUnityObject checks that slot 2 holds a UIWidget and raises an error otherwise,
			// which the catch below reports.
			UIWidget parentWidget = (UIWidget)((object)ToLua.CheckUnityObject(L, 2, typeof(UIWidget)));
			uIEffectToWidget.parentWidget = parentWidget;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index parentWidget on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_depthOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIEffectToWidget uIEffectToWidget = (UIEffectToWidget)obj;
			// The Lua number is cast to int, which truncates toward zero, so assigning 2.7 stores
			// 2 and -1.5 stores -1.
			int depthOffset = (int)LuaDLL.luaL_checknumber(L, 2);
			uIEffectToWidget.depthOffset = depthOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index depthOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_needClip(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIEffectToWidget uIEffectToWidget = (UIEffectToWidget)obj;
			bool needClip = LuaDLL.luaL_checkboolean(L, 2);
			uIEffectToWidget.needClip = needClip;
			// A setter leaves nothing on the stack, so it returns zero results to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index needClip on a nil value" : e.Message);
		}
		return result;
	}
}
