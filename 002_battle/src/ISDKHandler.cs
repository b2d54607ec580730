/// <summary>
/// SDK 接口
/// </summary>
public interface ISDKHandler
{
    /// <summary>
    /// 初始化SDK
    /// </summary>
    void InitSDK();

    /// <summary>
    /// 登录方法
    /// </summary>
    void Login();

    /// <summary>
    /// 登出
    /// </summary>
    void Logout();

    /// <summary>
    ///  充值  Url充值  params 充值url
    /// </summary>
    string Pay(BaseCharge baseCharge);

    /// <summary>
    /// sdk类型  Application.SDKType
    /// </summary>
    int sdkType { get; }

    /// <summary>
    /// 是否需要重新登录
    /// </summary>
    /// <returns></returns>
    bool NeedRelogin();

    /// <summary>
    /// Switches the SDK account.
    /// </summary>
    void AccountSwitch();

    void Exit();

    /// <summary>
    /// Reports role data to the SDK. Every field is passed as a string, plus time info, a data type
    /// and an ext string.
    /// </summary>
    void Submit(string roleId, string roleName, string roleLevel, string zoneId, string zoneName,
        SDKRoleTimeInfo sdkTimeInfo, string dataType, string ext);
}
