/// <summary>
/// Exposes GameFramework.SoundManager to Lua through the ToLua binding layer. Register declares the
/// class with GameFramework.Manager as its base, then binds Lua-visible names to the static
/// callbacks below, plus one numeric constant, three read-write fields and a read-only Instance.
/// Each callback reads its arguments from the Lua stack by position, with slot 1 holding the
/// SoundManager for instance calls. It then calls the matching C# member, pushes any result and
/// returns the number of values pushed. Exceptions thrown inside a callback are caught and passed
/// to toluaL_exception, which reports them to Lua as errors.
/// </summary>
public class GameFramework_SoundManagerWrap
{
	/// <summary>
	/// Every registration must sit between BeginClass and EndClass. A name added here is the exact
	/// key Lua scripts use, so renaming one here breaks Lua callers even if the C# method keeps its
	/// name.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing Manager as the base type lets Lua lookups that find nothing on SoundManager
		// continue into Manager's bindings, provided Manager is registered as well.
		L.BeginClass(typeof(GameFramework.SoundManager), typeof(GameFramework.Manager), null);
		L.RegFunction("GetEffectVol", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.GetEffectVol));
		L.RegFunction("GetBgVol", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.GetBgVol));
		L.RegFunction("SetEffectVol", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.SetEffectVol));
		L.RegFunction("SetBgVol", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.SetBgVol));
		L.RegFunction("StopBgSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.StopBgSound));
		L.RegFunction("PauseBgSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.PauseBgSound));
		L.RegFunction("ResumeBgSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.ResumeBgSound));
		L.RegFunction("EnableBgSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.EnableBgSound));
		L.RegFunction("DisableBgSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.DisableBgSound));
		L.RegFunction("EnableEffectSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.EnableEffectSound));
		L.RegFunction("DisableEffectSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.DisableEffectSound));
		L.RegFunction("PlayBgSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.PlayBgSound));
		L.RegFunction("PlayEffectSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.PlayEffectSound));
		L.RegFunction("PreloadSoundClip", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.PreloadSoundClip));
		L.RegFunction("PreloadProtoSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.PreloadProtoSound));
		L.RegFunction("Clean", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.Clean));
		L.RegFunction("PlayProtoSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.PlayProtoSound));
		L.RegFunction("PlayVoiceSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.PlayVoiceSound));
		// Lua's == on two SoundManager values is routed to op_Equality, which compares them as
		// UnityEngine.Object.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// The value is a literal, so Lua always reads 0.5 here, whatever the C# side holds.
		L.RegConstant("destroyAudioDelay", 0.5);
		// Each RegVar pairs a getter with a setter, so a field read in Lua calls the get_ callback
		// and an assignment calls the set_ callback.
		L.RegVar("m_curBgSoundPath", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.get_m_curBgSoundPath), new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.set_m_curBgSoundPath));
		L.RegVar("IsEnableBgSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.get_IsEnableBgSound), new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.set_IsEnableBgSound));
		L.RegVar("IsEnableEffectSound", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.get_IsEnableEffectSound), new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.set_IsEnableEffectSound));
		// The setter is null, so Lua can read Instance but has no callback for assigning it.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(GameFramework_SoundManagerWrap.get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetEffectVol(System.IntPtr L)
	{
		int result;
		try
		{
			// A call with the wrong number of arguments, for example GetEffectVol with the colon
			// omitted, fails here before the manager is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			float effectVol = soundManager.GetEffectVol();
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)effectVol);
			result = 1;
		}
		catch (System.Exception e)
		{
			// The returned count from toluaL_exception replaces the normal result, so the caller
			// gets an error instead of a value.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBgVol(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			float bgVol = soundManager.GetBgVol();
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)bgVol);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetEffectVol(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			float arg = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			soundManager.SetEffectVol(arg);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBgVol(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			float arg = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			soundManager.SetBgVol(arg);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int StopBgSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.StopBgSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PauseBgSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.PauseBgSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ResumeBgSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.ResumeBgSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableBgSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.EnableBgSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DisableBgSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.DisableBgSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableEffectSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.EnableEffectSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DisableEffectSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.DisableEffectSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayBgSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			bool isLoop = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			soundManager.PlayBgSound(name, isLoop);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayEffectSound(System.IntPtr L)
	{
		int result;
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// CheckTypes has already confirmed every slot's type, so the branch reads the values
			// with the unchecked ToObject and lua_toboolean.
			if (num == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.SoundManager), typeof(UnityEngine.AudioClip), typeof(bool)))
			{
				GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.AudioClip audioClip = (UnityEngine.AudioClip)LuaInterface.ToLua.ToObject(L, 2);
				bool isLoop = LuaInterface.LuaDLL.lua_toboolean(L, 3);
				UnityEngine.AudioSource o = soundManager.PlayEffectSound(audioClip, isLoop);
				// The returned AudioSource is pushed as a UnityEngine.Object, so Lua receives the
				// source and can keep controlling it.
				LuaInterface.ToLua.Push(L, (UnityEngine.Object)o);
				result = 1;
			}
			else if (num == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(GameFramework.SoundManager), typeof(string), typeof(bool), typeof(bool)))
			{
				GameFramework.SoundManager soundManager2 = (GameFramework.SoundManager)LuaInterface.ToLua.ToObject(L, 1);
				string name = LuaInterface.ToLua.ToString(L, 2);
				bool isLoop2 = LuaInterface.LuaDLL.lua_toboolean(L, 3);
				bool enablePool = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				// The fourth slot is forwarded as the enablePool argument of the string overload.
				UnityEngine.AudioSource o2 = soundManager2.PlayEffectSound(name, isLoop2, enablePool);
				LuaInterface.ToLua.Push(L, (UnityEngine.Object)o2);
				result = 1;
			}
			else
			{
				// Reached for any other count or type combination, such as a number in slot 2, and
				// raises a Lua error naming the method.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: GameFramework.SoundManager.PlayEffectSound");
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PreloadSoundClip(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			soundManager.PreloadSoundClip(path);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PreloadProtoSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			soundManager.PreloadProtoSound(name);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Clean(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			soundManager.Clean();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayProtoSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			System.Func<int> func = null;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 3);
			// Anything that is not a Lua function is required to be a Func<int> userdata, and
			// CheckObject raises an error for other types.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				func = (System.Func<int>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Func<int>));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				// DelegateFactory wraps the Lua function in a C# Func<int>, so SoundManager can
				// call back into Lua through an ordinary delegate.
				func = (DelegateFactory.CreateDelegate(typeof(System.Func<int>), func2) as System.Func<int>);
			}
			soundManager.PlayProtoSound(name, func);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayVoiceSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameFramework.SoundManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			// CheckObject returns the enum boxed as object. It is unboxed through int and then
			// cast back to SoundType before being passed on.
			CONFIG_Sound.SoundPriority.SoundType soundType = (CONFIG_Sound.SoundPriority.SoundType)((int)LuaInterface.ToLua.CheckObject(L, 3, typeof(CONFIG_Sound.SoundPriority.SoundType)));
			bool isLoop = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			soundManager.PlayVoiceSound(path, soundType, isLoop);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool flag = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_curBgSoundPath(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// obj is assigned before the cast and member access, so the catch can tell a nil
			// receiver apart from other failures.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)obj;
			string m_curBgSoundPath = soundManager.m_curBgSoundPath;
			LuaInterface.LuaDLL.lua_pushstring(L, m_curBgSoundPath);
			result = 1;
		}
		catch (System.Exception e)
		{
			// When slot 1 is nil, obj stays null, the member access throws, and Lua sees the
			// nil-index message instead of the raw exception text. Otherwise the exception's own
			// message is used.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_curBgSoundPath on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsEnableBgSound(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)obj;
			bool isEnableBgSound = soundManager.IsEnableBgSound;
			LuaInterface.LuaDLL.lua_pushboolean(L, isEnableBgSound);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsEnableBgSound on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsEnableEffectSound(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)obj;
			bool isEnableEffectSound = soundManager.IsEnableEffectSound;
			LuaInterface.LuaDLL.lua_pushboolean(L, isEnableEffectSound);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsEnableEffectSound on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)GameFramework.SoundManager.Instance);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_curBgSoundPath(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)obj;
			string m_curBgSoundPath = LuaInterface.ToLua.CheckString(L, 2);
			soundManager.m_curBgSoundPath = m_curBgSoundPath;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_curBgSoundPath on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_IsEnableBgSound(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)obj;
			bool isEnableBgSound = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			soundManager.IsEnableBgSound = isEnableBgSound;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsEnableBgSound on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_IsEnableEffectSound(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameFramework.SoundManager soundManager = (GameFramework.SoundManager)obj;
			bool isEnableEffectSound = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			soundManager.IsEnableEffectSound = isEnableEffectSound;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsEnableEffectSound on a nil value" : e.Message);
		}
		return result;
	}
}
