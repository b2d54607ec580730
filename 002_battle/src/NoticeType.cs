using UnityEngine;

/// <summary>
/// Where a notice is shown. ALL is 0.
/// </summary>
public enum NoticeType
{
    ALL,//全部显示
    LOGIN,//登陆界面
    IN_GAME,//游戏中显示
}
