/*
 * Exposes the System.Reflection.MemberTypes enum to Lua as a read-only table of named constants,
 * plus an IntToEnum converter. Each callback pushes its result onto the Lua stack and returns how
 * many values it pushed.
 */
using System;
using System.Reflection;
using LuaInterface;
using UnityEngine;

public class System_Reflection_MemberTypesWrap
{
	public static void Register(LuaState L)
	{
		// Passing null as the setter makes every entry read-only from Lua.
		L.BeginEnum(typeof(MemberTypes));
		L.RegVar("Constructor", get_Constructor, null);
		L.RegVar("Event", get_Event, null);
		L.RegVar("Field", get_Field, null);
		L.RegVar("Method", get_Method, null);
		L.RegVar("Property", get_Property, null);
		L.RegVar("TypeInfo", get_TypeInfo, null);
		L.RegVar("Custom", get_Custom, null);
		L.RegVar("NestedType", get_NestedType, null);
		L.RegVar("All", get_All, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Constructor(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.Constructor);
		// Returning 1 tells Lua that one value sits on the stack; every getter below repeats this
		// pattern.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Event(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Field(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.Field);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Method(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.Method);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Property(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.Property);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TypeInfo(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.TypeInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Custom(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.Custom);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NestedType(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.NestedType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_All(IntPtr L)
	{
		ToLua.Push(L, MemberTypes.All);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The cast truncates toward zero, so 2.9 becomes 2. The enum cast does no range check, so
		// an int that matches no member still gives a MemberTypes value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		MemberTypes o = (MemberTypes)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
