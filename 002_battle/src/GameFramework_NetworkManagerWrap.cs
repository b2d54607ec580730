/// <summary>
/// Exposes the network manager to Lua through ToLua, with the base manager as its parent class.
/// Register maps each Lua name to a static callback. A callback checks the argument count and types
/// on the Lua stack, calls the instance method, pushes any return value and returns the number of
/// pushed values. SendConnect turns Lua functions into System.Action delegates, and SendMessage
/// picks among six overloads by argument count and types. Every callback converts a thrown
/// exception into a Lua error, so failures in the manager reach the Lua caller as errors.
/// </summary>
public class GameFramework_NetworkManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameFramework.NetworkManager), typeof(GameFramework.Manager), null);
		L.RegFunction("Unload", new LuaInterface.LuaCSFunction(Unload));
		L.RegFunction("SendConnect", new LuaInterface.LuaCSFunction(SendConnect));
		L.RegFunction("CheckLastConnect", new LuaInterface.LuaCSFunction(CheckLastConnect));
		L.RegFunction("SendMessage", new LuaInterface.LuaCSFunction(SendMessage));
		L.RegFunction("CloseConnnect", new LuaInterface.LuaCSFunction(CloseConnnect));
		L.RegFunction("IsConnect", new LuaInterface.LuaCSFunction(IsConnect));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Instance gets a getter but a null setter, so Lua code can read the singleton but not
		// assign it.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Unload(System.IntPtr L)
	{
		try
		{
			// A count of 1 means the call carries only the manager, as in mgr:Unload() from Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.NetworkManager));
			obj.Unload();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendConnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.NetworkManager));
			// Each callback argument is accepted in either of two forms: a plain Lua function, or
			// a value that CheckObject must accept as an existing System.Action.
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			// Anything that is not a Lua function goes through CheckObject, which raises an error
			// if the value is not a System.Action.
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds a System.Action that calls the Lua function when the
				// manager invokes it.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			// The two callbacks are passed in stack order: index 2 becomes the first argument and
			// index 3 the second.
			obj.SendConnect(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CheckLastConnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.NetworkManager));
			obj.CheckLastConnect();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendMessage(System.IntPtr L)
	{
		try
		{
			// The number of values on the stack, receiver included, selects the overload;
			// mgr:SendMessage(buf) gives a count of 2.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// CheckTypes compares stack values from index 1 onward against the listed types. The
			// branches are tried in order and the first match wins.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.NetworkManager), typeof(string)))
			{
				GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				obj.SendMessage(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.NetworkManager), typeof(ByteBuffer)))
			{
				GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.ToObject(L, 1);
				ByteBuffer arg0 = (ByteBuffer)LuaInterface.ToLua.ToObject(L, 2);
				bool o = obj.SendMessage(arg0);
				LuaInterface.LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.NetworkManager), typeof(string), typeof(UnityEngine.SendMessageOptions)))
			{
				GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.SendMessageOptions arg1 = (UnityEngine.SendMessageOptions)LuaInterface.ToLua.ToObject(L, 3);
				obj.SendMessage(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.NetworkManager), typeof(ByteBuffer), typeof(NetworkAttachMessage)))
			{
				GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.ToObject(L, 1);
				ByteBuffer arg0 = (ByteBuffer)LuaInterface.ToLua.ToObject(L, 2);
				NetworkAttachMessage arg1 = (NetworkAttachMessage)LuaInterface.ToLua.ToObject(L, 3);
				bool o = obj.SendMessage(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.NetworkManager), typeof(string), typeof(object)))
			{
				GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				// ToVarObject reads the third value as a general object, so any Lua value that
				// reaches this branch is passed through without a fixed target type.
				object arg1 = LuaInterface.ToLua.ToVarObject(L, 3);
				obj.SendMessage(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.NetworkManager), typeof(string), typeof(object), typeof(UnityEngine.SendMessageOptions)))
			{
				GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				object arg1 = LuaInterface.ToLua.ToVarObject(L, 3);
				UnityEngine.SendMessageOptions arg2 = (UnityEngine.SendMessageOptions)LuaInterface.ToLua.ToObject(L, 4);
				obj.SendMessage(arg0, arg1, arg2);
				return 0;
			}

			// Reached only when no branch matched the count and types; it raises a Lua error
			// naming the method instead of returning a result.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: GameFramework.NetworkManager.SendMessage");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseConnnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.NetworkManager));
			obj.CloseConnnect();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsConnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.NetworkManager obj = (GameFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.NetworkManager));
			// The bool result is pushed onto the Lua stack, and returning 1 tells Lua that the
			// call produced one value.
			bool o = obj.IsConnect();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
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
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == decides the result, so a destroyed object compares equal to
			// null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// The static Instance is read on each access and pushed as-is, so a null Instance
			// reaches Lua as whatever ToLua pushes for null.
			LuaInterface.ToLua.Push(L, GameFramework.NetworkManager.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
