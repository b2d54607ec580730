// -------------------------------------------------
// Desc: C#中调用Lua配置
// -------------------------------------------------

/// <summary>
/// C#中调用Lua配置项
/// </summary>
public class CSharpToLuaFunctionCfg
{
    /// <summary>
    /// 表对应的Lua脚本文件
    /// </summary>
    public string path;

    /// <summary>
    /// 对应的函数名称
    /// </summary>
    public string luaFunctions;
}

/// <summary>
/// C#中调用Lua配置帮助类
/// </summary>
public class CSharpToLuaFunctionCfgHelper : ICfgHelper<CSharpToLuaFunctionCfgHelper, CSharpToLuaFunctionCfg>
{
    /// <summary>
    /// 重读文件
    /// </summary>
    public override void ReLoad()
    {
        // Rereads the table from the path in ConfigMgr.instance.m_CSharpToLuaFunctionCfg. Function
        // lists that CSharpFunctionToLua has already cached per path are not rebuilt by this,
        // since it fills them only once.
        LoadByPath(ConfigMgr.instance.m_CSharpToLuaFunctionCfg, null);
    }
}
