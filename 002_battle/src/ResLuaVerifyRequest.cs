/*
 * Request data for the Lua verify call. The constructor sets only channel and type, so cpuType,
 * deviceModel, packageName and failList stay null until assigned.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 资源更新请求 请求Model
/// </summary>
public class ResLuaVerifyRequest
{
    public ResLuaVerifyRequest(String _channel,int _type)
    {
        channel = _channel;
        type = _type;
    }
    public String channel { get; set; }
    public int type { get; set; }
    public String cpuType { get; set; }
    public String deviceModel { get; set; }
    public String packageName { get; set; }
    public List<String> failList { get; set; }
}
