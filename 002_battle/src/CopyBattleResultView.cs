/*
 * Result window for copy battles, with a win panel and a lose panel under one root.
 * OnBindViewElements finds its children by fixed paths, hides every button and attaches a
 * BattleResultEffect that is given the panels and buttons. The logic class sets flags through
 * SetBaseInfo and SetDefaultBaseView and registers callbacks. UpdateWinView or UpdateLoseView then
 * copies those flags into the effect controller before it plays. The continue button is not bound
 * when its callback arrives: the effect controller triggers the binding through
 * OnOtherViewShowAct. Timed tasks added with SetUpdateEvent are cancelled when the view hides.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using GameFramework;
using System;
using System.Collections.Generic;
using MultiTasks;

public class CopyBattleResultView : UIBaseView
{
    #region 属性

    /// <summary>
    /// More than this many reward items uses the left-aligned scroll view; five or fewer uses the
    /// centered one.
    /// </summary>
    public const int goodsShowCount = 5;
    #endregion


    #region 私有属性
    //胜利面板
    private Transform m_WinPanel;
    //失败面板
    private Transform m_LosePanel;
    //英雄容器
    private GameObject m_HeroContainer;
    //道具容器左
    private GameObject m_ItemListLeft;
    //道具容器中
    private GameObject m_ItemListCenter;
    //道具ScrollView左
    private GameObject m_ScrollViewLeft;
    //道具ScrollView中心
    private GameObject m_ScrollViewCenter;
    //角色信息面板
    private Transform m_UserInfoPanel;
    //替换按钮
    private UIButton m_ReplayBtn;
    //伤害统计按钮
    private UIButton m_HurtValueBtn;
    //继续按钮
    private UIButton m_ContinueBtn;
    //星级面板
    private GameObject m_StarsPanel;
    //失败界面: 前往英雄界面
    private GameObject m_LeaveForHeroBtn;
    //失败界面: 前往魔法祭坛
    private GameObject m_LeaveForMagicBtn;
    //失败界面: 前往升星
    private GameObject m_LeaveForUpgradeStarBtn;
    //失败界面: 前往招募
    private GameObject m_LeaveForRecruitBtn;
    //积分
    private GameObject m_jiFen;
    //开关状态
    private bool replayBtnShow;
    /// <summary>
    /// Nothing in this class assigns it again, so BindNextBtnClick always binds the continue click.
    /// </summary>
    private bool continueBtnShow = true;
    private bool hurtValueBtnShow;
    private bool starPanelShow;

    //刷新事件
    private List<Action> cancelList = new List<Action>();
    private BattleResultEffect effectController;
    /// <summary>
    /// Kept here until BindNextBtnClick attaches it to the continue button.
    /// </summary>
    private Action nextBtnAct;
    #endregion

    #region 静态显示函数

    //显示窗体
    public static CopyBattleResultView Show()
    {
        // The view is fetched back from uiManager so the caller can configure it; the as-cast
        // yields null if the registered view is another type.
        UIManager.Instance.ShowView<CopyBattleResultView>(ViewID.BattleResultView);

        return uiManager.GetView(ViewID.BattleResultView) as CopyBattleResultView;
    }
    #endregion

    #region 初始化视图和关联数据
    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.WithBg;
        ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // These paths must match the prefab, since a missing child makes the following .gameObject
        // or GetComponent call throw.
        m_WinPanel = transform.Find("Win");
        m_HeroContainer = m_WinPanel.Find("HeroList").gameObject;
        m_ItemListLeft = m_WinPanel.Find("ScrollViewLeft/ItemListLeft").gameObject;
        m_ItemListCenter = m_WinPanel.Find("ScrollViewCenter/ItemListCenter").gameObject;
        m_ScrollViewLeft = m_WinPanel.Find("ScrollViewLeft").gameObject;
        m_ScrollViewCenter = m_WinPanel.Find("ScrollViewCenter").gameObject;
        m_UserInfoPanel = m_WinPanel.Find("UserInfo");
        m_ReplayBtn = transform.Find("Replay").GetComponent<UIButton>();
        m_HurtValueBtn = transform.Find("hurtValuButton").GetComponent<UIButton>();
        m_ContinueBtn = transform.Find("ToIndex").GetComponent<UIButton>();
        m_StarsPanel = m_WinPanel.Find("ZhuangShi/Stars").gameObject;

        m_LosePanel = transform.Find("Lose");
        m_LeaveForHeroBtn = m_LosePanel.Find("ToHeroBtn").gameObject;
        m_LeaveForUpgradeStarBtn = m_LosePanel.Find("ToRoleBtn").gameObject;
        m_LeaveForRecruitBtn = m_LosePanel.Find("ToAddHeroBtn").gameObject;
        m_LeaveForMagicBtn = m_LosePanel.Find("ToMagicBtn").gameObject;
        m_jiFen = transform.Find("JiFen").gameObject;
        //默认隐藏按钮
        m_ReplayBtn.gameObject.SetActive(false);
        m_HurtValueBtn.gameObject.SetActive(false);
        m_ContinueBtn.gameObject.SetActive(false);

        m_LeaveForHeroBtn.gameObject.SetActive(false);
        m_LeaveForUpgradeStarBtn.gameObject.SetActive(false);
        m_LeaveForRecruitBtn.gameObject.SetActive(false);
        m_LeaveForMagicBtn.gameObject.SetActive(false);
        m_jiFen.SetActive(false);

        //酒馆替代:道具显示方式 改为 左排列
        m_ItemListLeft.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
        m_ItemListCenter.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
        // Added once per view instance at bind time; InitEffect needs it to exist.
        effectController = gameObject.AddComponent<BattleResultEffect>();
        InitEffect();
    }

    private void InitEffect()
    {
        effectController.WinEffect = gameObject.FindCom("Win/ZhuangShi");
        effectController.MainPanel = gameObject.GetComponent<UIPanel>();
        effectController.WinEffectNoStar = gameObject.FindCom("Win/ZhuangShi01");
        effectController.StarsPanel = m_StarsPanel;
        effectController.ScrollViewLeft = m_ScrollViewLeft.GetComponent<UIScrollView>();
        effectController.WinAnimator = gameObject.GetComponent<Animator>();
        effectController.Replay = m_ReplayBtn.gameObject;
        effectController.Next = m_ContinueBtn.gameObject;
        effectController.Hurt = m_HurtValueBtn.gameObject;
        // The continue click is bound only when the effect controller calls this back.
        effectController.OnOtherViewShowAct = BindNextBtnClick;
    }

    private void UpdateEffectStatus()
    {
        effectController.IsShowHurt = hurtValueBtnShow;
        effectController.IsShowNext = continueBtnShow;
        effectController.IsShowReplay = replayBtnShow;
        effectController.IsShowStarPanel = starPanelShow;
        // The empty-items label is shown when the battle item list has zero entries.
        effectController.IsShowEmptyLabel = BattleDataMgr.Instance.GetBattleItem().Count <= 0;
    }

    //更新胜利显示
    public void UpdateWinView(CopyCfg copyCfg, BattleClearingData battleClearingData)
    {
        //角色信息面板

        m_UserInfoPanel.Find("LV/LevelNum").GetComponent<UILabel>().text = NSGameData.GameData.MainRole.Level.ToString();
        // Exp and coin must be read before ClearESpecialItemInfo below.
        var exp = BattleDataMgr.Instance.GetESpecialItemInfo().PlayerExp;
        m_UserInfoPanel.Find("Exp/ExpNum").GetComponent<UILabel>().text = "+" + exp;
        var coin = BattleDataMgr.Instance.GetESpecialItemInfo().Coin;
        m_UserInfoPanel.Find("Coin/CoinNum").GetComponent<UILabel>().text = "+" + coin;
        BattleDataMgr.Instance.ClearESpecialItemInfo();

        StarLevel starLevel = (StarLevel)battleClearingData.starLevel;

        Transform star;
        // Slot i+1 shows when starLevel > i, and its background and star are toggled together. For
        // example, starLevel 2 shows slots 1 and 2 and hides slot 3.
        for (int i = 0; i < 3; i++)
        {
            //为了兼容界面。。。
            bool state = (int)starLevel > i;
            star = m_StarsPanel.transform.Find("bg_star" + (i + 1));
            star.gameObject.SetActive(state);
            star = m_StarsPanel.transform.Find(String.Format("star{0}", i + 1));
            star.gameObject.SetActive(state);

        }

        //设置英雄
        BattleResultCommonLogic.AddHerosToScrollView(copyCfg, battleClearingData, m_HeroContainer);

        //设置道具
        List<TagItemInfo> list = BattleDataMgr.Instance.GetBattleItem();
        // For example, 6 items use the left list and 5 use the centered one. The effect controller
        // gets the chosen list and that list's own EmptyLabel.
        if (list.Count > goodsShowCount)
        {
            m_ScrollViewLeft.gameObject.SetActive(true);
            m_ScrollViewCenter.gameObject.SetActive(false);
            effectController.ItemListGO = m_ItemListLeft;
			BattleResultCommonLogic.AddItemsToScrollView (copyCfg, battleClearingData, m_ItemListLeft,false);
            effectController.EmptyLabel = m_WinPanel.transform.Find("ScrollViewLeft/EmptyLabel").gameObject;
            // Asks the grid to lay out the newly added items.
            m_ItemListLeft.GetComponent<UIGrid>().repositionNow = true;
        }
        else
        {
            m_ScrollViewLeft.gameObject.SetActive(false);
            m_ScrollViewCenter.gameObject.SetActive(true);
            effectController.ItemListGO = m_ItemListCenter;
			BattleResultCommonLogic.AddItemsToScrollView (copyCfg, battleClearingData, m_ItemListCenter,false);
            effectController.EmptyLabel = m_WinPanel.transform.Find("ScrollViewCenter/EmptyLabel").gameObject;
            m_ItemListCenter.GetComponent<UIGrid>().repositionNow = true;
        }
        m_WinPanel.gameObject.SetActive(true);
        m_LosePanel.gameObject.SetActive(false);
        //按钮后面进行设置相关标志

        UpdateEffectStatus();
        effectController.PlayEffect();
        //显示英雄分数
        ShowJiFen(true);

    }

    private void ShowJiFen(bool isWin)
    {
        // For VIP challenge levels, the score panel takes the place of the centered item list.
        if (battle.BattleInfo.Instance.LevelType == (int)CopyDataMgr.MainCopyType.VipChallengeType)
        {
            m_jiFen.SetActive(true);
            m_ScrollViewCenter.SetActive(false);
            Vector3 localPos = m_jiFen.transform.localPosition;
            var harmLabel = m_jiFen.transform.Find("Harm").GetComponent<UILabel>();
            var labelJiFen = m_jiFen.transform.Find("50").GetComponent<UILabel>();
            var image = m_jiFen.transform.Find("arrowhead").GetComponent<UISprite>();
            // The gain is the current honour score minus HonourMsgUtils.currHonourScore; for
            // example, 1250 − 1200 shows "50" beside a total of 1250. A win puts the panel at y
            // −210 with an up arrow, and a loss puts it at y −240 with a down arrow.
            int honorVal = NSGameData.GameData.GetUserGameDataByDataHolder().HonourScore - Assets.Script.Common.HonourMsgUtils.currHonourScore;
            harmLabel.text = NSGameData.GameData.GetUserGameDataByDataHolder().HonourScore.ToString();
            labelJiFen.text = honorVal.ToString();

            if (isWin)
            {
                m_jiFen.transform.localPosition = new Vector3(localPos.x, -210, localPos.z);
                image.spriteName = "ect_up";
            }
            else 
            {
                m_jiFen.transform.localPosition = new Vector3(localPos.x, -240, localPos.z);
                image.spriteName = "ect_down";
            }
        }
        else 
        {
            m_jiFen.SetActive(false);
            // The centered view is visible exactly when the left one is not, which restores the
            // choice made in UpdateWinView.
            m_ScrollViewCenter.SetActive(!m_ScrollViewLeft.activeSelf);
        }
        
    }

    //更新失败显示
    public void UpdateLoseView()
    {
        m_WinPanel.gameObject.SetActive(false);
        m_LosePanel.gameObject.SetActive(true);

        UpdateEffectStatus();
        // The lose path shows the buttons directly instead of playing the win effect.
        effectController.ShowButtons();
        ShowJiFen(false);
    }

    //显示该界面时的Display及数据设置
    protected override void OnShowView()
    {
        base.OnShowView();
    }
    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);

        // Each pending task is cancelled once, then the list is emptied so the next hide does not
        // cancel them again.
        int lenth = cancelList.Count;
        for (int i = 0; i < lenth; i++)
        {
            Action act = cancelList[i];
            act();
        }

        cancelList.Clear();
    }
    protected override void ViewWillDestroy()
    {
        // Item children go back to the common pool instead of being destroyed with the view.
        GameUtil.DeleteAllChildrenToCommonPool(m_ItemListLeft.transform);
        GameUtil.DeleteAllChildrenToCommonPool(m_ItemListCenter.transform);
    }
    #endregion

    #region UI功能
    public void SetUpdateEvent(float time, Action callback)
    {
        // The cancel action returned by AsynUITask.Run is kept so hiding the view stops the
        // pending callback.
        Action act = AsynUITask.Run(time, callback);
        cancelList.Add(act);
    }

    /// <summary>
    /// Only the replay and star flags are stored; they take effect at the next UpdateEffectStatus.
    /// </summary>
    public void SetBaseInfo(bool replayActive, bool starActive, bool tipActive)
    {
        replayBtnShow = replayActive;
        starPanelShow = starActive;
    }

    public void SetLostBaseInfo(string name)
    {
        m_LosePanel.Find("star1").GetComponent<UISprite>().spriteName = name;
    }

    public void SetDefaultBaseView()
    {

       // The hurt-statistics button shows only when BATTLE_WIN_HURT_DATA is open; this has to run
       // before UpdateWinView.
       bool showHurt = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.BATTLE_WIN_HURT_DATA,false);
       hurtValueBtnShow = showHurt;

        m_UserInfoPanel.gameObject.SetActive(true);
        m_WinPanel.Find("ZhuangShi/bg_star1").gameObject.SetActive(true);
    }

    public void SetReplayCallback(Action callback)
    {
        // The callback is captured in a wrapper, so a null one would only fail when the button is
        // clicked.
        UIUtility.SetButtonEventDelegate(m_ReplayBtn, () =>
        {
            callback();
        });
    }
    public void SetHurtValueCallback(Action callback)
    {
        UIUtility.SetButtonEventDelegate(m_HurtValueBtn, () =>
        {
            callback();
        });
    }
    public void SetContinueCallback(Action callback)
    {
        // Only stored here; the click is attached in BindNextBtnClick.
        nextBtnAct = callback;
    }

    private void BindNextBtnClick()
    {
        if (continueBtnShow)
        {
            m_ContinueBtn.SetClickEvent(() => 
            {
                // VIP challenge levels ignore the stored action: they return to the main scene and
                // then open the PVP entry. Battle data is cleared after either branch.
                if (battle.BattleInfo.Instance.LevelType == (int)CopyDataMgr.MainCopyType.VipChallengeType)
                {
                    MainCityOpenWindow.BackMainSceen(() =>
                    {

                        UIPVPEntry.Show(true);
                    });
                }
                else 
                {
                    nextBtnAct.DoOnceNull();
                }
                BattleDataMgr.Instance.ClearBattleData();
            });
        }
    }

    public void SetLeaveForHeroCallback(Action callback)
    {
        // A null callback leaves the button hidden, as it was set in OnBindViewElements; the other
        // three setters follow the same rule.
        if (callback == null)
            return;

        m_LeaveForHeroBtn.SetActive(true);
        UIButton leaveForHeroBtn = m_LeaveForHeroBtn.GetComponent<UIButton>();
        leaveForHeroBtn.SetClickEvent(callback);
    }

    public void SetLeaveForUpgradeStarCallback(Action callback)
    {
        if (callback == null)
            return;
        m_LeaveForUpgradeStarBtn.SetActive(true);
        UIButton leaveForUpgradeStarBtn = m_LeaveForUpgradeStarBtn.GetComponent<UIButton>();
        leaveForUpgradeStarBtn.SetClickEvent(callback);
    }

    public void SetLeaveForMagicCallback(Action callback)
    {
        if (callback == null)
            return;
        m_LeaveForMagicBtn.SetActive(true);
        UIButton leaveForMagicBtn = m_LeaveForMagicBtn.GetComponent<UIButton>();
        leaveForMagicBtn.SetClickEvent(callback);
    }

    public void SetLeaveForRecruitCallback(Action callback)
    {
        if (callback == null)
            return;
        m_LeaveForRecruitBtn.SetActive(true);
        UIButton leaveForRecruitBtn = m_LeaveForRecruitBtn.GetComponent<UIButton>();
        leaveForRecruitBtn.SetClickEvent(callback);
    }
    #endregion

}
