/// <summary>
/// Exposes System.Reflection.ConstructorInfo to Lua scripts through the ToLua binding layer.
/// Register must run against a LuaState to install the class, with MethodBase named as its base
/// type, so Lua can call Invoke, turn instances into strings and read three read-only properties.
/// Each callback reads its arguments from the Lua stack, calls the .NET member, pushes one result
/// and returns the count of pushed values. Any .NET exception is turned into a Lua error instead of
/// escaping into native code.
/// </summary>
public class System_Reflection_ConstructorInfoWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Reflection.ConstructorInfo), typeof(System.Reflection.MethodBase), null);
		L.RegFunction("Invoke", new LuaInterface.LuaCSFunction(Invoke));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// A null setter makes each of these properties read-only from Lua.
		L.RegVar("ConstructorName", new LuaInterface.LuaCSFunction(get_ConstructorName), null);
		L.RegVar("TypeConstructorName", new LuaInterface.LuaCSFunction(get_TypeConstructorName), null);
		L.RegVar("MemberType", new LuaInterface.LuaCSFunction(get_MemberType), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Invoke(System.IntPtr L)
	{
		try
		{
			// Overloads are chosen first by the number of Lua arguments, with the ConstructorInfo
			// itself counted at index 1, then confirmed by type checks; for example, a call
			// passing the ConstructorInfo and one object array gives count 2 and builds a new
			// instance.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Reflection.ConstructorInfo), typeof(object[])))
			{
				System.Reflection.ConstructorInfo obj = (System.Reflection.ConstructorInfo)LuaInterface.ToLua.ToObject(L, 1);
				object[] arg0 = LuaInterface.ToLua.CheckObjectArray(L, 2);
				object o = obj.Invoke(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Reflection.ConstructorInfo), typeof(object), typeof(object[])))
			{
				// The three-argument form takes a target object before the array and calls the
				// MethodBase overload that accepts an instance.
				System.Reflection.ConstructorInfo obj = (System.Reflection.ConstructorInfo)LuaInterface.ToLua.ToObject(L, 1);
				object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
				object[] arg1 = LuaInterface.ToLua.CheckObjectArray(L, 3);
				object o = ((System.Reflection.MethodBase)obj).Invoke(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Reflection.ConstructorInfo), typeof(uint), typeof(System.Reflection.Binder), typeof(object[]), typeof(System.Globalization.CultureInfo)))
			{
				System.Reflection.ConstructorInfo obj = (System.Reflection.ConstructorInfo)LuaInterface.ToLua.ToObject(L, 1);
				// BindingFlags arrive as a Lua number, checked as uint, and are cast straight to
				// the enum, so Lua must pass the already combined flag value.
				System.Reflection.BindingFlags arg0 = (System.Reflection.BindingFlags)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Reflection.Binder arg1 = (System.Reflection.Binder)LuaInterface.ToLua.ToObject(L, 3);
				object[] arg2 = LuaInterface.ToLua.CheckObjectArray(L, 4);
				System.Globalization.CultureInfo arg3 = (System.Globalization.CultureInfo)LuaInterface.ToLua.ToObject(L, 5);
				object o = obj.Invoke(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 6 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Reflection.ConstructorInfo), typeof(object), typeof(uint), typeof(System.Reflection.Binder), typeof(object[]), typeof(System.Globalization.CultureInfo)))
			{
				System.Reflection.ConstructorInfo obj = (System.Reflection.ConstructorInfo)LuaInterface.ToLua.ToObject(L, 1);
				object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
				System.Reflection.BindingFlags arg1 = (System.Reflection.BindingFlags)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Reflection.Binder arg2 = (System.Reflection.Binder)LuaInterface.ToLua.ToObject(L, 4);
				object[] arg3 = LuaInterface.ToLua.CheckObjectArray(L, 5);
				System.Globalization.CultureInfo arg4 = (System.Globalization.CultureInfo)LuaInterface.ToLua.ToObject(L, 6);
				object o = ((System.Reflection.MethodBase)obj).Invoke(arg0, arg1, arg2, arg3, arg4);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				// Any other argument count, or a failed type check, ends in a Lua error naming the
				// method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Reflection.ConstructorInfo.Invoke");
			}
		}
		catch (System.Exception e)
		{
			// Exceptions thrown by the constructor or during argument conversion become Lua errors
			// here.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ConstructorName(System.IntPtr L)
	{
		int result;
		try
		{
			// These are static fields, so no instance is read from the stack; the pushed values
			// are the fixed .ctor and .cctor names.
			LuaInterface.LuaDLL.lua_pushstring(L, System.Reflection.ConstructorInfo.ConstructorName);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}

		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeConstructorName(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, System.Reflection.ConstructorInfo.TypeConstructorName);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}

		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MemberType(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell whether a target object was found at
		// index 1.
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Reflection.ConstructorInfo obj = (System.Reflection.ConstructorInfo)o;
			System.Reflection.MemberTypes ret = obj.MemberType;
			LuaInterface.ToLua.Push(L, (System.Enum)ret);
			result = 1;
		}
		catch (System.Exception e)
		{
			// A nil target gets the index-on-nil message; otherwise the exception's own message is
			// used, for example an invalid cast when index 1 holds a different type.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index MemberType on a nil value");
		}

		return result;
	}
}
