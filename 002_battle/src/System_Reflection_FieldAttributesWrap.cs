/*
 * Exposes the System.Reflection.FieldAttributes enum to Lua scripts through the ToLua binding.
 * Register opens an enum table on the LuaState and binds each named member as a read-only variable
 * whose getter pushes that enum value. It then adds an IntToEnum conversion function and closes
 * the table. Every getter is a Lua-callable static function that pushes exactly one value and
 * returns 1, the number of results Lua takes from the stack.
 */
using System;
using LuaInterface;
using System.Reflection;

public class System_Reflection_FieldAttributesWrap
{
    public static void Register(LuaState L)
    {
        // BeginEnum opens the scope for this enum type; the RegVar and RegFunction calls that
        // follow are made inside it until EndEnum closes it.
        L.BeginEnum(typeof(System.Reflection.FieldAttributes));
        // Every entry passes null as the setter, so Lua scripts can read these names but are given
        // no way to assign them.
        L.RegVar("FieldAccessMask", get_FieldAccessMask, null);
        L.RegVar("PrivateScope", get_PrivateScope, null);
        L.RegVar("Private", get_Private, null);
        L.RegVar("FamANDAssem", get_FamANDAssem, null);
        L.RegVar("Assembly", get_Assembly, null);
        L.RegVar("Family", get_Family, null);
        L.RegVar("FamORAssem", get_FamORAssem, null);
        L.RegVar("Public", get_Public, null);
        L.RegVar("Static", get_Static, null);
        L.RegVar("InitOnly", get_InitOnly, null);
        L.RegVar("Literal", get_Literal, null);
        L.RegVar("NotSerialized", get_NotSerialized, null);
        L.RegVar("HasFieldRVA", get_HasFieldRVA, null);
        L.RegVar("SpecialName", get_SpecialName, null);
        L.RegVar("RTSpecialName", get_RTSpecialName, null);
        L.RegVar("HasFieldMarshal", get_HasFieldMarshal, null);
        L.RegVar("PinvokeImpl", get_PinvokeImpl, null);
        L.RegVar("HasDefault", get_HasDefault, null);
        L.RegVar("ReservedMask", get_ReservedMask, null);
        // IntToEnum is the way back from a plain Lua number to a FieldAttributes value, for
        // example after a script has worked with the flags numerically.
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
    }

    /// <summary>
    /// MonoPInvokeCallback marks this static method as a LuaCSFunction callback so native Lua code
    /// can invoke it on ahead-of-time compiled platforms; each getter below carries the same
    /// attribute.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FieldAccessMask(IntPtr L)
    {
        // ToLua.Push puts the enum value on the Lua stack, and the return value of 1 tells Lua
        // that one result is waiting there.
        ToLua.Push(L, System.Reflection.FieldAttributes.FieldAccessMask);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PrivateScope(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.PrivateScope);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Private(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.Private);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FamANDAssem(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.FamANDAssem);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Assembly(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.Assembly);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Family(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.Family);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FamORAssem(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.FamORAssem);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Public(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.Public);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Static(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.Static);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InitOnly(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.InitOnly);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Literal(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.Literal);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NotSerialized(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.NotSerialized);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HasFieldRVA(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.HasFieldRVA);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SpecialName(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.SpecialName);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RTSpecialName(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.RTSpecialName);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HasFieldMarshal(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.HasFieldMarshal);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PinvokeImpl(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.PinvokeImpl);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HasDefault(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.HasDefault);
        return 1;
    }


    /// <summary>
    /// FieldAccessMask and ReservedMask are bit masks rather than single flags, so a script can use
    /// them to isolate a group of bits in a combined value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ReservedMask(IntPtr L)
    {
        ToLua.Push(L, System.Reflection.FieldAttributes.ReservedMask);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber reads argument 1 as a double, and the int cast truncates toward zero, so
        // 3.7 becomes 3.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // The cast does no range check, so any int is accepted as-is, including flag combinations
        // and values that match no named member.
        System.Reflection.FieldAttributes o = (System.Reflection.FieldAttributes)arg0;
		// The converted value goes back to Lua as the single result.
		ToLua.Push(L, o);
		return 1;
    }
}
