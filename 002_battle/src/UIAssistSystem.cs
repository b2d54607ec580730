/*
 * Static helpers for the assist feature share one static value, mAssistAppearTime, which
 * StartTime, StopTime and Reset each set back to zero. UIAssistSetting raises ClientMain's assist
 * flag and then restarts that timer. HandleUIHeroAssist shows the main view's assist object
 * through its singleton.
 */
using UnityEngine;

/// <summary>
/// 支援副本出现以及上限的管理
/// </summary>
public static class UIAssistSystem
{
    #region 检测支援副本的出现并显示，检测支援副本时间到，并移除

    #region 调用检测支援副本准备触发出场所需要的数据

    private static float mAssistAppearTime = 0;
    /// <summary>
    /// 主界面的checkBox点击时调用
    /// </summary>
    public static void UIAssistSetting()
    {
        ClientMain.m_AssistSetting = true;
        //开始检测时间
        StartTime();
    }
    #endregion
   //scene呼唤主角调用
    public static void HandleUIHeroAssist()
    {
        UIMainView.Instance.ShowAssistObjStatu(true);
    }
    //支援副本准备计时类
    public static void StartTime()
    {
        mAssistAppearTime = 0;
    }

    public static void StopTime()
    {
        mAssistAppearTime = 0;
    }

   
    public static void Reset()
    {
        mAssistAppearTime = 0;
        StopTime();
    }

    #endregion
}
