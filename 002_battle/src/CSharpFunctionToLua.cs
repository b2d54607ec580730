// -------------------------------------------------
// Description: C# 传函数到Lua中
// -------------------------------------------------

using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;

/// <summary>
/// CSharp函数转到Lua,先检查是否Lua中存在方法，存在则生成方法名，并调用Lua中的函数
/// 配置表“CSharpToLuaFunctionCfg”，指定C#文件中需要检查的Lua方法
/// </summary>
public class CSharpFunctionToLua
{
    /// <summary>
    /// Holds, for each Lua script path, the function names listed for it in config. The flag turns
    /// true the first time CallLuaFunction uses that function.
    /// </summary>
    private static Dictionary<string, Dictionary<string, bool>> dicKeyFunctions = new Dictionary<string, Dictionary<string, bool>>();//配置表中 path路径，“functions”，true/false : 该脚本是否已经执行
    private static Dictionary<string, bool> dicDoFiles = new Dictionary<string, bool>();//配置表中path ,true/false : 该脚本是否已经执行
    /// <summary>
    /// Holds, for each config key, the file name part of its path, which becomes the prefix of the
    /// Lua function name to call.
    /// </summary>
    private static Dictionary<string, string> dicLuaName = new Dictionary<string, string>();//配置表中key, path
    /// <summary>
    /// 检查指定Lua文件中是否存在执行方法
    /// </summary>
    /// <param name="key">配置表中指定的key</param>
    /// <param name="function">需要判断的Lua中的方法名称</param>
    /// <returns>存在恶确实</returns>
    public static bool Check(string key, string function)
    {
        if (!CSharpToLuaFunctionCfgHelper.instance.ContainsKey(key))
        {
            return false;
        }
        CSharpToLuaFunctionCfg cfg = CSharpToLuaFunctionCfgHelper.instance.GetCfg(key);
        // The function list is built once per path by splitting luaFunctions on '|', so
        // "Init|Update" gives two entries. Later calls and other keys with the same path reuse it,
        // and a name listed twice makes Add throw.
        if (!dicKeyFunctions.ContainsKey(cfg.path))
        {
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            string[] funStr = cfg.luaFunctions.Split('|');
            for (int i = 0; i < funStr.Length; i++)
            {
                dic.Add(funStr[i], false);
            }
            dicKeyFunctions[cfg.path] = dic;
        }

        if (dicKeyFunctions[cfg.path].ContainsKey(function))
        {
            return true;
        }


        return false;
    }

    /// <summary>
    /// 执行Lua中函数，对执行的Lua中函数进行检查是否存在
    /// </summary>
    /// <param name="key">指定配置表中key</param>
    /// <param name="function">该Lua中函数</param>
    /// <param name="parms">传递的参数</param>
    /// <returns>返回的Lua中函数参数，没有则为空</returns>
    public static object CallLuaFunction(string key, string function, params object[] parms)
    {
        CSharpToLuaFunctionCfg cfg = CSharpToLuaFunctionCfgHelper.instance.GetCfg(key);
        // Check must have run for this key so that the path's entry exists, and function must be
        // in its list, or this lookup throws KeyNotFoundException.
        if (!dicKeyFunctions[cfg.path][function])
        {
            dicKeyFunctions[cfg.path][function] = true;
            string[] strArr = cfg.path.Split('/'); 
            // With a path such as "Lua/Battle/BattleLogic" the prefix is "BattleLogic", so the
            // call made is "BattleLogic." plus the function name.
            dicLuaName[key] = strArr[strArr.Length - 1];
        }

        object[] retobjs = LuaManager.Instance.CallFunction(dicLuaName[key] + "." + function, parms);
        // Only the first return value is passed back; the result is null when the call returns
        // nothing.
        if (retobjs != null)
        {
            return retobjs[0];
        }
        return null;
    }

    /// <summary>
    /// 转换Lua中函数返回
    /// </summary>
    /// <param name="returnValue">返回值</param>
    /// <param name="typename">参数名称</param>
    public static object ConvertReturnValue(object returnValue, string typename)
    {
        object resultvalue = null;
        // typename is compared case-sensitively with C# keyword names, so "Int32" falls through
        // and the value comes back unchanged. Convert.ToInt32 rounds a double to the nearest even
        // integer, turning 2.5 into 2 and 3.5 into 4, and it throws when a value can't convert.
        if (typename.Equals("int"))
        {
            resultvalue = Convert.ToInt32(returnValue);
        }
        else if (typename.Equals("float"))
        {
            resultvalue = Convert.ToSingle(returnValue);
        }
        else if (typename.Equals("double"))
        {
            resultvalue = Convert.ToDouble(returnValue);
        }
        else if (typename.Equals("bool"))
        {
            resultvalue = Convert.ToBoolean(returnValue);
        }
        else if (typename.Equals("byte"))
        {
            resultvalue = Convert.ToByte(returnValue);
        }
        else if (typename.Equals("char"))
        {
            resultvalue = Convert.ToChar(returnValue);
        }
        else if (typename.Equals("uint"))
        {
            resultvalue = Convert.ToUInt32(returnValue);
        }
        else if (typename.Equals("long"))
        {
            resultvalue = Convert.ToInt64(returnValue);
        }
        else if (typename.Equals("string"))
        {
            resultvalue = Convert.ToString(returnValue);
        }
        else
        {
            // not basic type, just pass the object
            resultvalue = returnValue;
        }
        return resultvalue;
    }
}
