/*
 * Exposes the static loading and lookup API of CONFIG_RedPoint.RedPointMap, and the read-only
 * fields of its rows, to Lua through ToLua. Register must run against a LuaState first; it binds
 * each Lua-visible name to one of the static callbacks below. Each callback reads its arguments
 * off the raw Lua stack, picks an overload by argument count and runtime type, and forwards the
 * call to RedPointMap. It then pushes any result and returns the number of values it pushed. Every
 * callback catches its exceptions and turns them into Lua errors through toluaL_exception, and Lua
 * functions passed as callbacks are wrapped into .NET delegates by DelegateFactory.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using LumenWorks.Framework.IO.Csv;
using System.IO;

public class CONFIG_RedPoint_RedPointMapWrap
{
    /// <summary>
    /// Every RegFunction and RegVar call has to sit between BeginClass and EndClass to land on this
    /// class's Lua table. Common.MachineBase is given as the base type, and the trailing null names
    /// no outer type.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(CONFIG_RedPoint.RedPointMap), typeof(Common.MachineBase),null);
        L.RegFunction("Load", Load);
        L.RegFunction("Create", Create);
        L.RegFunction("CreateByMeta", CreateByMeta);
        L.RegFunction("CustomLoader", CustomLoader);
        L.RegFunction("UnLoad", UnLoad);
        L.RegFunction("LoadAsyn", LoadAsyn);
        L.RegFunction("GetByKey", GetByKey);
        L.RegFunction("Get", Get);
        L.RegFunction("Keys", Keys);
        L.RegFunction("Values", Values);
        L.RegFunction("GetRedPointTypeById", GetRedPointTypeById);
        L.RegFunction("GetRedPointTypeByIndex", GetRedPointTypeByIndex);
        // "New" is the Lua-side constructor, and __tostring routes to ToLua's default string
        // conversion of the wrapped object.
        L.RegFunction("New", _CreateCONFIG_RedPoint_RedPointMap);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // A null setter makes each of these read-only from Lua. The getters for cfgfilename and
        // Headers read static members and ignore the stack, while the other three expect a
        // RedPointMap instance at stack index 1.
        L.RegVar("cfgfilename", get_cfgfilename, null);
        L.RegVar("RedPointTypeField", get_RedPointTypeField, null);
        L.RegVar("RedPointId", get_RedPointId, null);
        L.RegVar("relativeChain", get_relativeChain, null);
        L.RegVar("Headers", get_Headers, null);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateCONFIG_RedPoint_RedPointMap(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Any other argument count, such as New() with no arguments, falls through to
            // luaL_throw.
            if (count == 1)
            {
                ConfigHelper.Adapter arg0 = (ConfigHelper.Adapter)ToLua.CheckObject(L, 1, typeof(ConfigHelper.Adapter));
                CONFIG_RedPoint.RedPointMap obj = new CONFIG_RedPoint.RedPointMap(arg0);
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CONFIG_RedPoint.RedPointMap.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Load(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                CONFIG_RedPoint.RedPointMap.Load();
                return 0;
            }
            else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(TextReader)))
            {
                TextReader arg0 = (TextReader)ToLua.ToObject(L, 1);
                CONFIG_RedPoint.RedPointMap.Load(arg0);
                return 0;
            }
            else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(IEnumerable<ConfigHelper.Adapter>)))
            {
                IEnumerable<ConfigHelper.Adapter> arg0 = (IEnumerable<ConfigHelper.Adapter>)ToLua.ToObject(L, 1);
                CONFIG_RedPoint.RedPointMap.Load(arg0);
                return 0;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: CONFIG_RedPoint.RedPointMap.Load");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Create(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                Dictionary<System.String,CONFIG_RedPoint.RedPointMap> o = CONFIG_RedPoint.RedPointMap.Create();
                ToLua.PushObject(L, o);
                return 1;
            }
            else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(TextReader)))
            {
                TextReader arg0 = (TextReader)ToLua.ToObject(L, 1);
                Dictionary<System.String,CONFIG_RedPoint.RedPointMap> o = CONFIG_RedPoint.RedPointMap.Create(arg0);
                ToLua.PushObject(L, o);
                return 1;
            }
            else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(IEnumerable<ConfigHelper.Adapter>)))
            {
                IEnumerable<ConfigHelper.Adapter> arg0 = (IEnumerable<ConfigHelper.Adapter>)ToLua.ToObject(L, 1);
                Dictionary<System.String,CONFIG_RedPoint.RedPointMap> o = CONFIG_RedPoint.RedPointMap.Create(arg0);
                ToLua.PushObject(L, o);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: CONFIG_RedPoint.RedPointMap.Create");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateByMeta(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>)))
            {
                Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> _loadLine; LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

                // A value in this slot that is not a Lua function is taken as an existing delegate
                // object. A Lua function is wrapped so that C# can invoke it with the three Action
                // arguments.
                if (funcType1 != LuaTypes.LUA_TFUNCTION)
                {
                    _loadLine = (Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>)ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaFunction func = ToLua.ToLuaFunction(L, 1);
                    _loadLine = DelegateFactory.CreateDelegate(typeof(System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>), func) as Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>;
                }
                CONFIG_RedPoint.RedPointMap.CreateByMeta(_loadLine);
                return 0;
            }
            else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>)))
            {
                string str = ToLua.ToString(L, 1);
                Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> _loadLine; LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

                if (funcType2 != LuaTypes.LUA_TFUNCTION)
                {
                    _loadLine = (Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>)ToLua.ToObject(L, 2);
                }
                else
                {
                    LuaFunction func = ToLua.ToLuaFunction(L, 2);
                    _loadLine = DelegateFactory.CreateDelegate(typeof(System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>), func) as Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>;
                }
                CONFIG_RedPoint.RedPointMap.CreateByMeta(str, _loadLine);
                return 0;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: CONFIG_RedPoint.RedPointMap.CreateByMeta");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CustomLoader(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            TextReader arg0 = (TextReader)ToLua.CheckObject(L, 1, typeof(TextReader));
            Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> arg1; LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

            if (funcType2 != LuaTypes.LUA_TFUNCTION)
            {
                // If slot 2 is not a Lua function, CheckObject insists on an Action delegate of
                // the matching signature.
                arg1 = (Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>)ToLua.CheckObject(L, 2, typeof(Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>), func) as Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int>;
            }
            CONFIG_RedPoint.RedPointMap.CustomLoader(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnLoad(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            Dictionary<System.String,CONFIG_RedPoint.RedPointMap> o = CONFIG_RedPoint.RedPointMap.UnLoad();
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadAsyn(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Action arg0; LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

            if (funcType1 != LuaTypes.LUA_TFUNCTION)
            {
                arg0 = (Action)ToLua.CheckObject(L, 1, typeof(Action));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 1);
                arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as Action;
            }
            CONFIG_RedPoint.RedPointMap.LoadAsyn(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetByKey(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            string arg0 = ToLua.CheckString(L, 1);
            CONFIG_RedPoint.RedPointMap o = CONFIG_RedPoint.RedPointMap.GetByKey(arg0);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Get(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Predicate<KeyValuePair<string, CONFIG_RedPoint.RedPointMap>> arg0; LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

            if (funcType1 != LuaTypes.LUA_TFUNCTION)
            {
                arg0 = (Predicate<KeyValuePair<string, CONFIG_RedPoint.RedPointMap>>)ToLua.CheckObject(L, 1, typeof(Predicate<KeyValuePair<string, CONFIG_RedPoint.RedPointMap>>));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 1);
                arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<System.Collections.Generic.KeyValuePair<string, CONFIG_RedPoint.RedPointMap>>), func) as Predicate<KeyValuePair<string, CONFIG_RedPoint.RedPointMap>>;
            }
            // The filtered sequence is pushed as a .NET object. Lua has to iterate it through the
            // object's own members instead of as a Lua table.
            IEnumerable<KeyValuePair<string, CONFIG_RedPoint.RedPointMap>> o = CONFIG_RedPoint.RedPointMap.Get(arg0);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Keys(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            // Keys and Values both take no arguments and push the returned sequence as one object.
            IEnumerable<System.String> o = CONFIG_RedPoint.RedPointMap.Keys();
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Values(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            IEnumerable<CONFIG_RedPoint.RedPointMap> o = CONFIG_RedPoint.RedPointMap.Values();
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRedPointTypeById(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // luaL_checknumber raises a Lua error for a non-number and returns a double. The cast
            // then truncates toward zero, so 3.7 becomes 3 and -2.5 becomes -2.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
            System.Int32 o = CONFIG_RedPoint.RedPointMap.GetRedPointTypeById(arg0);
            // The Int32 result goes back as a Lua integer, not as a float.
            LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRedPointTypeByIndex(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // Uses the same truncating number check as GetRedPointTypeById, so an index of 1.9 is
            // looked up as 1.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
            System.Int32 o = CONFIG_RedPoint.RedPointMap.GetRedPointTypeByIndex(arg0);
            LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cfgfilename(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, CONFIG_RedPoint.RedPointMap.cfgfilename);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RedPointTypeField(IntPtr L)
    {
        // o is declared outside the try block so that the catch block can tell a nil receiver from
        // other failures. If ToObject yields null, the cast still succeeds, the field read throws,
        // and the message is replaced with "attempt to index ... on a nil value". Any other error,
        // such as a receiver of the wrong type failing the cast, keeps its own message.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            CONFIG_RedPoint.RedPointMap obj = (CONFIG_RedPoint.RedPointMap)o;
            CONFIG_RedPoint.RedPointMap.RedPointType ret = obj.RedPointTypeField;
            // The nested RedPointType value is pushed with the generic ToLua.Push overload and not
            // with a primitive push.
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RedPointTypeField on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RedPointId(IntPtr L)
    {
        // Follows the same nil-receiver handling as get_RedPointTypeField. The int field is pushed
        // as a Lua integer.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            CONFIG_RedPoint.RedPointMap obj = (CONFIG_RedPoint.RedPointMap)o;
            int ret = obj.RedPointId;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RedPointId on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_relativeChain(IntPtr L)
    {
        // Follows the same nil-receiver handling. The string field is pushed with lua_pushstring.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            CONFIG_RedPoint.RedPointMap obj = (CONFIG_RedPoint.RedPointMap)o;
            string ret = obj.relativeChain;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index relativeChain on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Headers(IntPtr L)
    {
        try
        {
            ToLua.Push(L, CONFIG_RedPoint.RedPointMap.Headers);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
