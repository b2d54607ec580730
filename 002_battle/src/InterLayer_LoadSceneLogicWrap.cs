/*
 * Binds InterLayer.LoadSceneLogic to Lua as a class: New builds an instance, Show is called
 * statically, and Init is called on an instance passed as the first argument. Each binding
 * validates its arguments by position and wraps Lua functions into the delegate types the C#
 * methods expect. Exceptions are converted into Lua errors.
 */
using System;
using LuaInterface;

public class InterLayer_LoadSceneLogicWrap
{
	public static void Register(LuaState L)
	{
		// Registers the class with System.Object as its base. __tostring uses ToLua's default
		// object-to-string conversion.
		L.BeginClass(typeof(InterLayer.LoadSceneLogic), typeof(System.Object));
		L.RegFunction("Show", Show);
		L.RegFunction("Init", Init);
		L.RegFunction("New", _CreateInterLayer_LoadSceneLogic);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateInterLayer_LoadSceneLogic(IntPtr L)
	{
		try
		{
			// Only a call with zero arguments constructs an object. For example,
			// LoadSceneLogic.New(1) has a stack top of 1 and gets the invalid-arguments error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				InterLayer.LoadSceneLogic obj = new InterLayer.LoadSceneLogic();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: InterLayer.LoadSceneLogic.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			// Show is static, so slot 1 is the scene name rather than an instance. Slot 2 must be
			// a boolean, and slots 3 to 5 are callbacks.
			ToLua.CheckArgsCount(L, 5);
			string sceneName = ToLua.CheckString(L, 1);
			bool isNeedNotice = LuaDLL.luaL_checkboolean(L, 2);
			System.Action loadingCompleted = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				loadingCompleted = (System.Action)ToLua.CheckObject(L, 3, typeof(System.Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				loadingCompleted = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			// The two progress callbacks use InterLayer.SceneLoadingEvent, so a Lua function here
			// is wrapped as that delegate type rather than as a plain Action.
			InterLayer.SceneLoadingEvent loadingUpdate = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				loadingUpdate = (InterLayer.SceneLoadingEvent)ToLua.CheckObject(L, 4, typeof(InterLayer.SceneLoadingEvent));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				loadingUpdate = DelegateFactory.CreateDelegate(typeof(InterLayer.SceneLoadingEvent), func) as InterLayer.SceneLoadingEvent;
			}

			InterLayer.SceneLoadingEvent unityLoadingUpdate = null;
			LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				unityLoadingUpdate = (InterLayer.SceneLoadingEvent)ToLua.CheckObject(L, 5, typeof(InterLayer.SceneLoadingEvent));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 5);
				unityLoadingUpdate = DelegateFactory.CreateDelegate(typeof(InterLayer.SceneLoadingEvent), func) as InterLayer.SceneLoadingEvent;
			}

			InterLayer.LoadSceneLogic.Show(sceneName, isNeedNotice, loadingCompleted, loadingUpdate, unityLoadingUpdate);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Init is an instance method, so slot 1 is the LoadSceneLogic object, as in
			// obj:Init(name, flag, done) from Lua. This shifts every other argument one slot to
			// the right compared with Show.
			ToLua.CheckArgsCount(L, 4);
			InterLayer.LoadSceneLogic obj = (InterLayer.LoadSceneLogic)ToLua.CheckObject(L, 1, typeof(InterLayer.LoadSceneLogic));
			string sceneName = ToLua.CheckString(L, 2);
			bool isNeedNotice = LuaDLL.luaL_checkboolean(L, 3);
			System.Action loadingCompleted = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				loadingCompleted = (System.Action)ToLua.CheckObject(L, 4, typeof(System.Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				loadingCompleted = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			obj.Init(sceneName, isNeedNotice, loadingCompleted);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
