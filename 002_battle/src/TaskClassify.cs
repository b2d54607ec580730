using UnityEngine;

/// <summary>
/// Task kind. It starts at 1, so the default value 0 is not a named member.
/// </summary>
public enum TaskClassify
{
    /// <summary>
    /// 限时活动
    /// </summary>
    Time = 1,
    /// <summary>
    /// 功能活动
    /// </summary>
    Function = 2,
    
}
