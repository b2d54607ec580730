/*
 * Exposes LuaReflectionTool to Lua through the ToLua binding layer, so scripts can reach its
 * reflection helpers. Register opens a class table and binds each Lua-visible name to a static
 * callback in this class. It also adds a constructor, a string conversion and a read-only Instance
 * variable, then closes the table. Every callback follows one path: slot 1 of the Lua stack holds
 * the tool object and the call's arguments follow it. The callback converts each slot to the C#
 * parameter type, calls the matching LuaReflectionTool method, pushes its result and returns how
 * many values it pushed. Any exception along the way becomes a Lua error and does not escape the
 * callback.
 */
using System;
using LuaInterface;

public class LuaReflectionToolWrap
{
	/// <summary>
	/// Must run on a LuaState before scripts use the class. Every registration sits between
	/// BeginClass and EndClass, which scope them to the LuaReflectionTool table, whose base is
	/// System.Object.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaReflectionTool), typeof(System.Object), null);
		// The string is the name Lua scripts call and the delegate is the callback that runs.
		// Changing a string changes the script-facing API even when the C# method keeps its name.
		L.RegFunction("CallStaticMethod", new LuaCSFunction(CallStaticMethod));
		L.RegFunction("CallStaticMethodOverload", new LuaCSFunction(CallStaticMethodOverload));
		L.RegFunction("CallInstanceMethod", new LuaCSFunction(CallInstanceMethod));
		L.RegFunction("CallInstanceMethodOverload", new LuaCSFunction(CallInstanceMethodOverload));
		L.RegFunction("CallObjectMethod", new LuaCSFunction(CallObjectMethod));
		// This Lua name is spelled OverLoad, with a capital L, unlike the other Overload entries.
		// Scripts must use this exact spelling.
		L.RegFunction("CallObjectMethodOverLoad", new LuaCSFunction(CallObjectMethodOverLoad));
		L.RegFunction("CallInstanceGenericMethod", new LuaCSFunction(CallInstanceGenericMethod));
		L.RegFunction("CallInstanceGenericMethodOverload", new LuaCSFunction(CallInstanceGenericMethodOverload));
		L.RegFunction("CallStaticGenericMethod", new LuaCSFunction(CallStaticGenericMethod));
		L.RegFunction("CallStaticGenericMethodOverload", new LuaCSFunction(CallStaticGenericMethodOverload));
		L.RegFunction("CallObjectMethodByType", new LuaCSFunction(CallObjectMethodByType));
		L.RegFunction("GetInstance", new LuaCSFunction(GetInstance));
		L.RegFunction("GetStaticObject", new LuaCSFunction(GetStaticObject));
		L.RegFunction("GetObjectProperty", new LuaCSFunction(GetObjectProperty));
		L.RegFunction("CreateObjectWithParm", new LuaCSFunction(CreateObjectWithParm));
		L.RegFunction("CreateObject", new LuaCSFunction(CreateObject));
		L.RegFunction("CreateObjectByTypeWithParm", new LuaCSFunction(CreateObjectByTypeWithParm));
		L.RegFunction("CreateObjectByType", new LuaCSFunction(CreateObjectByType));
		L.RegFunction("SetObjectProperty", new LuaCSFunction(SetObjectProperty));
		L.RegFunction("GetEnumMemberByInt", new LuaCSFunction(GetEnumMemberByInt));
		L.RegFunction("LuafunctionToAction", new LuaCSFunction(LuafunctionToAction));
		L.RegFunction("GetTypeByMethodParm", new LuaCSFunction(GetTypeByMethodParm));
		L.RegFunction("GetTypeByMethodReturn", new LuaCSFunction(GetTypeByMethodReturn));
		L.RegFunction("GetTypeByProperty", new LuaCSFunction(GetTypeByProperty));
		L.RegFunction("GetTypeByField", new LuaCSFunction(GetTypeByField));
		L.RegFunction("CreateListType", new LuaCSFunction(CreateListType));
		L.RegFunction("CreateDictionaryType", new LuaCSFunction(CreateDictionaryType));
		// New is the script-side constructor. Each call creates a fresh object with new.
		L.RegFunction("New", new LuaCSFunction(_CreateLuaReflectionTool));
		// __tostring lets Lua's tostring and print show a tool object through ToLua's generic
		// conversion.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Instance is registered with a getter and a null setter, so scripts can read it but no
		// assignment is bound.
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code may invoke.
	/// Ahead-of-time compiled builds need it to marshal the delegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLuaReflectionTool(IntPtr L)
	{
		try
		{
			// The constructor is called as a plain function, so the stack holds only the caller's
			// arguments. A count of zero means New() was called with nothing, which is the single
			// accepted form.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaReflectionTool obj = new LuaReflectionTool();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument makes the count nonzero. For example, New(1) gives a count of 1 and
				// raises a Lua error instead of creating an object.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaReflectionTool.New");
			}
		}
		catch (Exception e)
		{
			// Catching here stops the managed exception from unwinding through native Lua frames.
			// ToLua reports the exception as a Lua error, and its return value is passed back as
			// the result count.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallStaticMethod(IntPtr L)
	{
		try
		{
			// The count covers the whole stack, so the 5 includes the tool at slot 1. A call
			// tool:CallStaticMethod(a, b, c, d) supplies exactly five values; a dot call without
			// self would be one short.
			ToLua.CheckArgsCount(L, 5);
			// Slot 1 must be a LuaReflectionTool, so scripts must use colon syntax or pass
			// Instance explicitly.
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// Slots 4 and 5 become a C# object array and a string array, which go to the tool in
			// that order.
			System.Object[] arg2 = ToLua.CheckObjectArray(L, 4);
			System.String[] arg3 = ToLua.CheckStringArray(L, 5);
			object o = obj.CallStaticMethod(arg0, arg1, arg2, arg3);
			// Whatever the tool returns is pushed as the single result, and returning 1 tells Lua
			// one value is on top.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallStaticMethodOverload(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// Lua numbers reach this cast as doubles, and the cast truncates toward zero, so 2.9
			// arrives as 2 and -1.5 as -1. This int is the third argument to the tool.
			System.Int32 arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			System.Object[] arg3 = ToLua.CheckObjectArray(L, 5);
			System.String[] arg4 = ToLua.CheckStringArray(L, 6);
			object o = obj.CallStaticMethodOverload(arg0, arg1, arg2, arg3, arg4);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallInstanceMethod(IntPtr L)
	{
		try
		{
			// Seven slots are required: the tool, three strings, a boolean, an object array and a
			// string array.
			ToLua.CheckArgsCount(L, 7);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			// Slot 5 is read as a boolean and is passed as the tool's fourth argument, after the
			// three strings.
			System.Boolean arg3 = LuaDLL.luaL_checkboolean(L, 5);
			System.Object[] arg4 = ToLua.CheckObjectArray(L, 6);
			System.String[] arg5 = ToLua.CheckStringArray(L, 7);
			object o = obj.CallInstanceMethod(arg0, arg1, arg2, arg3, arg4, arg5);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallInstanceMethodOverload(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 8);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			// The truncated int in slot 5 sits before the boolean in slot 6. The overload form
			// therefore shifts every later slot by one compared with CallInstanceMethod.
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			System.Boolean arg4 = LuaDLL.luaL_checkboolean(L, 6);
			System.Object[] arg5 = ToLua.CheckObjectArray(L, 7);
			System.String[] arg6 = ToLua.CheckStringArray(L, 8);
			object o = obj.CallInstanceMethodOverload(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallObjectMethod(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			// ToVarObject converts slot 2 without checking it against one expected type. The
			// target can be any value Lua holds, unlike slot 1, which must be the tool.
			object arg0 = ToLua.ToVarObject(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Object[] arg3 = ToLua.CheckObjectArray(L, 5);
			System.String[] arg4 = ToLua.CheckStringArray(L, 6);
			object o = obj.CallObjectMethod(arg0, arg1, arg2, arg3, arg4);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallObjectMethodOverLoad(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			// The target in slot 2 is an unchecked value, as in CallObjectMethod. The truncated
			// int follows in slot 5, ahead of the two arrays.
			object arg0 = ToLua.ToVarObject(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			System.Object[] arg4 = ToLua.CheckObjectArray(L, 6);
			System.String[] arg5 = ToLua.CheckStringArray(L, 7);
			// The C# method called is CallObjectMethodOverLoad, matching the spelling of the
			// registered Lua name.
			object o = obj.CallObjectMethodOverLoad(arg0, arg1, arg2, arg3, arg4, arg5);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallInstanceGenericMethod(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			object arg0 = ToLua.ToVarObject(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Object[] arg3 = ToLua.CheckObjectArray(L, 5);
			System.String[] arg4 = ToLua.CheckStringArray(L, 6);
			// A second string array sits in slot 7, after the first. The generic variants differ
			// from their plain counterparts only by this extra trailing array.
			System.String[] arg5 = ToLua.CheckStringArray(L, 7);
			object o = obj.CallInstanceGenericMethod(arg0, arg1, arg2, arg3, arg4, arg5);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallInstanceGenericMethodOverload(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 8);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			object arg0 = ToLua.ToVarObject(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			// Eight slots are required: the tool, the target value, two strings, a truncated int,
			// an object array and two string arrays.
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			System.Object[] arg4 = ToLua.CheckObjectArray(L, 6);
			System.String[] arg5 = ToLua.CheckStringArray(L, 7);
			System.String[] arg6 = ToLua.CheckStringArray(L, 8);
			object o = obj.CallInstanceGenericMethodOverload(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallStaticGenericMethod(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Object[] arg2 = ToLua.CheckObjectArray(L, 4);
			System.String[] arg3 = ToLua.CheckStringArray(L, 5);
			// The static generic call takes the same two trailing string arrays as the instance
			// generic call, but starts with two strings instead of a target value.
			System.String[] arg4 = ToLua.CheckStringArray(L, 6);
			object o = obj.CallStaticGenericMethod(arg0, arg1, arg2, arg3, arg4);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallStaticGenericMethodOverload(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// The truncated int in slot 4 follows the two strings. Each later slot is one higher
			// than in CallStaticGenericMethod, making seven in all.
			System.Int32 arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			System.Object[] arg3 = ToLua.CheckObjectArray(L, 5);
			System.String[] arg4 = ToLua.CheckStringArray(L, 6);
			System.String[] arg5 = ToLua.CheckStringArray(L, 7);
			object o = obj.CallStaticGenericMethodOverload(arg0, arg1, arg2, arg3, arg4, arg5);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallObjectMethodByType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			object arg0 = ToLua.ToVarObject(L, 2);
			// Slot 3 must hold a System.Type object rather than a name string. For example, a Type
			// returned to Lua by CreateListType or GetTypeByProperty can be passed here.
			System.Type arg1 = (System.Type)ToLua.CheckObject(L, 3, typeof(System.Type));
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			System.Object[] arg4 = ToLua.CheckObjectArray(L, 6);
			System.String[] arg5 = ToLua.CheckStringArray(L, 7);
			object o = obj.CallObjectMethodByType(arg0, arg1, arg2, arg3, arg4, arg5);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		try
		{
			// Three slots are required: the tool and two strings, both forwarded unchanged.
			ToLua.CheckArgsCount(L, 3);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			object o = obj.GetInstance(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetStaticObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// Slot 4 is a boolean between the strings of slots 3 and 5, and the tool receives the
			// four values in stack order.
			System.Boolean arg2 = LuaDLL.luaL_checkboolean(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			object o = obj.GetStaticObject(arg0, arg1, arg2, arg3);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetObjectProperty(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			// Slot 2 is taken through ToVarObject, so the target passed on can be any value, as in
			// the object call wrappers.
			object arg0 = ToLua.ToVarObject(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Boolean arg3 = LuaDLL.luaL_checkboolean(L, 5);
			System.String arg4 = ToLua.CheckString(L, 6);
			object o = obj.GetObjectProperty(arg0, arg1, arg2, arg3, arg4);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateObjectWithParm(IntPtr L)
	{
		try
		{
			// Four slots are required: the tool, a string, an object array and a string array.
			// CreateObjectByTypeWithParm uses the same shape with a Type in place of the string.
			ToLua.CheckArgsCount(L, 4);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Object[] arg1 = ToLua.CheckObjectArray(L, 3);
			System.String[] arg2 = ToLua.CheckStringArray(L, 4);
			object o = obj.CreateObjectWithParm(arg0, arg1, arg2);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateObject(IntPtr L)
	{
		try
		{
			// Two slots are required: the tool and one string. CreateObjectByType has the same
			// shape but needs a System.Type in slot 2.
			ToLua.CheckArgsCount(L, 2);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			object o = obj.CreateObject(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateObjectByTypeWithParm(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			// A Type object is required in slot 2. A plain string there fails the typed check and
			// raises a Lua error through the catch below.
			System.Type arg0 = (System.Type)ToLua.CheckObject(L, 2, typeof(System.Type));
			System.Object[] arg1 = ToLua.CheckObjectArray(L, 3);
			System.String[] arg2 = ToLua.CheckStringArray(L, 4);
			object o = obj.CreateObjectByTypeWithParm(arg0, arg1, arg2);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateObjectByType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.Type arg0 = (System.Type)ToLua.CheckObject(L, 2, typeof(System.Type));
			object o = obj.CreateObjectByType(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetObjectProperty(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			object arg0 = ToLua.ToVarObject(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Boolean arg3 = LuaDLL.luaL_checkboolean(L, 5);
			// Slot 6 is also read with ToVarObject, so the value handed to the tool can be of any
			// type.
			object arg4 = ToLua.ToVarObject(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			obj.SetObjectProperty(arg0, arg1, arg2, arg3, arg4, arg5);
			// Nothing is pushed, so returning 0 gives the Lua caller no results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEnumMemberByInt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			// The int is truncated from the Lua number and is passed along with the string from
			// slot 2.
			System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			object o = obj.GetEnumMemberByInt(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LuafunctionToAction(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			// Slot 2 must be a Lua function, which ToLua wraps as a LuaFunction reference for the
			// tool.
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			System.Action o = obj.LuafunctionToAction(arg0);
			// The tool's System.Action result is pushed back, so Lua receives a delegate object it
			// can pass on to C# members that take an Action.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTypeByMethodParm(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// Slots 4 and 5 are both truncated to ints and are passed after the two strings in
			// stack order.
			System.Int32 arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			// The result is a System.Type. Lua can pass it straight into the Type slot of
			// CallObjectMethodByType or CreateObjectByType.
			System.Type o = obj.GetTypeByMethodParm(arg0, arg1, arg2, arg3);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTypeByMethodReturn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Int32 arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			// The arguments have the same shape as GetTypeByMethodParm, two strings then two
			// truncated ints, and the Type result is pushed the same way.
			System.Type o = obj.GetTypeByMethodReturn(arg0, arg1, arg2, arg3);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTypeByProperty(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// Two strings are forwarded in order, and the Type result is pushed for use in the
			// Type-taking calls.
			System.Type o = obj.GetTypeByProperty(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTypeByField(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Type o = obj.GetTypeByField(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateListType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			// The returned Type can go straight to CreateObjectByType or
			// CreateObjectByTypeWithParm from Lua.
			System.Type o = obj.CreateListType(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateDictionaryType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaReflectionTool obj = (LuaReflectionTool)ToLua.CheckObject(L, 1, typeof(LuaReflectionTool));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// Two strings from slots 2 and 3 are forwarded in order, and the Type result is pushed
			// the same way as CreateListType's.
			System.Type o = obj.CreateDictionaryType(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// No stack slots are read. Whatever LuaReflectionTool.Instance currently returns is
			// pushed as the value of the registered Instance variable.
			ToLua.PushObject(L, LuaReflectionTool.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
