/*
 * Exposes GroupUtil to Lua scripts. Register binds a constructor, two icon-loading functions and a
 * __tostring metamethod into one class table. Each bound function reads its arguments from the Lua
 * stack, calls the matching static C# method and pushes the returned Texture back as its single
 * result.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GroupUtilWrap
{
	public static void Register(LuaState L)
	{
		// Every registration below needs the class opened here and must stay before EndClass;
		// System.Object is given as the base type.
		L.BeginClass(typeof(GroupUtil), typeof(System.Object), null);
		L.RegFunction("LoadGroupIcon", new LuaCSFunction(LoadGroupIcon));
		L.RegFunction("LoadDefaultGroupIcon", new LuaCSFunction(LoadDefaultGroupIcon));
		L.RegFunction("New", new LuaCSFunction(_CreateGroupUtil));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets a static method act as a native callback under ahead-of-time compilation;
	/// each function returns how many values it left on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGroupUtil(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GroupUtil obj = new GroupUtil();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GroupUtil.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadGroupIcon(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The overload is chosen by argument count, then by type: one string calls the
			// one-argument LoadGroupIcon and two strings call the two-argument form. Zero or three
			// arguments fall through to the error.
			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(System.String)))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				UnityEngine.Texture o = GroupUtil.LoadGroupIcon(arg0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.String), typeof(System.String)))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				System.String arg1 = ToLua.ToString(L, 2);
				UnityEngine.Texture o = GroupUtil.LoadGroupIcon(arg0, arg1);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: GroupUtil.LoadGroupIcon");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadDefaultGroupIcon(IntPtr L)
	{
		try
		{
			// Any call that passes arguments is rejected before the default icon is loaded.
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.Texture o = GroupUtil.LoadDefaultGroupIcon();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
