/// <summary>
/// 请求类型
/// </summary>
public class ResLuaVerifyRequestType
{
    /// <summary>
    /// 下载lua文件
    /// </summary>
    public const int DOWNLOAD_LUAFILE = 1;
    /// <summary>
    /// 下载lua压缩包
    /// </summary>
    public const int DOWNLOAD_LUAZIP = 2;
}
