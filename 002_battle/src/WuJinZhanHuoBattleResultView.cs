/*
 * A result view whose win and lose panels, containers and two buttons are found by child path in
 * OnBindViewElements, where both buttons start hidden. The Set and Update methods then toggle
 * panels and fill labels, reading showType and unendingWar from WuJinZhanHuoBattleLogic and round
 * data from BattleResultLogicMgr.clearingData. OnUpdate sums unscaled frame time and runs queued
 * callbacks from two parallel lists that SetUpdateEvent fills together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class WuJinZhanHuoBattleResultView : UIBaseView
{
    private Transform m_WinPanel;
    private Transform m_LosePanel;
    private GameObject m_HeroContainer;
    private GameObject m_DropItemContainer;
    private Transform m_UserInfoPanel;

    private UIButton m_HurtValueBtn;
    private UIButton m_ContinueBtn;

    //不同界面更新事件
    public float m_TotalTime;
    /// <summary>
    /// Index i of m_UpdateTime pairs with index i of m_UpdateCallback, so the two lists must grow
    /// and clear together.
    /// </summary>
    public List<float> m_UpdateTime = new List<float>();
    public List<EventDelegate.Callback> m_UpdateCallback = new List<EventDelegate.Callback>();

    public static WuJinZhanHuoBattleResultView Show()
    {
        UIManager.Instance.ShowView<WuJinZhanHuoBattleResultView>(ViewID.UiWuJinZhanHuoBattleResult, null, null);
        // ShowView returns nothing here, so the instance is fetched by its ViewID afterwards.
        return uiManager.GetView(ViewID.UiWuJinZhanHuoBattleResult) as WuJinZhanHuoBattleResultView;
    }

    protected override void InitUIView()
    {
       
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ViewType = UIViewType.Normal;
        this.ShowMode = UIViewShowMode.DoNothing;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

    protected override void OnBindViewElements()
    {
        Transform ts = transform;

        m_WinPanel = ts.Find("Win");
        // Transform.Find returns null for a missing path, so a prefab without these children
        // throws at .gameObject.
        m_HeroContainer = m_WinPanel.Find("HeroList").gameObject;
        m_DropItemContainer = m_WinPanel.Find("ScrollView/ItemList").gameObject;
        m_UserInfoPanel = m_WinPanel.Find("UserInfo");

        m_HurtValueBtn = ts.Find("hurtValuButton").GetComponent<UIButton>();
        m_ContinueBtn = ts.Find("ToIndex").GetComponent<UIButton>();

        m_LosePanel = ts.Find("Lose");
        m_HurtValueBtn.gameObject.SetActive(false);
        m_ContinueBtn.gameObject.SetActive(false);
    }

    public void UpdateWinView(CopyCfg copyCfg, BattleClearingData battleClearingData)
    {
        BattleResultCommonLogic.AddHerosToScrollView(copyCfg, battleClearingData, m_HeroContainer);
        // The empty label is shown exactly when BattleDataMgr reports no battle items.
        m_WinPanel.transform.Find("ScrollView/EmptyLabel").gameObject.SetActive(BattleDataMgr.Instance.GetBattleItem().Count <= 0);
        BattleResultCommonLogic.AddItemsToScrollView(copyCfg, battleClearingData, m_DropItemContainer, true);
        // Setting repositionNow makes the UITable lay out the newly added drop items again.
        m_DropItemContainer.GetComponent<UITable>().repositionNow = true;
        m_WinPanel.gameObject.SetActive(true);
    }

    public void UpdateLoseView()
    {
        m_WinPanel.gameObject.SetActive(false);
        m_LosePanel.gameObject.SetActive(true);
     }

    protected override void OnUpdate()
    {
        for (int i = 0; i < m_UpdateTime.Count; i++)
        {
            // A callback runs on every frame once the total time has passed its mark, not just
            // once.
            if (m_TotalTime > m_UpdateTime[i])
            {
                m_UpdateCallback[i]();
            }
        }
        // Time is added after the checks, so a callback queued at 0 first runs on the second
        // frame, because 0 > 0 is false on the first.
        m_TotalTime += Time.unscaledDeltaTime;
    }

    protected override void ViewWillDestroy()
    {
        //销毁子物体
        GameUtil.DeleteAllChildrenToCommonPool(m_DropItemContainer.transform);
    }


    #region public method
    public void SetUpdateEvent(float time, EventDelegate.Callback callback)
    {
        m_UpdateTime.Add(time);
        m_UpdateCallback.Add(callback);
    }

    public void SetBaseInfo(string name, bool replayActive, bool starActive, bool tipActive)
    {
    }

    public void SetLostBaseInfo(string name)
    {
        m_LosePanel.Find("star1").GetComponent<UISprite>().spriteName = name;
    }

    public void SetWarfareBaseView()
    {
        m_HurtValueBtn.gameObject.SetActive(false);
        m_WinPanel.Find("WuJingZhanHuo").gameObject.SetActive(true);


        // Prefixing string.Empty turns each value into label text; the experience label is always
        // set to 0.
        m_WinPanel.Find("WuJingZhanHuo/LV/LevelNum").GetComponent<UILabel>().text = string.Empty + NSGameData.GameData.MainRole.Level.ToString();
        m_WinPanel.Find("WuJingZhanHuo/Exp/ExpNum").GetComponent<UILabel>().text = string.Empty + 0;
        m_WinPanel.Find("WuJingZhanHuo/bi/CoinNum").GetComponent<UILabel>().text = string.Empty + WuJinZhanHuoBattleLogic.unendingWar;
        m_WinPanel.Find("WuJingZhanHuo/TiaoZhan/label2").GetComponent<UILabel>().text ="/" + BattleResultLogicMgr.clearingData.m_count;
        int roundValue = 0;
        UISprite resultLab = m_WinPanel.Find("JieGuo").GetComponent<UISprite>();
        // With m_nCurRound 5, a win (showType 1) shows round 5, while an early exit (2) or timeout
        // (3) shows 4. Any other showType leaves the round at 0 and keeps the current sprite.
        if (WuJinZhanHuoBattleLogic.showType == 1)
        {
            resultLab.spriteName = "ZT_ShengLi";
            roundValue = BattleResultLogicMgr.clearingData.m_nCurRound;
        }
        else if (WuJinZhanHuoBattleLogic.showType == 2)
        {
            resultLab.spriteName = "ZT_ZhanDouJieShu";
            roundValue = BattleResultLogicMgr.clearingData.m_nCurRound - 1;
        }
        else if (WuJinZhanHuoBattleLogic.showType == 3)
        {
            resultLab.spriteName = "ZT_ZhanDouChaoShi";
            roundValue = BattleResultLogicMgr.clearingData.m_nCurRound -1;
        }
        // MakePixelPerfect resizes the sprite to the native size of the newly set image.
        resultLab.MakePixelPerfect();
        // Negative values are clamped, so round 0 after an early exit shows 0 instead of -1.
        m_WinPanel.Find("WuJingZhanHuo/TiaoZhan/label1").GetComponent<UILabel>().text = string.Empty + (roundValue >= 0 ? roundValue : 0);
    }

    public void SetDefaultBaseView()
    {
        m_HurtValueBtn.gameObject.SetActive(true);
        m_WinPanel.Find("WuJingZhanHuo").gameObject.SetActive(false);
        m_WinPanel.Find("JieShu").gameObject.SetActive(false);
        m_UserInfoPanel.gameObject.SetActive(true);
        m_WinPanel.Find("bg_star1").gameObject.SetActive(true);
    }

    public void SetReplayCallback(Action callback)
    {
    }

    public void SetHurtValueCallback(Action callback)
    {
        // The hurt-value button only becomes visible through SetDefaultBaseView;
        // SetWarfareBaseView hides it again.
        m_HurtValueBtn.SetClickEvent(callback);
    }

    public void SetContinueCallback(Action callback)
    {
        m_ContinueBtn.SetClickEvent(callback);
    }

    public void SetLeaveForHeroCallback(Action callback)
    {
        if (callback == null)
            return;
    }

    public void SetLeaveForUpgradeStarCallback(Action callback)
    {
        if (callback == null)
            return;
    }

    public void SetLeaveForMagicCallback(Action callback)
    {
        if (callback == null)
            return;
    }

    public void SetLeaveForRecruitCallback(Action callback)
    {
        if (callback == null)
            return;
    }
    #endregion
}
