/*
 * Drives the group skill window in two modes: learning skills (LEARN) and researching them for the
 * group (DISCUSS). A single static instance builds every skill cell once from config, sorted by
 * row and then column. Each open or tab switch then overwrites levels and touchability from the
 * holder data. `InitView` wires the view's callbacks and subscribes `view.UpdateView` to
 * `m_ViewData`. After that, every state change ends in `m_ViewData.Fire()`, which redraws the
 * view. Each public entry point first asks `CSharpFunctionToLua` whether a Lua version exists and,
 * if so, forwards the call there and skips the C# body.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using groupproto;
using GameFramework;
using System.Linq;

public class GroupSkillLogic
{

    /// <summary>
    /// Shared UI state. Its cell lists are created once in the constructor and reused for every
    /// later opening.
    /// </summary>
    public GroupSkillViewData m_ViewData;

    /// <summary>
    /// Private, so the static field below is the only instance. The full cell lists are built at
    /// type initialisation, before any view exists.
    /// </summary>
    private GroupSkillLogic()
    {
        m_ViewData = new GroupSkillViewData();

        InitAllGroupSkill();
    }

    private static GroupSkillLogic m_GroupSkillLogic = new GroupSkillLogic();

    /// <summary>
    /// Order matters here. The view type is set first, so that `InitView` and `InitData` see the
    /// right mode. The view is then shown and wired. `InitData` runs last, because it fires the
    /// redraw that the freshly registered `UpdateView` receives.
    /// </summary>
    public static void ShowLearnView()
    {
        if (CSharpFunctionToLua.Check("GroupSkillLogic", "ShowLearnView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSkillLogic", "ShowLearnView", new object[0]);
            return;
        }
        m_GroupSkillLogic.m_ViewData.ViewType = GroupSkillViewType.LEARN;
        GroupSkillView.Show(m_GroupSkillLogic.InitView);
        m_GroupSkillLogic.InitData();

    }

    public static void ShowDiscussView()
    {
        if (CSharpFunctionToLua.Check("GroupSkillLogic", "ShowDiscussView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSkillLogic", "ShowDiscussView", new object[0]);
            return;
        }
        m_GroupSkillLogic.m_ViewData.ViewType = GroupSkillViewType.DISCUSS;
        GroupSkillView.Show(m_GroupSkillLogic.InitView);
        m_GroupSkillLogic.InitData();
    }

    /// <summary>
    /// 由于 UIViewController.UpdateView 不支持 带参数的闭包,只能使用 显式传参
    /// 初始化GrouSkillView 控件值,绑定事件
    /// 
    /// 1.1 设置UIScrollView.UITable
    /// 1.2 设置GroupSkillCell
    /// 1.3 设置UIToggle 集合
    /// 1.4 设置研究按钮
    /// </summary>
    /// <param name="view"></param>
    public void InitView(GroupSkillView view)
    {
        // A redirected call returns immediately, so none of the delegates or subscriptions below
        // are set up in C#.
        if (CSharpFunctionToLua.Check("GroupSkillLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSkillLogic", "InitView", new object[] { view });
            return;
        }
        // The close handler unsubscribes `UpdateView` before closing, so later `Fire` calls don't
        // reach a closed view.
        view.SetCloseDelegate(() =>
        {
            m_ViewData.Remove(view.UpdateView);
            UIManager.Instance.CloseView(ViewID.GroupSkillView);
        });
        SetSkillTableState(view);
        view.SetTableDelegate(OnTableCallback);
        view.SetCellDelegate(TouchSkillCellCallback);
        view.SetSkillOperateDelegate(OnSkillOperateCallback);

        // `GroupSkillView.Show` may invoke this method twice for one opening. Delegates built from
        // the same instance method on the same object compare equal, so removing first keeps
        // exactly one subscription.
        m_ViewData.Remove(view.UpdateView);
        m_ViewData.Register(view.UpdateView);
    }

    /// <summary>
    /// 初始化GroupSkill 数据
    /// 设置当前显示的技能为攻击类技能
    /// 默认选择第一项
    /// </summary>
    public void InitData()
    {
        if (CSharpFunctionToLua.Check("GroupSkillLogic", "InitData"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSkillLogic", "InitData", new object[0]);
            return;
        }

        // Always resets to the ATTACK tab, matching the view's `OnShowView`, which switches the
        // attack toggle on.
        m_ViewData.Type = GroupSkillType.ATTACK;
        SyncHolderDataToViewData();
        // Takes element 0 directly, so the ATTACK list must hold at least one cell or this throws.
        TouchSkillCellCallback(m_ViewData.GetGroupSkillListWithType(GroupSkillType.ATTACK)[0]);

        m_ViewData.Fire();
    }

    #region 初始化 GroupSkill 数据

    /// <summary>
    /// 初始化所有GroupSkill (不受帮贡/资金/研究条件等约束)
    /// </summary>
    private void InitAllGroupSkill()
    {
        List<GroupSkillCfg> attackCfgList = GroupSkillCfgHelper.instance.getGroupSkillListWithType(GroupSkillType.ATTACK);
        List<GroupSkillCfg> defenseCfgList = GroupSkillCfgHelper.instance.getGroupSkillListWithType(GroupSkillType.DEFENSE);
        List<GroupSkillCfg> generalCfgList = GroupSkillCfgHelper.instance.getGroupSkillListWithType(GroupSkillType.GENERAL);

        // Orders by row, then by column. For example, row 1/col 2 comes before row 2/col 0, and
        // row 2/col 0 comes before row 2/col 1. The view lays the cells out in this order.
        Comparison<GroupSkillCfg> comparator = delegate (GroupSkillCfg arg1, GroupSkillCfg arg2)
        {
            if (arg1.row > arg2.row)
            {
                return 1;
            }
            else if (arg1.row < arg2.row)
            {
                return -1;
            }
            else
            {
                if (arg1.col > arg2.col)
                {
                    return 1;
                }
                else if (arg1.col < arg2.col)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        };

        attackCfgList.Sort(comparator);
        defenseCfgList.Sort(comparator);
        generalCfgList.Sort(comparator);

        // Each type gets its own freshly built list, and in each list only the first cell starts
        // out selected.
        m_ViewData.SetGroupSkillListWithType(GroupSkillType.ATTACK, GetGroupSkillCellList(attackCfgList));
        m_ViewData.SetGroupSkillListWithType(GroupSkillType.DEFENSE, GetGroupSkillCellList(defenseCfgList));
        m_ViewData.SetGroupSkillListWithType(GroupSkillType.GENERAL, GetGroupSkillCellList(generalCfgList));
    }

    /// <summary>
    /// Builds display cells in the given order. Levels start at 0 and touchability at false; only
    /// the max level is looked up per skill. `SyncHolderDataToViewData` fills in the real state
    /// later.
    /// </summary>
    private List<GroupSkillCell> GetGroupSkillCellList(List<GroupSkillCfg> lists)
    {
        List<GroupSkillCell> cellDataList = new List<GroupSkillCell>();

        for (int i = 0; i < lists.Count; i++)
        {
            GroupSkillCell cell = new GroupSkillCell();
            cell.skillId = lists[i].skillId;
            //默认第一个为 选择状态
            cell.isSelect = i == 0 ? true : false;
            //默认为0
            cell.currLevel = 0;
            cell.maxLevel = GroupSkillLevelCfgHelper.instance.getMaxLevelWithSkillId(cell.skillId);
            cell.name = lists[i].skillName;
            cell.iconPath = lists[i].skillIcon;
            cell.type = (GroupSkillType)lists[i].skillType;
            cell.isTouch = false;

            cellDataList.Add(cell);
        }

        return cellDataList;
    }

    #endregion

    #region 基于 holder数据 更新 view数据

    /// <summary>
    /// 将Holder数据同步到 ViewData
    /// 1. 利用 holder数据,初始化skillCell 数据(当前等级,是否可研究等)
    /// </summary>
    private void SyncHolderDataToViewData()
    {
        // Only the currently shown type's list is refreshed. Cells without a matching holder item
        // keep whatever values they held before.
        List<GroupSkillCell> viewDataCells = m_ViewData.GetGroupSkillListWithType(m_ViewData.Type);
        List<GroupSkillItem> discussSkillList = GroupSkillItemHolder.Instance.getList();

        //讨论状态的技能唯一
        if (m_ViewData.ViewType == GroupSkillViewType.DISCUSS)
        {
            //直接 根据holder数据 覆盖技能等级
            CopyHolderDataToViewData(viewDataCells, discussSkillList, (GroupSkillItem itemData, GroupSkillCell cellData) =>
            {
                // In DISCUSS mode the cell shows the group's researched level and stays touchable
                // while below max. For example, level 2 of 5 is touchable, and 5 of 5 is not.
                cellData.currLevel = itemData.Level;
                cellData.isTouch = (cellData.currLevel < cellData.maxLevel);
            });

        }
        //学习状态的技能是多个(通用技能已学)，已学习:需将讨论状态的技能数据来源拷贝到学习状态
        else
        {
            // Per-user studied skills, keyed in a dictionary. Only its values are used below.
            Dictionary<string, GroupSkillItem> studySkills = UserGroupDataHolder.Instance.get().StudySkillDic;

            //讨论状态并不唯一(复制到学习状态的技能,不可研究)
            CopyHolderDataToViewData(viewDataCells, discussSkillList, (GroupSkillItem itemData, GroupSkillCell cellData) =>
            {
                // First pass in LEARN mode. A skill becomes learnable once the group has
                // researched it to level 1 or more, and every matched cell's level resets to 0
                // before the studied levels are applied.
                cellData.isTouch = itemData.Level > 0;
                cellData.currLevel = 0;
            });


            // Second pass. It runs after the reset, so only skills the user has studied get a
            // non-zero level.
            CopyHolderDataToViewData(viewDataCells, studySkills.Values.ToList(), (GroupSkillItem itemData, GroupSkillCell cellData) =>
            {
                //直接 根据holder数据 覆盖技能等级 (可能是 no Data)
                var disscussSkillItemData = discussSkillList.Find(s => { return s.Id == itemData.Id; });
                if (disscussSkillItemData == null)
                {
                    return;
                }
                // The shown level is the smaller of the studied and researched levels. For
                // example, studied 5 with researched 3 shows 3, while studied 2 with researched 4
                // shows 2. Reaching max disables touch, but a lower level leaves the first pass's
                // value in place.
                cellData.currLevel = disscussSkillItemData.Level >= itemData.Level ? itemData.Level : disscussSkillItemData.Level;
                if (cellData.currLevel >= cellData.maxLevel)
                {
                    cellData.isTouch = false;
                }

            });
        }

    }

    /// <summary>
    /// 使用holder数据初始化 skillCell 数据
    /// </summary>
    /// <param name="cells"></param>
    /// <param name="skillList"></param>
    /// <param name="action"></param>
    private void CopyHolderDataToViewData(List<GroupSkillCell> cells, List<GroupSkillItem> skillList, Action<GroupSkillItem, GroupSkillCell> action)
    {
        // Matches each holder item to a cell by comparing the item's string Id with the cell's
        // integer `skillId` as text. Items without a cell are skipped, and duplicate items apply
        // the action again to the same cell.
        for (int i = 0; i < skillList.Count; i++)
        {
            GroupSkillItem skillItemData = skillList[i];
            // `Find` returns the first match only, so only one cell per id can be updated.
            var cellData = cells.Find(s => { return skillItemData.Id == s.skillId.ToString(); });

            if (cellData == null)
            {
                continue;
            }
            action(skillItemData, cellData);
        }
    }

    #endregion


    #region 回调事件处理


    /// <summary>
    /// 触摸 GroupSkillCell
    /// 
    /// 1. 将其他Cell的 select状态置换为false
    /// 2. 将此Cell的 select状态置换为 true
    /// 3. 设置当前技能Cell 为选择的技能 Cell数据,供 操作作用
    /// 4. 更新右侧技能描述
    /// </summary>
    private void TouchSkillCellCallback(GroupSkillCell cellData)
    {
        // Deselects every cell of the touched cell's own type, not just the current tab, then
        // selects this one.
        ResetSkillCellStateWithType(cellData.type);

        cellData.isSelect = true;
        m_ViewData.CurrSkillCell = cellData;
        RefreshGroupSkillCell(cellData);

        m_ViewData.Fire();

    }

    private void RefreshGroupSkillCell(GroupSkillCell cellData)
    {
        // The next-level config is looked up at `currLevel + 1`. For example, a cell at level 2
        // loads level 3 as "next" and level 2 as "current". A null next config is what the operate
        // button and the right panel treat as "no further level".
        m_ViewData.NextSkillLevelCfg = GroupSkillLevelCfgHelper.instance.getCfg(cellData.skillId, cellData.currLevel + 1);
        m_ViewData.CurrSkillLevelCfg = GroupSkillLevelCfgHelper.instance.getCfg(cellData.skillId, cellData.currLevel);
    }

    private void ResetSkillCellStateWithType(GroupSkillType type)
    {
        List<GroupSkillCell> cells = m_ViewData.GetGroupSkillListWithType(type);
        for (int i = 0; i < cells.Count; i++)
        {
            GroupSkillCell item = cells[i];
            item.isSelect = false;
        }
    }

    private GroupSkillCell GetSelectCellWithType(GroupSkillType type)
    {
        List<GroupSkillCell> cells = m_ViewData.GetGroupSkillListWithType(type);

        return cells.Find(s =>
        {
            bool isSelect = true;
            return s.isSelect == isSelect;
        });
    }

    /// <summary>
    /// Switching tabs resyncs the new type from the holders and auto-selects its first cell. That
    /// requires the type's list to be non-empty, which `SetSkillTableState` backs by hiding empty
    /// tabs.
    /// </summary>
    private void OnTableCallback(GroupSkillType type)
    {
        m_ViewData.Type = type;
        SyncHolderDataToViewData();

        // `TouchSkillCellCallback` already fires once, so this fires a second redraw with the same
        // state.
        TouchSkillCellCallback(m_ViewData.GetGroupSkillListWithType(type)[0]);
        m_ViewData.Fire();
    }

    /// <summary>
    /// 技能操作 (点击研究按钮)
    /// 1.客户端点击判断 : 研究物资是否足够
    /// 2.给服务端发送请求(并刷新界面)
    /// </summary>

    private void OnSkillOperateCallback()
    {
        //研究条件不足,不允许发送请求
        if (m_ViewData.NextSkillLevelCfg == null)
        {
            // Without a next-level config there is nothing to request. The tip shown depends only
            // on the mode.
            if (m_ViewData.ViewType == GroupSkillViewType.DISCUSS)
            {
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("665").Text);
            }
            else
            {
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("666").Text);
            }
            return;
        }

        var reqMsg = new GroupSkillCommonReqMsg();
        // The request type follows the mode. DISCUSS asks for research and LEARN asks for study,
        // in both cases targeting the next level's skill id and level number.
        reqMsg.reqType = m_ViewData.ViewType == GroupSkillViewType.DISCUSS ? RequestType.reqResearchSkill : RequestType.reqStudySkill;
        reqMsg.version = GroupDataVersion.getVersionAsJson();
        reqMsg.skillId = m_ViewData.NextSkillLevelCfg.skillId;
        reqMsg.skillLevel = m_ViewData.NextSkillLevelCfg.skillLevel;

        // On success the holder data is assumed updated, so the current tab is resynced and the
        // selected cell's configs are re-fetched before redrawing. The tip message is shown
        // whether or not the request succeeded.
        Action<int, int, GroupSkillCommonRspMsg> action = delegate (int arg1, int arg2, GroupSkillCommonRspMsg resp)
        {
            if (resp.isSuccess)
            {
                SyncHolderDataToViewData();
                RefreshGroupSkillCell(m_ViewData.CurrSkillCell);
                m_ViewData.Fire();
            }
            if (!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
        };
        RequestSender.SendMessage<GroupSkillCommonReqMsg, GroupSkillCommonRspMsg>(MsgDef.Command.GROUP_SKILL_COMMON, reqMsg, action);
    }

    /// <summary>
    /// 设置 3中 Table 是否显示
    /// </summary>
    /// <param name="view"></param>
    private void SetSkillTableState(GroupSkillView view)
    {
        // A tab's toggle is hidden when its type has no configured skills, so it can't be
        // selected.
        view.SetSkillTabelState(GroupSkillType.ATTACK, m_ViewData.GetGroupSkillListWithType(GroupSkillType.ATTACK).Count > 0);
        view.SetSkillTabelState(GroupSkillType.DEFENSE, m_ViewData.GetGroupSkillListWithType(GroupSkillType.DEFENSE).Count > 0);
        view.SetSkillTabelState(GroupSkillType.GENERAL, m_ViewData.GetGroupSkillListWithType(GroupSkillType.GENERAL).Count > 0);
    }

    #endregion
}
