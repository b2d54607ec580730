/*
 * Exposes the static methods of Magic.MagicPart to Lua through ToLua. Register declares the class
 * on a LuaState and maps each Lua name to a callback here. Each callback reads its arguments from
 * the Lua stack by position, checks their count and types, calls the matching C# method, and
 * returns how many values it pushed. Any exception goes to toluaL_exception, which raises it as a
 * Lua error. Because arguments are matched only by position, the local variable names need not
 * match the C# parameter names.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Magic_MagicPartWrap
{
    /// <summary>
    /// Every registration must sit between BeginClass and EndClass, and the class is registered
    /// with object as its base type.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(Magic.MagicPart), typeof(object), null);
        L.RegFunction("UpdateMagicPartWithDefaultID", UpdateMagicPartWithDefaultID);
        L.RegFunction("UpdateMagicPartWithMagicModelID", UpdateMagicPartWithMagicModelID);
        L.RegFunction("ShowUnknowMagic", ShowUnknowMagic);
        L.RegFunction("UpdateMagicPartWithMagicItem", UpdateMagicPartWithMagicItem);
        L.RegFunction("RunClickEvent", RunClickEvent);
        L.RegFunction("ClickToShowMagicWeapon", ClickToShowMagicWeapon);
        L.RegFunction("ClickHandler", ClickHandler);
        // New builds an instance even though every other registered method is static, and
        // __tostring uses ToLua's default string conversion.
        L.RegFunction("New", _CreateMagic_MagicPart);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    /// <summary>
    /// The MonoPInvokeCallback attribute lets this method be handed to the native Lua library as a
    /// callback under ahead-of-time compilation.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateMagic_MagicPart(IntPtr L)
    {
        try
        {
            // Only a call with zero arguments constructs; it pushes one object and returns 1 as
            // the result count.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                Magic.MagicPart obj = new Magic.MagicPart();
                ToLua.PushObject(L, obj);
                return 1;
            }
            // Any other argument count raises a Lua error through luaL_throw.
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Magic.MagicPart.New");
        }
        catch (Exception e)
        {
            // The exception is turned into a Lua error, and its return value is handed back as the
            // callback's result.
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int UpdateMagicPartWithDefaultID(IntPtr L)
    {
        try
        {
            // Exactly six arguments are required, so Lua callers must pass all three paths even
            // though the C# method has defaults.
            ToLua.CheckArgsCount(L, 6);
            // Lua numbers are cast to int by truncation, so 3.7 becomes 3 and -1.5 becomes -1. The
            // first number is passed as magicModelID and the second as level, and the strings at
            // positions 4 to 6 go to iconPath, rankPath and levelPath.
            int imageID = (int)LuaDLL.luaL_checknumber(L, 1);
            int magicID = (int)LuaDLL.luaL_checknumber(L, 2);
            GameObject imageRoot = (GameObject)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
            string materialName = ToLua.CheckString(L, 4);
            string iconName = ToLua.CheckString(L, 5);
            string text = ToLua.CheckString(L, 6);
            Magic.MagicPart.UpdateMagicPartWithDefaultID(imageID, magicID, imageRoot, materialName, iconName, text);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int UpdateMagicPartWithMagicModelID(IntPtr L)
    {
        try
        {
            // Same six-argument layout as above: positions 1 and 2 become magicModelID and level,
            // position 3 is the root, and positions 4 to 6 are the three child paths.
            ToLua.CheckArgsCount(L, 6);
            int imageID = (int)LuaDLL.luaL_checknumber(L, 1);
            int magicModelID = (int)LuaDLL.luaL_checknumber(L, 2);
            GameObject imageRoot = (GameObject)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
            string materialName = ToLua.CheckString(L, 4);
            string iconName = ToLua.CheckString(L, 5);
            string text = ToLua.CheckString(L, 6);
            Magic.MagicPart.UpdateMagicPartWithMagicModelID(imageID, magicModelID, imageRoot, materialName, iconName, text);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ShowUnknowMagic(IntPtr L)
    {
        try
        {
            // Five arguments are required: the root followed by four strings, passed in order to
            // iconPath, rankPath, levelPath and magicBottom.
            ToLua.CheckArgsCount(L, 5);
            GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            string imageResource = ToLua.CheckString(L, 2);
            string iconResource = ToLua.CheckString(L, 3);
            string imageMaterial = ToLua.CheckString(L, 4);
            string iconMaterial = ToLua.CheckString(L, 5);
            Magic.MagicPart.ShowUnknowMagic(go, imageResource, iconResource, imageMaterial, iconMaterial);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int UpdateMagicPartWithMagicItem(IntPtr L)
    {
        try
        {
            // Position 1 must be a tagItemData object and position 2 the root. Positions 3 to 5
            // are the icon, rank and level paths.
            ToLua.CheckArgsCount(L, 5);
            tagItemData itemData = (tagItemData)ToLua.CheckObject(L, 1, typeof(tagItemData));
            GameObject imageRoot = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            string materialName3D = ToLua.CheckString(L, 3);
            string materialNameSD = ToLua.CheckString(L, 4);
            string text = ToLua.CheckString(L, 5);
            Magic.MagicPart.UpdateMagicPartWithMagicItem(itemData, imageRoot, materialName3D, materialNameSD, text);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RunClickEvent(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            string eventName = ToLua.CheckString(L, 2);
            EventDelegate.Callback callback = null;
            // The callback may be a plain Lua function, which DelegateFactory wraps into an
            // EventDelegate.Callback, or an object already of that delegate type.
            LuaTypes funcType = LuaDLL.lua_type(L, 3);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                callback = (EventDelegate.Callback)ToLua.CheckObject(L, 3, typeof(EventDelegate.Callback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 3);
                callback = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func) as EventDelegate.Callback;
            }

            Magic.MagicPart.RunClickEvent(go, eventName, callback);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ClickToShowMagicWeapon(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Chooses between the two C# overloads by argument count and types: either one
            // UIButton, or a GameObject plus a child-name string.
            if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(UIButton)))
            {
                // ToObject is used without further checks because TypeChecker has already
                // confirmed the types.
                UIButton btn = (UIButton)ToLua.ToObject(L, 1);
                Magic.MagicPart.ClickToShowMagicWeapon(btn);
                return 0;
            }
            else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameObject), typeof(string)))
            {
                GameObject go = (GameObject)ToLua.ToObject(L, 1);
                string resItemData = ToLua.ToString(L, 2);
                Magic.MagicPart.ClickToShowMagicWeapon(go, resItemData);
                return 0;
            }
            else
            {
                // Any other count or mix of types raises a Lua error that names the method.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: Magic.MagicPart.ClickToShowMagicWeapon");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ClickHandler(IntPtr L)
    {
        try
        {
            // Uses the same callback handling as RunClickEvent, with the button at position 1 and
            // the callback at position 2.
            ToLua.CheckArgsCount(L, 2);
            UIButton btn = (UIButton)ToLua.CheckUnityObject(L, 1, typeof(UIButton));
            EventDelegate.Callback handler = null;
            LuaTypes funcType = LuaDLL.lua_type(L, 2);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                handler = (EventDelegate.Callback)ToLua.CheckObject(L, 2, typeof(EventDelegate.Callback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                handler = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func) as EventDelegate.Callback;
            }

            Magic.MagicPart.ClickHandler(btn, handler);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
