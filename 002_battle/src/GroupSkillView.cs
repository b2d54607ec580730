/*
 * NGUI window for the group skill screen. The left side is a table of pooled skill cells for one
 * skill type, with three toggles to switch type. The right side shows the selected skill's
 * description, its condition and its cost, plus an operate button. The view holds no game state of
 * its own. `UpdateView` redraws everything from a `GroupSkillViewData`, and user actions only
 * invoke delegates that the logic class installs through the `Set...Delegate` methods. Cell
 * GameObjects are created on demand, hidden and reused between redraws, and destroyed with the
 * view.
 */
using UnityEngine;
using groupproto;
using GameFramework;
using System.Collections.Generic;
using System;

public class GroupSkillView : UIBaseView
{
    /// <summary>
    /// Prefab instantiated for each skill cell the first time its index is needed.
    /// </summary>
    private const string SKILL_ITEM_PATH = "Assets/UIPrefab/Maincity/GuildSystem/Part_SkillItem.prefab";

    private UILabel m_Title;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private UIButton m_CloseBtn;

    #region 右侧界面

    /// <summary>
    /// 技能名称
    /// </summary>
    private UILabel m_SkillTitle;
    /// <summary>
    /// 技能描述
    /// </summary>
    private UILabel m_SkillDesc;
    /// <summary>
    /// 研究条件标题
    /// </summary>
    private UILabel m_ConditionLabel;
    /// <summary>
    /// 研究条件描述
    /// </summary>
    private UILabel m_ConditionDesc;
    /// <summary>
    /// 研究消费标题 : 博学值/物资
    /// </summary>
    private UILabel m_ConsumeLabel;
    /// <summary>
    /// 研究消费数量
    /// </summary>
    private UILabel m_ConsumeNumLabel;
    /// <summary>
    /// Indicator under the cost label, shown only when the current amount covers a non-zero cost.
    /// </summary>
    private GameObject m_ConsumeEnough;

    /// <summary>
    /// 消耗道具icon
    /// </summary>
    private UISprite m_ConsumeQualityIcon;
    private UITexture m_ConsumeIcon;
    /// <summary>
    /// 研究按钮
    /// </summary>
    private UIButton m_SkillOperateBtn;
    private UILabel m_SkillOperationLabel;
    #endregion

    #region 左侧界面

    private UIScrollView m_SKillScrollView;
    /// <summary>
    /// 单一技能树
    /// </summary>
    private UITable m_SkillCellTable;
    /// <summary>
    /// 攻击性技能类型
    /// </summary>
    private UIToggle m_AttackToggle;
    /// <summary>
    /// 防御性技能类型
    /// </summary>
    private UIToggle m_DefenseToggle;
    /// <summary>
    /// 通用技能类型
    /// </summary>
    private UIToggle m_GeneralToggle;

    /// <summary>
    /// 获取技能Celk 回调
    /// </summary>
    private Action<GroupSkillCell> SkillCellCallback;

    /// <summary>
    /// 技能Cell 缓存池
    /// </summary>
    private List<GameObject> m_SkillCellCache = new List<GameObject>();

    #endregion

    /// <summary>
    /// 显示界面
    /// </summary>
    /// <param name="initViewFunc"></param>
    public static void Show(Action<GroupSkillView> initViewFunc)
    {
        // `initViewFunc` is passed both as the show callback and called directly on the returned
        // view, so it can run twice for one opening. `GroupSkillLogic.InitView` removes before it
        // registers to cope with that.
        GroupSkillView view = UIManager.Instance.ShowView<GroupSkillView>(ViewID.GroupSkillView, delegate (View activeView)
        {
            if (activeView)
            {
                initViewFunc(activeView as GroupSkillView);
            }
        });

        initViewFunc(view);
    }

    /// <summary>
    /// 更新View (整体)
    ///         - 更新右侧界面的title,描述,按钮等
    ///         - 更新左侧界面的 GroupSKillCell (由于数据只会变化,不会新增,只会放开下一个元素)
    /// </summary>
    /// <param name="data"></param>
    public void UpdateView(GroupSkillViewData data)
    {
        // The title is set here and again inside the mode-specific right-panel method, so the
        // second write is the one that shows.
        SetTitle(data);
        SetRightPanel(data);
        SetAllGroupSkillCells(data);
    }

