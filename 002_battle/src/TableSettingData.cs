/*
 * A plain data model of the player's profile settings, produced by DataSynHelper.ToObject in
 * SettingDataHolder; the get-prefixed properties expose its fields without setters.
 */
using System.Collections.Generic;

/// <summary>
/// 个人信息界面数据
/// </summary>
public class TableSettingData
{
    private string userID;
    private long lastRenameTimeInMill; //最后一次改名的时间
    private List<HeadTypeList> ownHeadPic;//玩家的头像列表
    private List<HeadTypeList> ownHeadBox;//玩家的头像框列表

    public long getLastRenameTimeInMill  { get { return lastRenameTimeInMill; } }
    public List<HeadTypeList> getOwnHeadPic { get { return ownHeadPic; } }
    public List<HeadTypeList> getOwnHeadBox  { get { return ownHeadBox; } }
}
