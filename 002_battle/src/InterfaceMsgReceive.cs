using UnityEngine;

/// <summary>
/// Message blocking, registered without an owner. The Common variant takes a GameObject.
/// </summary>
interface BieyangMsgAuthority
{
    /// <summary>
    /// 构造函数
    /// </summary>
    void AdditionPartMsgAuthorityReg();

    /// <summary>
    /// 设置阻挡
    /// </summary>
    /// <param name="flag">是否阻挡</param>
    void SetAuthorityFlag(bool flag);
}
interface BieyangMsgAuthorityCommon
{
    /// <summary>
    /// 构造函数
    /// </summary>
    void AdditionPartMsgAuthorityReg(GameObject gameobject);

    /// <summary>
    /// 设置阻挡
    /// </summary>
    /// <param name="flag">是否阻挡</param>
    void SetAuthorityFlag(bool flag);
}