    #region BaseView

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }


    /// <summary>
    /// 绑定 view 上挂载的物体
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // Every element is found by a fixed path under the prefab, so renaming or moving a node in
        // the prefab breaks binding here.
        m_CloseBtn = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        m_Title = gameObject.FindCom("offset/BiaoTi/title").GetComponent<UILabel>();
        m_SkillTitle = gameObject.FindCom("offset/rightPanel/title").GetComponent<UILabel>();
        m_SkillDesc = gameObject.FindCom("offset/rightPanel/desc").GetComponent<UILabel>();
        m_ConditionLabel = gameObject.FindCom("offset/rightPanel/condition").GetComponent<UILabel>();
        m_ConditionDesc = m_ConditionLabel.gameObject.FindCom("conditionDesc").GetComponent<UILabel>();
        m_ConsumeLabel = gameObject.FindCom("offset/rightPanel/consume").GetComponent<UILabel>();
        m_ConsumeQualityIcon = gameObject.FindCom("offset/rightPanel/quality").GetComponent<UISprite>();
        m_ConsumeIcon = gameObject.FindCom("offset/rightPanel/quality/icon").GetComponent<UITexture>();
        m_ConsumeNumLabel = gameObject.FindCom("offset/rightPanel/consumeNumLabel").GetComponent<UILabel>();
        m_ConsumeEnough = m_ConsumeNumLabel.gameObject.FindCom("Sprite");
        m_SkillOperateBtn = gameObject.FindCom("offset/rightPanel/Button").GetComponent<UIButton>();
        m_SkillOperationLabel = m_SkillOperateBtn.gameObject.FindCom("label").GetComponent<UILabel>();

        m_SKillScrollView = gameObject.FindCom("offset/Scroll View").GetComponent<UIScrollView>();
        m_SkillCellTable = m_SKillScrollView.gameObject.FindCom("Grid").GetComponent<UITable>();
        m_AttackToggle = gameObject.FindCom("offset/AnNiu/gongji").GetComponent<UIToggle>();
        m_DefenseToggle = gameObject.FindCom("offset/AnNiu/fangyu").GetComponent<UIToggle>();
        m_GeneralToggle = gameObject.FindCom("offset/AnNiu/tongyong").GetComponent<UIToggle>();

    }

    protected override void OnShowView()
    {
        base.OnShowView();

        //设置默认状态为 attack 相关性信息展示
        m_AttackToggle.value = true;
        m_DefenseToggle.value = false;
        m_GeneralToggle.value = false;

        //Scroll View 回滚到初始状态
        m_SKillScrollView.ResetPosition();
    }

    #endregion

    #region UI更新界面

    /// <summary>
    /// Text comes from `CodeChineseHelper` by id, with one id per mode.
    /// </summary>
    private void SetTitle(GroupSkillViewData data)
    {
        if (data.ViewType == GroupSkillViewType.LEARN)
        {
            m_Title.text = CodeChineseHelper.instance.GetCfg("667").Text;
        }
        else
        {
            m_Title.text = CodeChineseHelper.instance.GetCfg("668").Text;
        }
    }

    /// <summary>
    /// 右侧界面
    /// </summary>
    /// <param name="data"></param>
    private void SetRightPanel(GroupSkillViewData data)
    {
        // When there is no next level (the skill is at max or has no config for it), the panel
        // falls back to the current level's config. In that case `currSkillLevelCfg` must be
        // non-null, or the lookups below throw.
        GroupSkillLevelCfg nextSkillLevelCfg = data.NextSkillLevelCfg;
        GroupSkillLevelCfg currSkillLevelCfg = data.CurrSkillLevelCfg;
        bool hasNext = nextSkillLevelCfg != null;
        // The skill's name comes from the general skill config, keyed by the skill id converted to
        // text.
        GroupSkillCfg groupSkillCfg = GroupSkillCfgHelper.instance.GetCfg(!hasNext ? currSkillLevelCfg.skillId.ToString() : nextSkillLevelCfg.skillId.ToString());

        m_SkillTitle.text = groupSkillCfg.skillName;
        m_SkillDesc.text = !hasNext ? currSkillLevelCfg.skillDesc : nextSkillLevelCfg.skillDesc;

        if (data.ViewType == GroupSkillViewType.DISCUSS)
        {
            SetDiscussPanelAttri(currSkillLevelCfg, nextSkillLevelCfg, hasNext,groupSkillCfg);
        }
        else
        {
            SetLearnPanelAttri(currSkillLevelCfg, nextSkillLevelCfg, hasNext,groupSkillCfg);
        }

        int itemId = data.GetConsumeId();
        GameUtil.LoadItemIcon(m_ConsumeIcon, itemId, ViewID.Invaild);

        var itemCfg = ItemCfgHelper.instance.GetConfig(itemId);
        m_ConsumeQualityIcon.spriteName = SpriteUtil.GetGoodsQuality(itemCfg==null?-1:itemCfg.quality);

        // The operate button is grayed when there is no next level or the selected cell isn't
        // touchable, mirroring the checks the cell icons use.
        GameUtil.GrayBtn(m_SkillOperateBtn, !hasNext || !data.CurrSkillCell.isTouch);
    }


    /// <summary>
    /// LEARN mode compares the user's contribution with the next level's study cost.
    /// </summary>
    private void SetLearnPanelAttri(GroupSkillLevelCfg currSkillLevelCfg, GroupSkillLevelCfg nextSkillLevelCfg, bool hasNext,GroupSkillCfg groupSkillCfg)
    {
        m_Title.text = CodeChineseHelper.instance.GetCfg("667").Text;
        m_ConditionLabel.text = CodeChineseHelper.instance.GetCfg("669").Text;
        // The condition text appends the current level number, or 0 when there is no current-level
        // config.
        m_ConditionDesc.text = groupSkillCfg.skillName + CodeChineseHelper.instance.GetCfg("670").Text + (currSkillLevelCfg != null ? currSkillLevelCfg.skillLevel : 0);
        m_ConsumeLabel.text = CodeChineseHelper.instance.GetCfg("671").Text;
        m_SkillOperationLabel.text = CodeChineseHelper.instance.GetCfg("672").Text;

        long currContribution = UserGroupDataHolder.Instance.get().Contribution;
        int needContribution = nextSkillLevelCfg != null ? nextSkillLevelCfg.studyNeedContribution : 0;
        m_ConsumeNumLabel.text = string.Format("{0}/{1}", currContribution, needContribution);

        // The "enough" mark shows only when a cost exists and is covered. For example, 120/100
        // shows it, 80/100 doesn't, and 50/0 at max level doesn't either.
        m_ConsumeEnough.SetVisible(needContribution > 0 && currContribution >= needContribution);
    }

    private void SetDiscussPanelAttri(GroupSkillLevelCfg currSkillLevelCfg, GroupSkillLevelCfg nextSkillLevelCfg, bool hasNext, GroupSkillCfg groupSkillCfg)
    {
        m_Title.text = CodeChineseHelper.instance.GetCfg("668").Text;
        m_ConditionLabel.text = CodeChineseHelper.instance.GetCfg("673").Text;
        // DISCUSS mode uses the group's supplies and the config's research condition text instead
        // of the user's contribution.
        m_ConditionDesc.text = !hasNext ? currSkillLevelCfg.researchCondationDesc : nextSkillLevelCfg.researchCondationDesc;
        m_ConsumeLabel.text = CodeChineseHelper.instance.GetCfg("674").Text;
        m_SkillOperationLabel.text = CodeChineseHelper.instance.GetCfg("675").Text;

        int currSupplies = GroupBaseDataHolder.Instance.get().Supplies;
        int needSupplies = nextSkillLevelCfg != null ? nextSkillLevelCfg.researchNeedSupply : 0;
        m_ConsumeNumLabel.text = string.Format("{0}/{1}", currSupplies, needSupplies);

        m_ConsumeEnough.SetVisible(needSupplies > 0 && currSupplies >= needSupplies);
    }



    /// <summary>
    /// 左侧界面
    /// </summary>
    /// <param name="data"></param>
    private void SetAllGroupSkillCells(GroupSkillViewData data)
    {
        // Every cached cell is hidden first, so cells left over from a longer list on another tab
        // don't stay visible; only the first `cells.Count` are shown again.
        SetAllGroupSkillCellVisible(false);

        List<GroupSkillCell> cells = data.GetGroupSkillListWithType(data.Type);
        // The third argument is true for the last three indices. For example, with 7 cells,
        // indices 4, 5 and 6 hide their connector sprite, and with 3 or fewer cells every cell
        // hides it.
        for (int i = 0; i < cells.Count; i++)
        {
            //最后一个item 箭头情况不同
            SetGroupSKillCell(data, cells[i], i >= cells.Count - 3, i);
        }
        // Tells the `UITable` to lay out its children again after visibility changed.
        m_SkillCellTable.repositionNow = true;
    }


    /// <summary>
    /// 设置GroupSKillCell
    /// </summary>
    /// <param name="data"></param>
    /// <param name="cellData"></param>
    /// <param name="isLastCell">最后一个单位没有sprite,无需判断显示sprite</param>
    /// <param name="index"></param>
    private void SetGroupSKillCell(GroupSkillViewData data, GroupSkillCell cellData, bool isLastCell, int index)
    {
        // The index must be at most the cache size, which holds because cells are requested in
        // order from 0.
        GameObject cell = GetGroupSkillCellWithIndex(index);

        cell.SetVisible(true);
        // The connector sprite is hidden on the cells flagged by the caller.
        cell.FindCom("Sprite").SetVisible(!isLastCell);
        cell.FindCom("select").SetVisible(cellData.isSelect);
        cell.FindCom("name").GetComponent<UILabel>().text = cellData.name;
        cell.FindCom("level").GetComponent<UILabel>().text = string.Format("{0}/{1}", cellData.currLevel, cellData.maxLevel);
        UITexture skillIcon = cell.FindCom("Button").GetComponent<UITexture>();
        skillIcon.LoadTexture(cellData.iconPath);
        // A maxed skill shows in full colour even though it is no longer touchable. Below max, the
        // icon is grayed exactly when the cell can't be touched.
        if (cellData.currLevel >= cellData.maxLevel)
        {
            skillIcon.GrayTexture(false);
        }
        else
        {
            skillIcon.GrayTexture(!cellData.isTouch);
        }
        // `onClick` is assigned, not added, so each redraw replaces the previous handler and the
        // captured `cellData` is always the current one.
        UIEventListener.Get(skillIcon.gameObject).onClick = (GameObject a) =>
        {
            if (SkillCellCallback != null)
            {
                SkillCellCallback(cellData);
            }
        };
        var btnLabel = cell.FindCom("Button/Label").GetComponent<UILabel>();
        btnLabel.text =data.ViewType == GroupSkillViewType.DISCUSS? CodeChineseHelper.instance.GetCfg("677").Text: CodeChineseHelper.instance.GetCfg("676").Text;
        // The action label on the cell appears only for touchable cells, with its text chosen by
        // mode.
        btnLabel.gameObject.SetVisible(cellData.isTouch);
      
    }

    private GameObject GetGroupSkillCellWithIndex(int index)
    {
        // Creates at most one new cell per call and appends it, so the cache index and the table
        // child order stay aligned.
        if (index >= m_SkillCellCache.Count)
        {
            GameObject skillItem = UIUtility.AddChildToTarget(m_SkillCellTable.gameObject, UIPoolManager.Instance.GetUIPrefab(SKILL_ITEM_PATH, ViewID.GroupSkillView));
            m_SkillCellCache.Add(skillItem);
        }

        return m_SkillCellCache[index];
    }

    private void SetAllGroupSkillCellVisible(bool isVisible)
    {
        for (int i = 0; i < m_SkillCellCache.Count; i++)
        {
            m_SkillCellCache[i].SetVisible(isVisible);
        }
    }
    #endregion

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();

        // Cached cells are destroyed explicitly and the list cleared, so a later rebuild starts
        // from an empty pool.
        for (int i = 0; i < m_SkillCellCache.Count; i++)
        {
            Destroy(m_SkillCellCache[i]);
        }
        m_SkillCellCache.Clear();
    }

    #region Set callback

    /// <summary>
    /// 设置关闭回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetCloseDelegate(Action callback)
    {
        // The close button performs whatever the caller passes; the view itself doesn't close
        // here.
        m_CloseBtn.SetClickEvent(callback);
    }

    /// <summary>
    /// 设置切换 3种技能类型的回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetTableDelegate(Action<GroupSkillType> callback)
    {
        // `onChange` also fires when a toggle turns off. The value check makes only the toggle
        // that became active report its type, so one switch causes one callback. NGUI's
        // `EventDelegate.Set` replaces earlier handlers instead of stacking them.
        EventDelegate.Set(m_AttackToggle.onChange, delegate ()
        {
            if (m_AttackToggle.value)
            {
                m_SKillScrollView.ResetPosition();
                callback(GroupSkillType.ATTACK);
            }
        });

        EventDelegate.Set(m_DefenseToggle.onChange, delegate ()
        {
            if (m_DefenseToggle.value)
            {
                m_SKillScrollView.ResetPosition();
                callback(GroupSkillType.DEFENSE);
            }
        });

        EventDelegate.Set(m_GeneralToggle.onChange, delegate ()
        {
            if (m_GeneralToggle.value)
            {
                m_SKillScrollView.ResetPosition();
                callback(GroupSkillType.GENERAL);
            }
        });
    }

    /// <summary>
    /// 设置 Cell上的回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetCellDelegate(Action<GroupSkillCell> callback)
    {
        SkillCellCallback = callback;
    }

    /// <summary>
    /// 设置技能操作回调(研究)
    /// </summary>
    public void SetSkillOperateDelegate(Action callback)
    {
        m_SkillOperateBtn.SetClickEvent(callback);
    }

    #endregion

    #region View

    /// <summary>
    /// 设置 3中技能类型的显示状态
    /// </summary>
    /// <param name="type"></param>
    /// <param name="active"></param>
    public void SetSkillTabelState(GroupSkillType type, bool active)
    {
        // Types outside these three are ignored.
        switch (type)
        {
            case GroupSkillType.ATTACK:
                m_AttackToggle.gameObject.SetVisible( active);
                break;
            case GroupSkillType.DEFENSE:
                m_DefenseToggle.gameObject.SetVisible(active);
                break;
            case GroupSkillType.GENERAL:
                m_GeneralToggle.gameObject.SetVisible( active);
                break;
        }
    }

    #endregion

}
