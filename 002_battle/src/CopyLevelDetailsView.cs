/*
 * Fills a copy-level detail panel from a CopyCfg and the player's TagCopyLevelRecord. It covers
 * recommended power, name, intro, cost, remaining attempts, the sweep panel, stars, drops and
 * enemy heads. Show sets a static background flag and opens the view through UIManager, and
 * OnBindViewElements caches the child widgets and hides the buttons. UpdateView then runs the
 * per-section setters one after another, while button actions are bound from outside through the
 * Set...Delegate and Set...Callback methods. Drop icons are taken from and returned to a common
 * pool, while enemy heads are destroyed and rebuilt on each update.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class CopyLevelDetailsView : UIBaseView, ICopyLevelDetailsView
{
    private GameObject recommendFightRoot = null;
    private UILabel recommendFightPower = null;

    private UIButton m_EnterEmbattleBtn = null;
    private UIButton m_BackBtn = null;
    private UIButton m_BattleCountBuyBtn = null;
    private UILabel m_CopyLevelName = null;
    private UILabel m_CopyLevelDesc = null;

    private GameObject m_EnemyContainer = null;

    private GameObject m_DropItemContainer = null;

    private GameObject m_BattleCountPanel = null;
    private Transform m_StarTemplate = null;
    private UILabel m_BattleConsumeLabel = null;
    private GameObject m_SweepPanel = null;
    private UIButton m_SweepOnceBtn = null;

    private UIButton m_SweepMoreThanOnceBtn = null;
    /// <summary>
    /// Static, so one value is shared by every instance; Show writes it before calling ShowView,
    /// and ResetView reads it to choose the show mode.
    /// </summary>
    private static bool NeedBackground = false;
    /// <summary>
    /// Optional callback run on each OnActive; Show overwrites it, so passing null there clears a
    /// callback left from an earlier opening.
    /// </summary>
    private Action m_ActiveEvent = null;

    /// <summary>
    /// Keyed flags written by SetInit and emptied in ViewWillDestroy.
    /// </summary>
    private Dictionary<string, bool> m_InitDic = new Dictionary<string, bool>();

    public Action ActiveEvent
    {
        set { m_ActiveEvent = value; }
    }

    public static CopyLevelDetailsView Show(UIActiveEvent recoverEvent = null, bool needBackground = false , Action activeEvent = null)
    {
       
        ViewData data = new ViewData();
        // Requests a view reset on this opening; ResetView is where the NeedBackground value set
        // next takes effect.
        data.forceResetView = true;
        CopyLevelDetailsView.NeedBackground = needBackground;
        UIManager.Instance.ShowView<CopyLevelDetailsView>(ViewID.CopyLevelDetailsView, data, recoverEvent);
        // The instance is looked up after ShowView so the active callback can be stored on it; if
        // the lookup gives nothing, null is returned and activeEvent is not kept.
        var view = uiManager.GetView(ViewID.CopyLevelDetailsView) as CopyLevelDetailsView;
        if(view)
        {
            view.m_ActiveEvent = activeEvent;
        }
        return view;
    }

    protected override void OnActive()
    {
        base.OnActive();
        // Fires on every activation, not only the first.
        if(m_ActiveEvent != null)
        {
            m_ActiveEvent();
        }
    }
    protected override void ResetView()
    {
        // false means other views stay and no background view is used; true switches to HideOther.
        if (! NeedBackground)
        {
            ShowMode = UIViewShowMode.NoNeedBackgroundView;
        }
        else
        {
            ShowMode = UIViewShowMode.HideOther;
        }
        
    }
    protected override void OnShowView()
    {
        base.OnShowView();
    }
    protected override void OnBindViewElements()
    {
        // The recommended-power block starts hidden and is shown only by SetRecommendedFightPower
        // when the config gives a positive value.
        recommendFightRoot = transform.FindCom("RecommendFight");
        recommendFightPower = recommendFightRoot.FindThenScript<UILabel>("number");
        recommendFightRoot.FastVisible(false);
        
        m_EnterEmbattleBtn = transform.Find("EnterMercConfig").GetComponent<UIButton>();
        m_CopyLevelName = transform.Find("LevelNameLabel").GetComponent<UILabel>();
        m_CopyLevelDesc = transform.Find("LevelIntroLabel").GetComponent<UILabel>();
        m_BackBtn = transform.Find("Intro_BackBt").GetComponent<UIButton>();
        m_EnemyContainer = transform.Find("Enemy/List").gameObject;
        m_DropItemContainer = transform.Find("CanAchiv/List").gameObject;

        m_BattleCountBuyBtn = transform.Find("PurchaseTime").GetComponent<UIButton>();
        m_BattleCountPanel = transform.Find("SweepNumLabel").gameObject;
        m_StarTemplate = transform.Find("Stars");
        m_BattleConsumeLabel = transform.Find("HP_CostPoint").GetComponent<UILabel>();
        m_SweepPanel = transform.Find("SweepPanel").gameObject;
        m_SweepOnceBtn = m_SweepPanel.transform.Find("Sweep_Once").GetComponent<UIButton>();
        m_SweepMoreThanOnceBtn = m_SweepPanel.transform.Find("Sweep_ManyTimes").GetComponent<UIButton>();

        // Loads the icon at a fixed item path into the ShaoDangJuan child once at bind time, not
        // on every update.
        var tex = m_SweepPanel.FindCom("ShaoDangJuan");
        GameUtil.LoadHeadIcon(tex, "Item/806001");

        // All five buttons start hidden; within this class only SetBattleRemainPanel turns one of
        // them, the buy button, back on.
        m_EnterEmbattleBtn.gameObject.SetActive(false);
        m_BattleCountBuyBtn.gameObject.SetActive(false);
        m_BackBtn.gameObject.SetActive(false);
        m_SweepOnceBtn.gameObject.SetActive(false);
        m_SweepMoreThanOnceBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every section is rebuilt from the two arguments on each call; button actions are not touched
    /// here and are bound through the setter methods below.
    /// </summary>
    public void UpdateView(CopyCfg copyCfg, TagCopyLevelRecord copyLevelRecord)
    {
        SetRecommendedFightPower(copyCfg);

        SetBaseInfo(copyCfg);

        SetBattleRemainPanel(copyCfg, copyLevelRecord);
        SetSweepPanel(copyCfg, copyLevelRecord);
        SetStarsPanel(copyCfg, copyLevelRecord);
        SetDropItemPanel(copyCfg, copyLevelRecord);
        SetEnemyPanel(copyCfg);
    }

    public void SetEnterEmbattleDelegate(Action callback)
    {
        m_EnterEmbattleBtn.SetClickEvent(callback);
    }
    public void SetBuyBattleCountDelegate(Action callback)
    {
        m_BattleCountBuyBtn.SetClickEvent(callback);
    }
    public void SetBackCallback(Action callback)
    {
        // The lambda captures callback and calls it at click time, so the Action passed here runs
        // on each later click.
        m_BackBtn.SetClickEvent(delegate
        {
            callback();
        });
    }
    public void SetSweepOnceCallback(Action callback)
    {
        m_SweepOnceBtn.SetClickEvent(callback);
    }

    public void SetSweepMoreThanOnceCallback(Action callback)
    {
        m_SweepMoreThanOnceBtn.SetClickEvent(callback);
    }
    private void SetRecommendedFightPower(CopyCfg curCfg)
    {
        // Zero or negative recommended power means none is set, and the whole block is hidden.
        if (curCfg.recommendedPower <= 0) 
        {
            recommendFightRoot.FastVisible(false);
            return;
        }
        recommendFightRoot.FastVisible(true);
        recommendFightPower.text = curCfg.recommendedPower.ToString();

        UserTmpGameData userTmpGameData = UserTmpGameDataHolder.Instance.get();
        // With no temp data the player's power counts as 0. Example with minPower 1000 and
        // maxPower 1500: power 1200 gives white, 1600 gives green, and 900 or the missing-data 0
        // gives red.
        var curPower = userTmpGameData == null ? 0 : userTmpGameData.FightingAll;

        //推荐战力：白色表示刚好；绿色表示超过需求；红色表示未超过需求
        if (curCfg.minPower <= curPower && curPower <= curCfg.maxPower) 
            recommendFightPower.color = Color.white;
        else if (curCfg.maxPower < curPower) 
            recommendFightPower.color = Color.green;
        else if (curPower < curCfg.minPower) 
            recommendFightPower.color = Color.red;
    }
    private void SetBaseInfo(CopyCfg copyCfg)
    {
        // succSubPower is shown as the attempt cost; SetPowerConsumeLabelCount can later recolour
        // this label.
        m_BattleConsumeLabel.text = copyCfg.succSubPower.ToString();
        
        m_CopyLevelName.text = copyCfg.name;
        m_CopyLevelDesc.text = copyCfg.intro;
    }

    private void SetSweepPanel(CopyCfg copyCfg, TagCopyLevelRecord copyLevelRecord)
    {
        // Visibility comes from CopyDataMgr.IsCanSweep; the ticket count is refreshed even when
        // the panel is hidden.
        m_SweepPanel.SetActive(CopyDataMgr.Instance.IsCanSweep(copyLevelRecord, copyCfg));
        var num = NSGameData.GameData.Instance.GetItemCountByModelId(CommonConst.ITEM_SWEEP_TICKET);
        m_SweepPanel.transform.Find("Tickets_Number").GetComponent<UILabel>().text = num.ToString();
    }
    public void SetSweepXXCountLabel(string label)
    {
        // Looked up by path on each call, so OnBindViewElements must have run first.
        m_SweepPanel.transform.Find("Sweep_ManyTimes/SweepLabel").GetComponent<UILabel>().text = label; 
    }
    public void SetPowerConsumeLabelCount(Color color)
    {
        this.m_BattleConsumeLabel.color = color;
    }

    private void SetBattleRemainPanel(CopyCfg copyCfg, TagCopyLevelRecord copyLevelRecord)
    {
        bool show =  CopyDataMgr.Instance.IsCanBuyTimes(copyCfg);
        // Remaining attempts clamp at 0: resetNum 3 and currentCount 5 gives -2, shown as 0 in
        // red, and the buy button appears only if buying is allowed and nothing remains.
        int remainTimes = copyCfg.resetNum - copyLevelRecord.currentCount;
        if (remainTimes < 0) remainTimes = 0;
        m_BattleCountBuyBtn.gameObject.SetActive(show && remainTimes == 0);

        UILabel remainTimesLabel = m_BattleCountPanel.transform.Find("SweepNum").GetComponent<UILabel>();
        remainTimesLabel.text = remainTimes.ToString();
        if (remainTimes <= 0) remainTimesLabel.color = Color.red;
        else remainTimesLabel.color = StandardColor.vLightOrange;

        // The count panel is hidden entirely when buying extra attempts is not allowed, though its
        // label was already updated above.
        m_BattleCountPanel.SetActive(show);
    }

    private void SetStarsPanel(CopyCfg copyCfg, TagCopyLevelRecord copyLevelRecord)
    {
        int curPassStarCount = copyLevelRecord.passStar;
        // Counted levels show 3 star slots filled up to passStar; otherwise 0 slots are requested,
        // emptying the grid.
        if (CopyDataMgr.Instance.IsCountStar(copyCfg))
        {
            PartStar.UpdateStarShow(m_StarTemplate.GetComponent<UIGrid>(), 3, curPassStarCount, EStarSizeType.STAR_LARGE);
        }
        else
        {
            PartStar.UpdateStarShow(m_StarTemplate.GetComponent<UIGrid>(), 0, 0, EStarSizeType.STAR_LARGE);
        }
    }

    private void SetDropItemPanel(CopyCfg copyCfg, TagCopyLevelRecord copyLevelRecord)
    {
        // Pooled icons from the last update are returned first so the lists do not pile up.
        GameUtil.DeleteAllChildrenToCommonPool(m_DropItemContainer.transform);

        // passStar of 0 or less means the level has not been cleared, so first-clear rewards are
        // listed before the normal drops and flagged with isFirstDrop.
        bool isFirstDrop = copyLevelRecord.passStar <= 0;
        if (isFirstDrop)
        {
            UpdateDropItemPanel(CopyCfgHelper.Instance.GetCopyFisrtDropItemVo(copyCfg.levelID), isFirstDrop);
        }

        // Normal drops are always appended after any first-clear ones.
        UpdateDropItemPanel(CopyCfgHelper.Instance.GetCopyItemVo(copyCfg.levelID), false);
        //強制重新計算
        m_DropItemContainer.GetComponent<UIGrid>().Reposition();
    }

    private void UpdateDropItemPanel(List<ItemVo> listItem,bool isFirstDrop)
    {
        for (int i = 0; i < listItem.Count; ++i)
        {
            ItemVo itemVo = listItem[i];
            // Each icon is taken from the pool under the container, scaled to 0.8 and set to show
            // a tip on press.
            PartItemIcon icon = PartItemIcon.GetItemIcon(m_DropItemContainer.transform, true,true);
            icon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            icon.bPressShowTip = true;
            icon.SetData(itemVo.itemInfo.itemID, itemVo.itemInfo.itemNum, isFirstDrop);
        }
    }

    private void SetEnemyPanel(CopyCfg copyCfg)
    {
        NGUITools.DestroyChildren(m_EnemyContainer.transform);

        // The ids are copied into a new list so the reorder below does not change the list
        // returned by CopyCfgHelper.
        List<string> listEnemyIds = new List<string>(CopyCfgHelper.Instance.GetCopyEnemys(copyCfg.levelID));
        EnemyCfg enemyCfg = CopyCfgHelper.Instance.GetEnemyCfg(copyCfg.levelID);
        // Without an enemy config no heads are built and the container stays empty.
        if (enemyCfg == null) return;

        //Boss排最后，如果最后一个boss不是指定的boss要移到后面
        if(enemyCfg.bossIndex <= listEnemyIds.Count && enemyCfg.bossIndex > 0)
        {
            // bossIndex is 1-based and 0 means no boss: ids [a, b, c] with bossIndex 1 become [b,
            // c, a]; an index above the count leaves the order as is.
            var bossId = listEnemyIds[enemyCfg.bossIndex-1];
            listEnemyIds.RemoveAt(enemyCfg.bossIndex-1);
            listEnemyIds.Add(bossId);
        }

        
        for (int i = 0, count = listEnemyIds.Count; i < count; ++ i)
        {
            var monster = battle.MonsterCfgMgr.Instance.GetById(listEnemyIds[i]);
            // An id with no monster config ends the method, keeping heads already built and
            // skipping the reposition below.
            if (monster == null) return;

            var monsterHeadVo = new MonsterHeadVo();
            monsterHeadVo.monsterCfg = monster;
            // The last head is flagged as boss whenever bossIndex is above 0.
            monsterHeadVo.isBoss = ((i + 1) == count) && (enemyCfg.bossIndex > 0);

            var monsterHeadPar = new MonsterHeadPart();
            monsterHeadPar.Init(m_EnemyContainer);
            monsterHeadPar.UpdateData(monsterHeadVo);
            MonsterTipsLogic.AddTipsListener(monsterHeadPar.go, listEnemyIds[i], monsterHeadVo.isBoss);
        }

        // Marks the table to lay out its new children.
        m_EnemyContainer.GetComponent<UITable>().repositionNow = true;
    }

    protected override void ViewWillDestroy()
    {
        // Detaches tip listeners from each enemy head still under the container before the view
        // goes away.
        for (int i = 0; i < m_EnemyContainer.transform.childCount; ++ i)
        {
            MonsterTipsLogic.RemoveTipsListener(m_EnemyContainer.transform.GetChild(i).gameObject);
        }
        m_InitDic.Clear();
    }
    /// <summary>
    /// Adds the flag, or overwrites an existing one with the same name.
    /// </summary>
    private void SetInit(string name,bool bInit)
    {
        if(m_InitDic.ContainsKey(name))
        {
            m_InitDic[name] = bInit;
        }
        else
        {
            m_InitDic.Add(name, bInit);
        }
    }
    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Returns drop icons to the common pool whenever the view hides, so a later UpdateView
        // starts from an empty grid.
        GameUtil.DeleteAllChildrenToCommonPool(m_DropItemContainer.transform);
    }
}
