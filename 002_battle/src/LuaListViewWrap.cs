/*
 * Exposes the LuaListView component to Lua scripts through the ToLua binding layer. Register
 * declares the class, with MonoBehaviour as its base, and binds each Lua-visible name to a static
 * callback. Each callback reads its arguments from the Lua stack by position, calls into
 * LuaListView, pushes any result and returns the number of values it pushed. Exceptions are turned
 * into Lua errors by toluaL_exception, so they do not cross back into native code. Register must
 * run on a LuaState before scripts use these names.
 */
using System;
using LuaInterface;
using UnityEngine;

public class LuaListViewWrap
{
	public LuaListViewWrap()
	{
	}

	/// <summary>
	/// BeginClass and EndClass bracket the registration, and every RegFunction and RegVar call must
	/// fall between them. RegVar pairs a getter with a setter so the field reads and writes like a
	/// plain Lua field. __eq and __tostring are Lua metamethods, so they hook the == operator and
	/// tostring().
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaListView), typeof(MonoBehaviour), null);
		L.RegFunction("Init", new LuaCSFunction(LuaListViewWrap.Init));
		L.RegFunction("Add", new LuaCSFunction(LuaListViewWrap.Add));
		L.RegFunction("CellForRow", new LuaCSFunction(LuaListViewWrap.CellForRow));
		L.RegFunction("SpacingForRow", new LuaCSFunction(LuaListViewWrap.SpacingForRow));
		L.RegFunction("CountOfRows", new LuaCSFunction(LuaListViewWrap.CountOfRows));
		L.RegFunction("__eq", new LuaCSFunction(LuaListViewWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("table", new LuaCSFunction(LuaListViewWrap.get_table), new LuaCSFunction(LuaListViewWrap.set_table));
		L.RegVar("luaTableName", new LuaCSFunction(LuaListViewWrap.get_luaTableName), new LuaCSFunction(LuaListViewWrap.set_luaTableName));
		L.RegVar("listViewScrollStyle", new LuaCSFunction(LuaListViewWrap.get_listViewScrollStyle), new LuaCSFunction(LuaListViewWrap.set_listViewScrollStyle));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback invoked from native Lua code, which
	/// AOT-compiled Unity builds require for delegates handed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are accepted: the GameObject at stack index 1 and a Lua table
			// at index 2. The method returns 1 because it pushes the single table returned by
			// LuaListView.Init.
			ToLua.CheckArgsCount(L, 2);
			GameObject gameObject = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
			LuaTable luaTable = ToLua.CheckLuaTable(L, 2);
			LuaTable o = LuaListView.Init(gameObject, luaTable);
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
	private static int Add(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameObject gameObject = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
			LuaTable luaTable = ToLua.CheckLuaTable(L, 2);
			LuaListView.Add(gameObject, luaTable);
			// Add is static and pushes nothing, so the callback reports zero return values.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CellForRow(IntPtr L)
	{
		int result;
		try
		{
			// Stack index 1 is the LuaListView instance itself, as a Lua colon call passes it.
			// Index 2 is the ListView and index 3 is the row.
			ToLua.CheckArgsCount(L, 3);
			LuaListView luaListView = (LuaListView)ToLua.CheckObject(L, 1, typeof(LuaListView));
			ListView listView = (ListView)ToLua.CheckUnityObject(L, 2, typeof(ListView));
			// luaL_checknumber yields a double, and the cast truncates toward zero, so a row of
			// 2.7 becomes 2.
			int row = (int)LuaDLL.luaL_checknumber(L, 3);
			Cell o = luaListView.CellForRow(listView, row);
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SpacingForRow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaListView luaListView = (LuaListView)ToLua.CheckObject(L, 1, typeof(LuaListView));
			ListView listView = (ListView)ToLua.CheckUnityObject(L, 2, typeof(ListView));
			int row = (int)LuaDLL.luaL_checknumber(L, 3);
			float d = luaListView.SpacingForRow(listView, row);
			// Lua numbers are doubles, so the float is widened before it is pushed.
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CountOfRows(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaListView luaListView = (LuaListView)ToLua.CheckObject(L, 1, typeof(LuaListView));
			ListView listView = (ListView)ToLua.CheckUnityObject(L, 2, typeof(ListView));
			// Every uint value fits exactly in a double, so the count reaches Lua unchanged.
			uint d = luaListView.CountOfRows(listView);
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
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
			// ToObject is used instead of a checked read, so nil is accepted on either side.
			// UnityEngine.Object's == also treats a destroyed object as equal to null.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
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
	private static int get_table(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from other
		// failures. Casting null succeeds, so in that case the field access throws, and the catch
		// reports "attempt to index ... on a nil value" instead of the exception's own message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaListView luaListView = (LuaListView)obj;
			LuaTable o = luaListView.table;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index table on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_luaTableName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaListView luaListView = (LuaListView)obj;
			string s = luaListView.luaTableName;
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index luaTableName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_listViewScrollStyle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaListView luaListView = (LuaListView)obj;
			ListView.ListViewScrollStyle listViewScrollStyle = luaListView.listViewScrollStyle;
			ToLua.Push(L, listViewScrollStyle);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index listViewScrollStyle on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_table(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaListView luaListView = (LuaListView)obj;
			// A value that is not a table makes CheckLuaTable throw, and the catch turns that into
			// a Lua error. The field is left unchanged.
			LuaTable luaTable = ToLua.CheckLuaTable(L, 2);
			luaListView.table = luaTable;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index table on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_luaTableName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaListView luaListView = (LuaListView)obj;
			string text = ToLua.CheckString(L, 2);
			luaListView.luaTableName = text;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index luaTableName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_listViewScrollStyle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaListView luaListView = (LuaListView)obj;
			// The enum arrives from Lua boxed, and it is unboxed through int before being cast
			// back to ListViewScrollStyle.
			ListView.ListViewScrollStyle listViewScrollStyle = (ListView.ListViewScrollStyle)((int)ToLua.CheckObject(L, 2, typeof(ListView.ListViewScrollStyle)));
			luaListView.listViewScrollStyle = listViewScrollStyle;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index listViewScrollStyle on a nil value" : e.Message);
		}
		return result;
	}
}
