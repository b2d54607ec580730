/// <summary>
/// Exposes a view adapter type to Lua through ToLua: Register binds Lua-side names to the static
/// callbacks below. Each callback reads its arguments from the Lua stack, calls the matching
/// instance method and returns how many results it pushed. Every callback catches any exception and
/// turns it into a Lua error through toluaL_exception, so managed failures reach the Lua caller as
/// errors.
/// </summary>
public class GameFramework_LuaViewAdapterWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registers the adapter with the UI base view as its parent class, so members bound for
		// the base type can also be reached from Lua on adapter objects.
		L.BeginClass(typeof(GameFramework.LuaViewAdapter), typeof(GameFramework.UIBaseView), null);
		L.RegFunction("OnMessage", new LuaInterface.LuaCSFunction(OnMessage));
		L.RegFunction("AddClick", new LuaInterface.LuaCSFunction(AddClick));
		L.RegFunction("RemoveClick", new LuaInterface.LuaCSFunction(RemoveClick));
		L.RegFunction("ClearClick", new LuaInterface.LuaCSFunction(ClearClick));
		// __eq is the Lua equality metamethod, so == between two such objects in Lua runs
		// op_Equality instead of comparing the userdata itself.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnMessage(System.IntPtr L)
	{
		try
		{
			// Index 1 is the adapter, which is the receiver of a colon call in Lua, and index 2 is
			// the message. Any other argument count raises an error before anything is read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.LuaViewAdapter obj = (GameFramework.LuaViewAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.LuaViewAdapter));
			GameFramework.IMessage arg0 = (GameFramework.IMessage)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameFramework.IMessage));
			obj.OnMessage(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddClick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameFramework.LuaViewAdapter obj = (GameFramework.LuaViewAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.LuaViewAdapter));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The click handler is passed on as a LuaFunction reference rather than converted into
			// a delegate.
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			obj.AddClick(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveClick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.LuaViewAdapter obj = (GameFramework.LuaViewAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.LuaViewAdapter));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.RemoveClick(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClearClick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.LuaViewAdapter obj = (GameFramework.LuaViewAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.LuaViewAdapter));
			obj.ClearClick();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The arguments are read with ToObject, which does no type check; a value that is not
			// a UnityEngine.Object makes the cast throw, and the catch turns that into a Lua
			// error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
