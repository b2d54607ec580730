/*
 * Exposes the System.Reflection.ParameterAttributes enum to Lua through a LuaState. Register opens
 * an enum table and binds each named member as a read-only variable whose getter pushes that
 * constant. It also adds an IntToEnum conversion function and then closes the table. The
 * registrations must stay between BeginEnum and EndEnum so they attach to this enum. Every
 * callback leaves one value on the Lua stack and returns 1, the number of results Lua receives.
 */
using LuaInterface;

public class System_Reflection_ParameterAttributesWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(System.Reflection.ParameterAttributes));
		// Passing null as the setter makes each name read-only from Lua.
		L.RegVar("None", get_None, null);
		L.RegVar("In", get_In, null);
		L.RegVar("Out", get_Out, null);
		L.RegVar("Lcid", get_Lcid, null);
		L.RegVar("Retval", get_Retval, null);
		L.RegVar("Optional", get_Optional, null);
		L.RegVar("ReservedMask", get_ReservedMask, null);
		L.RegVar("HasDefault", get_HasDefault, null);
		L.RegVar("HasFieldMarshal", get_HasFieldMarshal, null);
		L.RegVar("Reserved3", get_Reserved3, null);
		L.RegVar("Reserved4", get_Reserved4, null);
		// Lets Lua turn a plain number into this enum, for example 3 for the combined flags In and
		// Out.
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	/// <summary>
	/// Marks the static method as callable from native Lua code on AOT platforms, where managed
	/// delegates need this attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_None(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_In(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.In);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_Out(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.Out);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_Lcid(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.Lcid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_Retval(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.Retval);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_Optional(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.Optional);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_ReservedMask(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.ReservedMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_HasDefault(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.HasDefault);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_HasFieldMarshal(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.HasFieldMarshal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_Reserved3(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.Reserved3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int get_Reserved4(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, System.Reflection.ParameterAttributes.Reserved4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int IntToEnum(System.IntPtr L)
	{
		// Reads the first argument as a double. The int cast truncates it, so 3.7 becomes 3, and a
		// non-number reads as 0, which is None.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// There is no range check, so any int is accepted, including values with no named member.
		System.Reflection.ParameterAttributes o = (System.Reflection.ParameterAttributes)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
