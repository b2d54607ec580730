/*
 * Exposes ModelCreater's static methods to Lua through ToLua. Register maps each Lua name to a
 * callback here. Each callback checks the argument count and types on the Lua stack, calls the C#
 * method, pushes any returned GameObject, and returns the number of pushed values. Exceptions are
 * turned into Lua errors through toluaL_exception. Arguments are passed on only by position, and
 * CreateWingFashion is the one entry that chooses between overloads at run time.
 */
using System;
using LuaInterface;
using UnityEngine;
using FashionService;

public class ModelCreaterWrap
{
    /// <summary>
    /// All names must be registered between BeginClass and EndClass.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(ModelCreater), typeof(object), null);
        L.RegFunction("CreateRoleAndPetModelWithDefault", CreateRoleAndPetModelWithDefault);
        L.RegFunction("DeletePet", DeletePet);
        L.RegFunction("CreatePet", CreatePet);
        L.RegFunction("CreateRoleModelWithDefault", CreateRoleModelWithDefault);
        L.RegFunction("ReturnToModelPool", ReturnToModelPool);
        L.RegFunction("CreatModelFromPool", CreatModelFromPool);
        L.RegFunction("CreateWingFashion", CreateWingFashion);
        L.RegFunction("CreateMagicModel", CreateMagicModel);
        L.RegFunction("New", _CreateModelCreater);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateModelCreater(IntPtr L)
    {
        try
        {
            // Only a zero-argument call constructs; it pushes one object and reports one result.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                ModelCreater obj = new ModelCreater();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ModelCreater.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreateRoleAndPetModelWithDefault(IntPtr L)
    {
        try
        {
            // Six arguments are required, and the number at position 2 is passed as
            // defaultModelID.
            ToLua.CheckArgsCount(L, 6);
            FashionUsed slotFU = (FashionUsed)ToLua.CheckObject(L, 1, typeof(FashionUsed));
            // The cast truncates, so 1001.9 becomes 1001.
            int parentAttachPoint = (int)LuaDLL.luaL_checknumber(L, 2);
            GameObject parent = (GameObject)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
            // Career, sex and view ID arrive as enum objects checked by CheckObject, not as plain
            // numbers.
            eCareerType career = (eCareerType)ToLua.CheckObject(L, 4, typeof(eCareerType));
            eSex sex = (eSex)ToLua.CheckObject(L, 5, typeof(eSex));
            ViewID viewID = (ViewID)ToLua.CheckObject(L, 6, typeof(ViewID));
            GameObject model = ModelCreater.CreateRoleAndPetModelWithDefault(slotFU, parentAttachPoint, parent, career, sex, viewID);
            // Only the role model is pushed; the pet created alongside it is not returned to Lua.
            ToLua.Push(L, model);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DeletePet(IntPtr L)
    {
        try
        {
            // Takes the role GameObject whose "pet" child goes back to the pool.
            ToLua.CheckArgsCount(L, 1);
            GameObject role = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            ModelCreater.DeletePet(role);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreatePet(IntPtr L)
    {
        try
        {
            // Takes fashion data, the parent GameObject and the view ID. The pushed pet is nil
            // when the fashion has no pet model.
            ToLua.CheckArgsCount(L, 3);
            FashionUsed fu = (FashionUsed)ToLua.CheckObject(L, 1, typeof(FashionUsed));
            GameObject role = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            ViewID viewId = (ViewID)ToLua.CheckObject(L, 3, typeof(ViewID));
            GameObject pet = ModelCreater.CreatePet(fu, role, viewId);
            ToLua.Push(L, pet);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreateRoleModelWithDefault(IntPtr L)
    {
        try
        {
            // Like the role-and-pet entry but without the view ID: five arguments, with position 2
            // as defaultModelID.
            ToLua.CheckArgsCount(L, 5);
            FashionUsed slotFU = (FashionUsed)ToLua.CheckObject(L, 1, typeof(FashionUsed));
            int parentAttachPoint = (int)LuaDLL.luaL_checknumber(L, 2);
            GameObject parent = (GameObject)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
            eCareerType career = (eCareerType)ToLua.CheckObject(L, 4, typeof(eCareerType));
            eSex sex = (eSex)ToLua.CheckObject(L, 5, typeof(eSex));
            GameObject model = ModelCreater.CreateRoleModelWithDefault(slotFU, parentAttachPoint, parent, career, sex);
            ToLua.Push(L, model);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ReturnToModelPool(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            GameObject model = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            GameObject newModel = ModelCreater.ReturnToModelPool(model);
            // ReturnToModelPool always yields null, so Lua always receives nil and can assign it
            // over its own reference.
            ToLua.Push(L, newModel);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreatModelFromPool(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            GameObject role = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            // The number at position 2 is used as the model ID in the prefab path.
            int parentAttachPoint = (int)LuaDLL.luaL_checknumber(L, 2);
            GameObject newRole = ModelCreater.CreatModelFromPool(role, parentAttachPoint);
            ToLua.Push(L, newRole);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreateWingFashion(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Two arguments select the overload that reads the wing ID and action from fashion
            // data; three select the one that takes an explicit ID and action name.
            if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameObject), typeof(FashionUsed)))
            {
                GameObject model = (GameObject)ToLua.ToObject(L, 1);
                FashionUsed slotFU = (FashionUsed)ToLua.ToObject(L, 2);
                ModelCreater.CreateWingFashion(model, slotFU);
                return 0;
            }
            else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(GameObject), typeof(int), typeof(string)))
            {
                GameObject model = (GameObject)ToLua.ToObject(L, 1);
                // The number at position 2 becomes modelID and the string at position 3 the wing
                // action name. lua_tonumber needs no check here because TypeChecker has already
                // confirmed the types.
                int enhanceLevel = (int)LuaDLL.lua_tonumber(L, 2);
                string wingUID = ToLua.ToString(L, 3);
                ModelCreater.CreateWingFashion(model, enhanceLevel, wingUID);
                return 0;
            }
            else
            {
                // Any other count or mix of types raises a Lua error that names the method.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: ModelCreater.CreateWingFashion");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreateMagicModel(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            GameObject target = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            // A value of 0 only removes the existing "magic" child.
            int modelID = (int)LuaDLL.luaL_checknumber(L, 2);
            ModelCreater.CreateMagicModel(target, modelID);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
