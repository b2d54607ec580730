/*
 * Holds one chapter's progress record, kept as a SynItem. The lists of boxes, finished stages,
 * selectable dungeons and buffs start as empty lists. sweepBuffData starts null.
 * MagicFamChapterDataHolder finds records by comparing ChapterId with an int chapter id turned
 * into a string. It then compares FinishedStages.Count with the chapter config's DungeonCount to
 * decide whether the chapter is passed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 勋章挑战章节进度--存储在章节管理服务器
/// </summary>
public class MagicChapterInfo : SynItem {

    private string id;
    /// <summary>
    /// The id is stored as text, so lookups compare it with chapterId.ToString(), for example
    /// "101".
    /// </summary>
    private string chapterId;
    private string userId;
    // 宝箱
    private List<TagItemInfo> canOpenBoxes = new List<TagItemInfo>();
    // 完成关卡id
    private List<int> finishedStages = new List<int>();
    // 选择了第几个难度
    private int selectedDungeonIndex;
    // 可选择的难度宝箱(通关宝箱+普通宝箱+elite宝箱)
    private List<MSDungeonInfo> selectableDungeons = new List<MSDungeonInfo>();
    // 已选择的buff
    private List<int> selectedBuff = new List<int>();
    // 未选择的buff
    private List<int> unselectedBuff = new List<int>();
    //累计星星数
    private int starCount;
    //版本
    private string version;

    /// <summary>
    /// Unlike the other lists, this one has no initializer, so SweepBuffData is null unless
    /// assigned.
    /// </summary>
    private List<SweepBuffData> sweepBuffData;

    public MagicChapterInfo() {

    }

    public string Id1 {
        get { return id; }
    }

    public string ChapterId {
        get { return chapterId; }
    }

    public string UserId
    {
        get { return userId; }
    }
    public List<TagItemInfo> CanOpenBoxes
    {
        get { return canOpenBoxes; }
    }
    public List<int> FinishedStages
    {
        get { return finishedStages; }
    }
    public int SelectedDungeonIndex
    {
        get { return selectedDungeonIndex; }
    }
    public List<MSDungeonInfo> SelectableDungeons
    {
        get { return selectableDungeons; }
    }
    public List<int> SelectedBuff
    {
        get { return selectedBuff; }
    }
    public List<int> UnselectedBuff
    {
        get { return unselectedBuff; }
    }

    public int StarCount {
        get { return starCount; }
    }

    public string Version {
        get { return version; }
    }

    /// <summary>
    /// Id and Id1 both return the same id field.
    /// </summary>
    public string Id {
        get { return id; }
    }

    public List<SweepBuffData> SweepBuffData {
        get { return sweepBuffData; }
    }
}
