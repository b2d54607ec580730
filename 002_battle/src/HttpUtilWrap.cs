/*
 * Exposes the static HttpUtil helpers to Lua as a global library named HttpUtil. Each bound
 * function checks the exact number of Lua arguments, reads them from the Lua stack by position,
 * calls the matching HttpUtil method and pushes any result back. A callback argument may be a Lua
 * function, which DelegateFactory wraps in a delegate of the expected type, or an existing object
 * of that delegate type. A C# exception is turned into a Lua error by toluaL_exception instead of
 * escaping into native code.
 */
using System;
using LuaInterface;

public class HttpUtilWrap
{
	/// <summary>
	/// Must run against a LuaState before Lua code uses HttpUtil. The RegFunction calls only land
	/// in the library because they sit between BeginStaticLibs and EndStaticLibs, and the string
	/// given to each is the name Lua calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("HttpUtil");
		L.RegFunction("VerifyHttpUrl", VerifyHttpUrl);
		L.RegFunction("DownloadFile", DownloadFile);
		L.RegFunction("NewDownloadFile", NewDownloadFile);
		L.RegFunction("IsWifi", IsWifi);
		L.RegFunction("LuaDownloadFile", LuaDownloadFile);
		L.RegFunction("ThreadDownloadFile", ThreadDownloadFile);
		L.RegFunction("ThreadRequestHttp", ThreadRequestHttp);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int VerifyHttpUrl(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string url = ToLua.CheckString(L, 1);
			bool o = HttpUtil.VerifyHttpUrl(url);
			LuaDLL.lua_pushboolean(L, o);

			// Returning 1 tells Lua that one value, the pushed boolean, is the call's result.
			return 1;
		}
		catch(Exception e)
		{
			// The caught exception becomes a Lua error, so a wrong argument count or type surfaces
			// in the Lua caller instead of crossing into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	//http下载
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DownloadFile(IntPtr L)
	{
		try
		{
			// Lua must pass exactly five values: url, local path, md5 string, then two callbacks.
			// A count mismatch throws and is reported as a Lua error.
			ToLua.CheckArgsCount(L, 5);
			string url = ToLua.CheckString(L, 1);
			string localFullPath = ToLua.CheckString(L, 2);
			string md5 = ToLua.CheckString(L, 3);
			System.Action<long> process = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 4);

			// If slot 4 is not a Lua function, it goes through CheckObject, which must yield an
			// Action<long>. A Lua function is instead wrapped by DelegateFactory so C# can invoke
			// it. Slot 5 below follows the same rule.
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				process = (System.Action<long>)ToLua.CheckObject(L, 4, typeof(System.Action<long>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				process = DelegateFactory.CreateDelegate(typeof(System.Action<long>), func) as System.Action<long>;
			}

			System.Action<long> statsSizeEvt = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 5);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				statsSizeEvt = (System.Action<long>)ToLua.CheckObject(L, 5, typeof(System.Action<long>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 5);
				statsSizeEvt = DelegateFactory.CreateDelegate(typeof(System.Action<long>), func) as System.Action<long>;
			}

			bool o = HttpUtil.DownloadFile(url, localFullPath, md5, process, statsSizeEvt);
			LuaDLL.lua_pushboolean(L, o);

			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewDownloadFile(IntPtr L)
	{
		try
		{
			// Takes the same five arguments as DownloadFile, in the same order and with the same
			// callback handling. Only the HttpUtil method called differs.
			ToLua.CheckArgsCount(L, 5);
			string url = ToLua.CheckString(L, 1);
			string localFullPath = ToLua.CheckString(L, 2);
			string md5 = ToLua.CheckString(L, 3);
			System.Action<long> process = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 4);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				process = (System.Action<long>)ToLua.CheckObject(L, 4, typeof(System.Action<long>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				process = DelegateFactory.CreateDelegate(typeof(System.Action<long>), func) as System.Action<long>;
			}

			System.Action<long> statsSizeEvt = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 5);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				statsSizeEvt = (System.Action<long>)ToLua.CheckObject(L, 5, typeof(System.Action<long>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 5);
				statsSizeEvt = DelegateFactory.CreateDelegate(typeof(System.Action<long>), func) as System.Action<long>;
			}

			bool o = HttpUtil.NewDownloadFile(url, localFullPath, md5, process, statsSizeEvt);
			LuaDLL.lua_pushboolean(L, o);

			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	//http是否Wifi连接
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsWifi(IntPtr L)
	{
		try
		{
			// Zero arguments are required, so calling HttpUtil.IsWifi with any argument raises a
			// Lua error.
			ToLua.CheckArgsCount(L, 0);
			bool o = HttpUtil.IsWifi();
			LuaDLL.lua_pushboolean(L, o);

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LuaDownloadFile(IntPtr L)
	{
		try
		{
			// Four arguments: url, local path, then two Action<object> callbacks in slots 3 and 4.
			// Each callback is accepted either as a Lua function or as an existing delegate.
			ToLua.CheckArgsCount(L, 4);
			string url = ToLua.CheckString(L, 1);
			string localFullPath = ToLua.CheckString(L, 2);
			System.Action<object> process = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				process = (System.Action<object>)ToLua.CheckObject(L, 3, typeof(System.Action<object>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				process = DelegateFactory.CreateDelegate(typeof(System.Action<object>), func) as System.Action<object>;
			}

			System.Action<object> End = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				End = (System.Action<object>)ToLua.CheckObject(L, 4, typeof(System.Action<object>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				End = DelegateFactory.CreateDelegate(typeof(System.Action<object>), func) as System.Action<object>;
			}

			HttpUtil.LuaDownloadFile(url, localFullPath, process, End);
			// Nothing is pushed, so the Lua call itself returns no values.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ThreadDownloadFile(IntPtr L)
	{
		try
		{
			// Argument layout and callback conversion match LuaDownloadFile exactly; only the
			// HttpUtil method called differs.
			ToLua.CheckArgsCount(L, 4);
			string url = ToLua.CheckString(L, 1);
			string localFullPath = ToLua.CheckString(L, 2);
			System.Action<object> process = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				process = (System.Action<object>)ToLua.CheckObject(L, 3, typeof(System.Action<object>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				process = DelegateFactory.CreateDelegate(typeof(System.Action<object>), func) as System.Action<object>;
			}

			System.Action<object> End = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				End = (System.Action<object>)ToLua.CheckObject(L, 4, typeof(System.Action<object>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				End = DelegateFactory.CreateDelegate(typeof(System.Action<object>), func) as System.Action<object>;
			}

			HttpUtil.ThreadDownloadFile(url, localFullPath, process, End);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ThreadRequestHttp(IntPtr L)
	{
		try
		{
			// Three arguments: url, a post data string and one Action<object> callback in slot 3.
			ToLua.CheckArgsCount(L, 3);
			string url = ToLua.CheckString(L, 1);
			string postData = ToLua.CheckString(L, 2);
			System.Action<object> end = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				end = (System.Action<object>)ToLua.CheckObject(L, 3, typeof(System.Action<object>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				end = DelegateFactory.CreateDelegate(typeof(System.Action<object>), func) as System.Action<object>;
			}

			HttpUtil.ThreadRequestHttp(url, postData, end);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
