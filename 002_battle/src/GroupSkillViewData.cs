/*
 * View-side state for the group skill screen. It holds the mode, one list of display cells per
 * skill type, the shown type, the selected cell, and that cell's current and next level configs.
 * The logic class mutates these fields, and `Fire` then pushes the whole object to every
 * subscribed handler (normally the view's `UpdateView`). `GroupSkillCell` is the per-skill display
 * record stored in those lists.
 */
using groupproto;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 视图切换类型:学习和讨论 (功能类型 + 功能是否可用)
/// </summary>
public enum GroupSkillViewType
{
    LEARN = 0,
    DISCUSS = 1
}
/// <summary>
/// 技能界面数据
/// </summary>
public class GroupSkillViewData
{
    /// <summary>
    /// 视图 : 学习,讨论
    /// </summary>
    private GroupSkillViewType viewType = GroupSkillViewType.LEARN;
    //学习(LEARN) : 3种类型的技能
    //1. 攻击性技能类型
    private List<GroupSkillCell> attackSkillCells = new List<GroupSkillCell>();
    //2. 防御性技能类型
    private List<GroupSkillCell> defenseSkillCells = new List<GroupSkillCell>();
    //3. 通用技能类型
    private List<GroupSkillCell> generalSkillCells = new List<GroupSkillCell>();

    //当前显示 视图技能类型
    private GroupSkillType type = GroupSkillType.ATTACK;

    /// <summary>
    /// 当前选择的Cell数据
    /// </summary>
    private GroupSkillCell currSkillCell;
    /// <summary>
    /// 当前选择技能Cell对应等级
    /// </summary>
    private GroupSkillLevelCfg currSkillLevelCfg;
    /// <summary>
    /// 下一级别的技能Cell 数据
    /// </summary>
    private GroupSkillLevelCfg nextSkillLevelCfg;

    /// <summary>
    /// 刷新View事件(回调)
    /// </summary>
    private event System.Action<GroupSkillViewData> refreshWithData;


    #region 属性

    public GroupSkillViewType ViewType
    {
        get { return viewType; }
        set { viewType = value; }
    }
    public GroupSkillCell CurrSkillCell
    {
        get { return currSkillCell; }
        set { currSkillCell = value; }
    }
    public GroupSkillLevelCfg CurrSkillLevelCfg
    {
        get { return currSkillLevelCfg; }
        set { currSkillLevelCfg = value; }
    }
    public GroupSkillLevelCfg NextSkillLevelCfg
    {
        get { return nextSkillLevelCfg; }
        set { nextSkillLevelCfg = value; }
    }
    public GroupSkillType Type
    {
        get { return type; }
        set { type = value; }
    }
    #endregion

    /// <summary>
    /// Handlers run synchronously in subscription order. With no subscribers, firing does nothing.
    /// </summary>
    public void Fire()
    {
        if (refreshWithData != null)
        {
            refreshWithData(this);
        }
    }

    /// <summary>
    /// 注册/移除事件
    /// </summary>
    /// <param name="eventcallback"></param>
    public void Register(System.Action<GroupSkillViewData> eventcallback)
    {
        // Adding the same handler twice makes it run twice per `Fire`, so callers remove before
        // registering.
        refreshWithData += eventcallback;
    }

    public void Remove(System.Action<GroupSkillViewData> eventcallback)
    {
        refreshWithData -= eventcallback;
    }

    #region  DataManager
    /// <summary>
    /// The list is stored by reference, so later edits to the cells (levels, selection) are visible
    /// through the getter without setting again. Unknown types are dropped.
    /// </summary>
    public void SetGroupSkillListWithType(GroupSkillType type, List<GroupSkillCell> cells)
    {
        switch (type)
        {
            case GroupSkillType.ATTACK:
                attackSkillCells = cells;
                break;
            case GroupSkillType.DEFENSE:
                defenseSkillCells = cells;
                break;
            case GroupSkillType.GENERAL:
                generalSkillCells = cells;
                break;
        }
    }

    /// <summary>
    /// Returns the stored list itself, not a copy.
    /// </summary>
    public List<GroupSkillCell> GetGroupSkillListWithType(GroupSkillType type)
    {
        switch (type)
        {
            case GroupSkillType.ATTACK:
                return attackSkillCells;
            case GroupSkillType.DEFENSE:
                return defenseSkillCells;
            case GroupSkillType.GENERAL:
                return generalSkillCells;
        }
        // A type outside the three known ones gets a new empty list each call, so anything added
        // to it is lost.
        return new List<GroupSkillCell>();
    }

    /// <summary>
    /// 获取消耗Item Id
    /// </summary>
    /// <returns></returns>
    public int GetConsumeId()
    {
        // LEARN mode uses the first asset id and DISCUSS switches to the second. The view uses
        // this id for the cost icon and its quality frame.
        int itemId = AssetCfgHelper.instance.GetAssetId(AssetConf.PARAM_ASSET_1);
        if (ViewType == GroupSkillViewType.DISCUSS)
        {
            itemId = AssetCfgHelper.instance.GetAssetId(AssetConf.PARAM_ASSET_2);
        }

        return itemId;
    }
    #endregion
}

/// <summary>
/// 技能Cell(所有技能,只包含部分数据,不是holder数据,而是基于UI的数据结构)
/// </summary>
public class GroupSkillCell
{
    /// <summary>
    /// 是否被选择
    /// </summary>
    public bool isSelect;
    /// <summary>
    /// 当前技能等级
    /// </summary>
    public int currLevel;
    /// <summary>
    /// 技能 最高等级
    /// </summary>
    public int maxLevel;
    /// <summary>
    /// 技能 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 技能 Id
    /// </summary>
    public int skillId;
    /// <summary>
    /// 技能 头像 : icons/skill/%
    /// </summary>
    public string iconPath;
    /// <summary>
    /// 技能 类型
    /// </summary>
    public GroupSkillType type;
    /// <summary>
    /// 技能 是否可被触摸(研究)
    /// </summary>
    public bool isTouch;

    /// <summary>
    /// Returns false unconditionally, so no cell ever reports itself empty.
    /// </summary>
    public bool IsEmpty()
    {
        return false;
    }
}
