/*
 * Holds a shared UpdateMgr whose CheckUpdate always returns false and whose StartUpdate only
 * stores the callback.
 */
using UnityEngine;

/// <summary>
/// 更新资源处理类
/// </summary>
public class UpdateMgr
{
    public delegate void UpdateDelegate();
    UpdateDelegate delFinish;
    public static readonly UpdateMgr instance = new UpdateMgr();

    internal bool CheckUpdate()
    {
        return false;
    }

    internal void StartUpdate(UpdateDelegate del)
    {
        this.delFinish = del;
    }
}
