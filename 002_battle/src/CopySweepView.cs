/*
 * Shows the result of a multi-run level sweep as a popup: one reward cell per run, then a cell for
 * the level's extra rewards, plus progress toward one item the caller tracks. InitData unpacks the
 * argument array from Show and precomputes that item's count per cell in numInfoSet. ShowSweepList
 * starts a timed chain: UpdateView builds cell index, PlayItemAppearAction reveals its items, and
 * the last item calls NextBattleResult for the next index, until the chain ends in
 * PlaySweepComplete. QuickShowAllItems skips the chain by rebuilding every cell at once, and
 * m_IsClose and sweepState make pending timers exit.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using UnityEngine.UI;

public class CopySweepView : UIBaseView
{
    /// <summary>
    /// Phase of the reveal; the background button and pending item timers check whether it is
    /// sweepAnimating.
    /// </summary>
    public enum CopySweepViewEnum
    {
        readyToSweep, //进入视图
        sweepAnimating, //进入扫荡动画
        quickShow, //限时点击快速显示
        sweepFinish, //扫荡完成
    }

    //animation delay time
    private const float DELAY_OFFSET = 0.1f;

    /// <summary>
    /// Table that holds the cells in order; it is emptied on a rebuild and told to reposition
    /// whenever a cell is shown.
    /// </summary>
    private GameObject m_SweepGrid;
    private UIScrollView m_ScrollView;

    /// <summary>
    /// Asset paths of the pooled per-run cell and extra-reward cell prefabs, set in
    /// OnBindViewElements.
    /// </summary>
    private string m_BattleRewardsCell;
    private string m_ExtraItemListCell;

    /// <summary>
    /// Most recently created extra-reward cell; PlayFinishAnimAndSound and ShowFinishIcon look up
    /// its completion icon, so it must exist before PlaySweepComplete runs.
    /// </summary>
    private GameObject m_SweepExtraPanel;

    //提示条部分
    private GameObject GainItemTipsGO;
    /// <summary>
    /// Icon slot inside the tips panel; OnBindViewElements adds an ItemSlot to it that
    /// InitTipsPanel fills.
    /// </summary>
    private GameObject itemGO;
    private UILabel descLabel;
    private GameObject floatLabel; //飘字

    private UIButton m_Btn_Again;
    private UIButton m_Btn_Close;
    private UIButton m_BtnBG;

    // 数据包
    private List<List<TagItemInfo>> m_SweepList;

    /// <summary>
    /// Index passed to the last UpdateView; NextBattleResult adds one to it.
    /// </summary>
    private int m_CurrentSweep; //controlling animation process.
    private int m_CurrentLevelId;

    private bool m_IsPlayBgRoll;


    //提示条部分
    private int curSweepNum;
    /// <summary>
    /// Whether the level config lets the tracked item drop; when false the tips panel stays hidden.
    /// </summary>
    private bool canGainItem;
    private int gainItemID;
    /// <summary>
    /// Remaining count shown in the tips label; CalItemNum raises it by every cell's gain and
    /// UpdateDescLabel lowers it per revealed cell, so after the last cell it is back to the count
    /// passed in. Example: passed 5, gains 2, 0, 1 and 3 make it 11, then it falls to 9, 9, 8 and
    /// 5.
    /// </summary>
    private int needNum;
    /// <summary>
    /// Value of needNum right after CalItemNum, restored by QuickShowAllItems before it replays
    /// every cell's gain.
    /// </summary>
    private int needNumOrigin;
    /// <summary>
    /// Tracked-item count per cell: slot i is run i, and the last slot, whose index equals the run
    /// count, is the extra-reward cell.
    /// </summary>
    int[] numInfoSet;

    private CopySweepViewEnum sweepState;

    private GameObject m_BgRollControl;
    private GameObject m_PrecentControl;


    /// <summary>
    /// Slider that OnUpdate fills while m_IsPlayBgRoll is true; it is assigned in the same callback
    /// that raises that flag, before the flag is set.
    /// </summary>
    private UISlider m_BgRollSlider;
    private TweenAlpha m_BgRollTweenAlpha;

    /// <summary>
    /// Slider increase per second, chosen so the slider reaches 1 when the overlay's TweenAlpha
    /// duration has passed.
    /// </summary>
    private float m_PrecentOffset;

    /// <summary>
    /// Set while hidden; UpdateView, OnUpdate and every scheduled callback return early on it, so
    /// timers that fire after closing do nothing.
    /// </summary>
    private bool m_IsClose;

    private bool isSending;

    /// <summary>
    /// 扫荡结果出现特写延时
    /// </summary>
    private Action m_ShowNextAction;

    /// <summary>
    /// Shows the view with paramsArr as its data, then stores showNext on the instance, if one was
    /// found, so ViewWillDestroy can run it. InitData reads paramsArr as the tracked item id, a
    /// count, the level id and a List&lt;List&lt;TagItemInfo&gt;&gt;, in that order.
    /// </summary>
    public static CopySweepView Show(Action showNext, params object[] paramsArr)
    {
        var viewID = ViewID.CopySweepView;

        var viewData = new ViewData
            {
                data = paramsArr,
            };

        UIManager.Instance.ShowView<CopySweepView>(viewID, viewData, null);

        var instance = uiManager.GetView(viewID) as CopySweepView;
        if (instance)
        {
            instance.m_ShowNextAction = showNext;
        }
        return instance;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = UIViewType.PopUp;

        ShowMode = UIViewShowMode.ExtenalStandalone;
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        // Fewer than four entries leaves every field as it was; UpdateView then builds numInfoSet
        // itself if it is still null.
        var tempArr = viewData.data as object[];

        if (tempArr.Length < 4)
        {
            return;
        }

        //提示条部分
        gainItemID = (int)tempArr[0];
        // Both start from the same count; CalItemNum then adds the total gain to needNum and
        // copies the result into needNumOrigin.
        needNum = (int)tempArr[1];
        needNumOrigin = (int)tempArr[1];
        m_CurrentLevelId = (int)tempArr[2];
        m_SweepList = tempArr[3] as List<List<TagItemInfo>>;
        canGainItem = CopyCfgHelper.Instance.IfCanGainEquip(m_CurrentLevelId, gainItemID);
        curSweepNum = 0;
        // Runs after m_SweepList, m_CurrentLevelId and gainItemID are set, since it reads all
        // three.
        CalItemNum();
        InitTipsPanel();
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();

        if (m_ShowNextAction != null)
        {
            // The follow-up action is scheduled half a second after destruction rather than run at
            // once.
            MultiTasks.AsynUITask.Run(0.5f, () => { m_ShowNextAction(); });
        }
    }

    protected override void OnBindViewElements()
    {
        var offset = base.gameObject.FindCom("offset");

        m_SweepGrid = transform.Find("offset/SweepBox/Scroll View/SweepGrid").gameObject;
        m_ScrollView = transform.Find("offset/SweepBox/Scroll View").gameObject.GetComponent<UIScrollView>();

        m_BgRollControl = transform.Find("offset/SweepBox/Scroll View/RollControl").gameObject;
        m_PrecentControl = transform.Find("offset/SweepBox/Scroll View/PrecentControl").gameObject;

        m_Btn_Again = transform.Find("offset/Btns/Btn_Again").GetComponent<UIButton>();
        m_Btn_Close = transform.Find("offset/Btns/Btn_Close").GetComponent<UIButton>();
        m_BtnBG = transform.Find("offset/BtnBG").GetComponent<UIButton>();


        m_BattleRewardsCell = "Assets/UIPrefab/MainCity/Copy/Part/PART_BattleRewards.prefab";
        m_ExtraItemListCell = "Assets/UIPrefab/MainCity/Copy/Part/PART_SweepSuccess.prefab";


        m_IsClose = false;

        //提示条部分
        GainItemTipsGO = offset.FindCom("GainItemTips");
        itemGO = GainItemTipsGO.FindCom("Part_Item");
        floatLabel = GainItemTipsGO.FindCom("floatLabel");
        descLabel = GainItemTipsGO.FindThenScript<UILabel>("descLabel");
        itemGO.AddComponent<ItemNameSpace.ItemSlot>();

        //Btn listener
        GameFramework.UIUtility.SetButtonEventDelegate(m_Btn_Close,
                                                       () => uiManager.CloseView(ID), true);

        GameFramework.UIUtility.SetButtonEventDelegate(m_Btn_Again,
                                                       () =>
            {
                // Raises the ReSweep event only when isSending is false; UpdateView grays and
                // disables this button while a cell is being revealed.
                if (!isSending)
                {
                    UIEventSystem.UIEventMgr.Raise(
                        CopyLevelDetailsLogic.CopeLevelEvents.ReSweep.ToString(), null);
                }
            }, true);

        GameFramework.UIUtility.SetButtonEventDelegate(m_BtnBG, () =>
            {
                // While cells are still being revealed, a tap skips to the full result; in any
                // other phase it closes the view.
                if (sweepState == CopySweepViewEnum.sweepAnimating)
                {
                    GameUtil.GrayBtn(m_Btn_Again, false);
                    m_Btn_Again.enabled = true;

                    QuickShowAllItems();
                }
                else
                {
                    uiManager.CloseView(ID);
                }
            }, true);
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // Clears the flags left by OnHideView so a reopened view accepts UpdateView calls and
        // timers again.
        m_IsClose = false;
        isSending = false;
        sweepState = CopySweepViewEnum.readyToSweep;
    }

    protected override void InitUIView()
    {
        base.InitUIView();

        InitTipsPanel();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);

        // Stops pending timers and UpdateView; zeroing gainItemID makes UpdateDescLabel do nothing
        // until InitData sets it again.
        m_IsClose = true;
        gainItemID = 0;

        sweepState = CopySweepViewEnum.readyToSweep;

        UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);

        UIEventSystem.UIEventMgr.Raise(CopySweepViewEnum.sweepFinish.ToString(), null);
    }

    public void QuickShowAllItems()
    {
        // Reset the label totals so replaying every cell's gain below ends at the same numbers the
        // chain would reach.
        curSweepNum = 0;
        needNum = needNumOrigin;

        //prevent conflict, we use two animations.
        cancelAction1.DoOnceNull();
        cancelAction2.DoOnceNull();
        cancelAction3.DoOnceNull();
        cancelAction4.DoOnceNull();

        // Pending item callbacks also check sweepState, which PlaySweepComplete below moves off
        // sweepAnimating, so any earlier timer not held in these fields exits without touching the
        // rebuilt cells.
        m_SweepGrid.transform.DestroyChildren();

        GameUtil.GrayBtn(m_Btn_Again, false);
        m_Btn_Again.enabled = true;

        // Runs one step past the last run: iterations 0 to Count-1 build run cells and the final
        // one builds the extra cell, all with animation off. Example: with 3 runs, i goes 0 to 3
        // and numInfoSet[3] feeds the extra cell.
        for (int i = 0; i <= m_SweepList.Count; i++)
        {
            if (i >= 0 && i < m_SweepList.Count)
            {
                GameObject battleRewards = GameFramework.UIPoolManager.Instance.GetUIPrefab(m_BattleRewardsCell, ViewID.CopySweepView);

                GameFramework.UIUtility.AddChildToTarget(m_SweepGrid, battleRewards, true, ViewID.CopySweepView);

                battleRewards.transform.Find("BattleOrderLabel").GetComponent<UILabel>().text =
                                                                    CodeChineseHelper.instance.GetCfg("418").Text +
                                                                    (i + 1) +
                                                                    CodeChineseHelper.instance.GetCfg("419").Text;
                CreateRewardList(m_SweepList[i], battleRewards, m_CurrentLevelId, false);
                PlayBgRollAction(battleRewards, i, true);

                // Only the description label is updated here; no floating +N labels are spawned on
                // this path.
                UpdateDescLabel(numInfoSet[i]);
            }
            if (i == m_SweepList.Count)
            {
                int num = numInfoSet[m_SweepList.Count];

                GameObject extraItem = CreateExtraReward(m_CurrentLevelId, m_SweepList.Count, false);
                PlayBgRollAction(extraItem, i, false);

                UpdateDescLabel(num);
            }
        }

        // Shows the completion icon at once, with its tweens disabled.
        PlaySweepComplete(false);
    }

    public void ShowSweepList(List<List<TagItemInfo>> sweepList, int levelId, int index = 0, bool shouldClear = false)
    {
        // The state must be sweepAnimating before UpdateView so the background button skips and
        // item timers proceed.
        sweepState = CopySweepViewEnum.sweepAnimating;

        UpdateView(sweepList, levelId, index, shouldClear);
    }

    /// <summary>
    /// Builds the cell for index and returns; later cells are built when that cell's last item
    /// timer calls NextBattleResult. An index from 0 to Count-1 is a run cell, Count is the extra
    /// cell, and any other index finishes the sweep. shouldClear empties the table and resets the
    /// scroll first.
    /// </summary>
    public void UpdateView(List<List<TagItemInfo>> sweepList, int levelId, int index = 0, bool shouldClear = false)
    {
        if (m_IsClose)
        {
            return;
        }

        if (shouldClear)
        {
            m_SweepGrid.transform.DestroyChildren();
            m_ScrollView.ResetPosition();
        }

        isSending = false;
        // The Again button stays disabled while a cell is being revealed and is enabled again in
        // the finishing branch or by a quick show.
        GameUtil.GrayBtn(m_Btn_Again, true);
        m_Btn_Again.enabled = false;

        m_SweepList = sweepList;
        m_CurrentSweep = index;
        m_CurrentLevelId = levelId;

        // numInfoSet is kept once built, so a new sweepList passed here reuses the counts computed
        // earlier.
        if (numInfoSet == null)
        {
            CalItemNum();
        }

        if (index >= 0 && index < sweepList.Count)
        {
            GameObject battleRewards = GameFramework.UIPoolManager.Instance.GetUIPrefab(m_BattleRewardsCell, ViewID.CopySweepView);

            GameFramework.UIUtility.AddChildToTarget(m_SweepGrid, battleRewards, true, ViewID.CopySweepView);

            // The label is config text 418, the one-based run number, then config text 419.
            battleRewards.transform.Find("BattleOrderLabel").GetComponent<UILabel>().text =
                                                                CodeChineseHelper.instance.GetCfg("418").Text +
                                                                (index + 1) +
                                                                CodeChineseHelper.instance.GetCfg("419").Text;
            CreateRewardList(sweepList[index], battleRewards, levelId, true);
            PlayBgRollAction(battleRewards, index);

            int num = numInfoSet[index];
            UpdateDescLabel(num);
            // num is 0 when the run gave none of the tracked item, and then no floating label
            // appears.
            UpdateTipsFloatLabel(num);
        }
        else if (index == sweepList.Count)
        {
            int num = numInfoSet[sweepList.Count];

            GameObject extraItem = CreateExtraReward(levelId, sweepList.Count);
            PlayBgRollAction(extraItem, index);

            UpdateDescLabel(num);
            UpdateTipsFloatLabel(num);
        }
        else
        {
            // Past the extra cell, or at a negative index: enable Again and finish the sweep.
            GameUtil.GrayBtn(m_Btn_Again, false);
            m_Btn_Again.enabled = true;

            PlaySweepComplete();
        }
    }

    /// <summary>
    /// Handles from the reveal timers; each field keeps only the most recent task scheduled into
    /// it, and QuickShowAllItems passes all four to DoOnceNull.
    /// </summary>
    Action cancelAction1;
    Action cancelAction2;
    Action cancelAction3;
    Action cancelAction4;

    /// <summary>
    /// Shows a cell and asks the table to reposition. Animated, it hides the percent overlay and,
    /// after DELAY_OFFSET, fades it in while OnUpdate moves the roll slider to 1 over the fade's
    /// duration; the first cell (index 0) skips this. Without animation it shows the overlay with
    /// its alpha tween value at 0 and stops the roll.
    /// </summary>
    private void PlayBgRollAction(GameObject panelObject, int index, bool animation = true)
    {
        panelObject.SetActive(true);

        m_SweepGrid.GetComponent<UITable>().repositionNow = true;

        if (animation)
        {
            m_PrecentControl.SetActive(false);

            cancelAction1 = MultiTasks.AsynUITask.Run(DELAY_OFFSET,
                                             () =>
                {
                    if (m_IsClose)
                    {
                        return;
                    }

                    if (index == 0)
                    {
                        return;
                    }

                    m_BgRollSlider = m_BgRollControl.GetComponent<UISlider>();
                    m_BgRollTweenAlpha = m_PrecentControl.GetComponent<TweenAlpha>();

                    // Example: slider at 0.4 and a 0.5 s fade give 1.2 per second, so 0.5 s of
                    // OnUpdate brings it to 1.0.
                    m_PrecentOffset = (1 - m_BgRollSlider.value) / m_BgRollTweenAlpha.duration;

                    m_BgRollTweenAlpha.from = 0;
                    m_PrecentControl.SetActive(true);
                    m_IsPlayBgRoll = true;

                    // Ends the roll once the fade's duration has passed.
                    cancelAction2 = MultiTasks.AsynUITask.Run(m_BgRollTweenAlpha.duration, () =>
                        {
                            m_IsPlayBgRoll = false;

                            m_BgRollTweenAlpha.value = 0;
                        }, null);
                }, null);
        }
        else
        {
            m_BgRollTweenAlpha = m_PrecentControl.GetComponent<TweenAlpha>();
            m_PrecentControl.SetActive(true);

            m_IsPlayBgRoll = false;
            m_BgRollTweenAlpha.value = 0;
        }
    }

    /// <summary>
    /// Reveals one item of a cell. Animated, the item appears after appearTime * index + extraTime
    /// + DELAY_OFFSET, scaled down from 1.5 by its TweenScale, and the last item (index + 1 ==
    /// totalIndex) schedules NextBattleResult one appearTime later. Example: a 0.2 s scale and 0.5
    /// s fade make three items appear at 0.6, 0.8 and 1.0 s, and the next cell starts at 1.2 s.
    /// </summary>
    void PlayItemAppearAction(GameObject itemObject, UIGrid itemGrid, int index, int totalIndex, bool animation = true)
    {
        float appearTime;
        float extraTime;
        if (animation)
        {
            appearTime = itemObject.GetComponent<TweenScale>().duration;
            extraTime = m_PrecentControl.GetComponent<TweenAlpha>().duration;

            cancelAction3 = MultiTasks.AsynUITask.Run(appearTime * index + extraTime + DELAY_OFFSET,
                                             () =>
                {
                    // A quick show or finish moves sweepState off sweepAnimating, so stale timers
                    // stop here and the chain does not continue.
                    if (m_IsClose || sweepState != CopySweepViewEnum.sweepAnimating)
                    {
                        return;
                    }

                    itemObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    TweenScale tweenScale = itemObject.GetComponent<TweenScale>();
                    tweenScale.enabled = true;

                    itemObject.SetActive(true);
                    itemGrid.repositionNow = true;

                    if (index + 1 == totalIndex)
                    {
                        cancelAction4 = MultiTasks.AsynUITask.Run(appearTime,
                                                         () =>
                            {
                                if (m_IsClose)
                                {
                                    return;
                                }

                                NextBattleResult();

                            }, null);
                    }
                }, null);
        }
        else
        {
            // Without animation the item shows at full size at once and never calls
            // NextBattleResult.
            itemObject.transform.localScale = new Vector3(1, 1, 1);

            itemObject.SetActive(true);
            itemGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Ends the sweep: showFinishHand plays the completion icon with its tweens on the next frame,
    /// otherwise it appears at once; both need m_SweepExtraPanel from CreateExtraReward. Setting
    /// readyToSweep makes the background button close the view from now on.
    /// </summary>
    void PlaySweepComplete(bool showFinishHand = true)
    {
        if (showFinishHand)
        {
            TimerManager.Instance.CallAtNextFrame(PlayFinishAnimAndSound);
        }
        else
        {
            ShowFinishIcon();
        }

        UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);

        sweepState = CopySweepViewEnum.readyToSweep;
    }

    void PlayFinishAnimAndSound()
    {
        GameObject finihSweepIcon = m_SweepExtraPanel.FindCom("SweepComplete");
        finihSweepIcon.SetActive(true);

        SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_Seal.mp3", true);
    }

    void ShowFinishIcon()
    {
        GameObject finihSweepIcon = m_SweepExtraPanel.FindCom("SweepComplete");
        finihSweepIcon.GetComponent<TweenAlpha>().enabled = false;
        finihSweepIcon.GetComponent<TweenScale>().enabled = false;
        finihSweepIcon.SetActive(true);

        SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_Seal.mp3", true);
    }

    void NextBattleResult()
    {
        // Past the extra cell, UpdateView takes its finishing branch.
        UpdateView(m_SweepList, m_CurrentLevelId, m_CurrentSweep + 1);
    }

    List<GameObject> listItems = new List<GameObject>();

    GameObject CreateItem(TagItemInfo itemData, GameObject itemList)
    {
        // Icons are created hidden; PlayItemAppearAction shows them.
        PartItemIcon itemIcon = PartItemIcon.GetItemIcon(itemList.transform, true, true);
        itemIcon.bPressShowTip = true;
        itemIcon.SetData(itemData.itemID, itemData.itemNum);

        itemIcon.gameObject.SetActive(false);

        return itemIcon.gameObject;
    }

    /// <summary>
    /// Fills a run cell: the exp and gold labels use CopySweepLogic values, the same for every
    /// cell, and one hidden icon is created per item. An empty list shows the empty label instead
    /// and, when animated, moves on at once because no item timer exists to do it.
    /// </summary>
    private void CreateRewardList(List<TagItemInfo> tempTagItemList, GameObject battleRewards, int levelId, bool animation = true)
    {
        CopyCfg levelData = CopyCfgHelper.Instance.GetCopyCfg(levelId);

        battleRewards.transform.Find("ExpLabel").GetComponent<UILabel>().text = "+" + CopySweepLogic.GetESpecialItemInfo().PlayerExp;
        battleRewards.transform.Find("GoldLabel").GetComponent<UILabel>().text = "+" + CopySweepLogic.GetESpecialItemInfo().Coin;
        UIGrid itemGrid = battleRewards.transform.Find("PART_ItemList/Scroll View/ItemGrid").GetComponent<UIGrid>();

        if (tempTagItemList.Count <= 0)
        {
            battleRewards.transform.Find("PART_ItemList/EmptyLabel").gameObject.SetActive(true);

            if (animation)
            {
                NextBattleResult();
            }
            return;
        }

        int itemListCount = tempTagItemList.Count;
        for (int j = 0; j < itemListCount; j++)
        {
            GameObject item = CreateItem(tempTagItemList[j], itemGrid.gameObject);
            PlayItemAppearAction(item, itemGrid, j, itemListCount, animation);
        }
    }

    //渲染额外掉落
    GameObject CreateExtraReward(int levelId, int sweeepCount, bool animation = true)
    {
        // Builds the extra cell from the level config's comma-separated extraRewards ids and
        // extraRewardsNum counts, which pair by position, multiplying each count by the number of
        // runs. Example: ids "101,,202", counts "2,,1" and three runs give 101 x6 and 202 x3.
        m_SweepExtraPanel = GameFramework.UIPoolManager.Instance.GetUIPrefab(m_ExtraItemListCell, ViewID.CopySweepView);

        GameFramework.UIUtility.AddChildToTarget(m_SweepGrid, m_SweepExtraPanel, true, ViewID.CopySweepView);

        // Hidden until PlayBgRollAction activates it.
        m_SweepExtraPanel.SetActive(false);

        var ItemListPanel = m_SweepExtraPanel.transform.Find("PART_ItemList/Scroll View/ItemGrid").gameObject;
        UIGrid itemGrid = ItemListPanel.GetComponent<UIGrid>();

        CopyCfg levelData = CopyCfgHelper.Instance.GetCopyCfg(levelId);

        // ======================扫荡掉落额外道具=======================

        var extraRewards = levelData.extraRewards.Split(new char[] { ',' });
        var extraRewardsNum = levelData.extraRewardsNum.Split(new char[] { ',' });

        // lastIndex is the position of the last non-empty id. Example: "101,202," gives 1, since
        // the trailing entry is empty.
        int lastIndex = -1;
        for (int k = 0; k < extraRewards.Length; k++)
        {
            if (!extraRewards[k].Equals(string.Empty))
            {
                lastIndex = k;
            }
        }

        // With no ids at all no item timer exists, so the animated chain advances here.
        if (lastIndex < 0 && animation)
        {
            NextBattleResult();
        }

        for (int i = 0; i < extraRewards.Length; i++)
        {
            if (extraRewards[i].Equals(string.Empty))
            {
                continue;
            }

            var itemId = 0;
            // A failed parse leaves 0, and the same holds for the count below.
            int.TryParse(extraRewards[i], out itemId);

            var itemNum = 0;
            int.TryParse(extraRewardsNum[i], out itemNum);

            TagItemInfo itemInfo = new TagItemInfo();
            itemInfo.itemID = itemId;
            itemInfo.itemNum = itemNum * sweeepCount;

            // i counts empty positions too, so with "101,,202" the second item waits two
            // appearTime steps.
            var item = CreateItem(itemInfo, ItemListPanel);

            // The total passed here ends at the last non-empty entry, so that item advances the
            // sweep.
            PlayItemAppearAction(item, itemGrid, i, lastIndex + 1, animation);
        }

        return m_SweepExtraPanel;
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (m_IsClose)
        {
            return;
        }

        // Advances the roll slider by m_PrecentOffset per second while a fade is running.
        if (m_IsPlayBgRoll)
        {
            m_BgRollSlider.value += m_PrecentOffset * Time.deltaTime;
        }
    }

    //道具提示相关
    private void InitTipsPanel()
    {
        // Hidden when no item is tracked or the level config says it cannot drop here.
        if (gainItemID <= 0 || !canGainItem)
        {
            GainItemTipsGO.SetActive(false);
            return;
        }
        GainItemTipsGO.SetActive(true);
        ItemNameSpace.ItemSlot itemSlot = itemGO.GetComponent<ItemNameSpace.ItemSlot>();
        itemSlot.UpdateWithData(gainItemID);
        itemSlot.SetName(string.Empty);
    }

    /// <summary>
    /// Spawns a floating "+num" label cloned from floatLabel inside the tips panel and plays its
    /// position, alpha and scale tweens; each call adds a new clone.
    /// </summary>
    private void UpdateTipsFloatLabel(int num, bool animation = true)
    {
        if (num <= 0)
        {
            return;
        }

        GameObject copyFloat = GameObject.Instantiate<GameObject>(floatLabel);
        copyFloat.transform.localPosition = floatLabel.transform.localPosition;
        copyFloat.SetActive(true);
        GameFramework.UIUtility.AddChildToTarget(GainItemTipsGO, copyFloat, true, ViewID.CopySweepView);

        UILabel label = copyFloat.ReuseOrAdd<UILabel>();
        label.text = "+" + num;

        TweenPosition tweenPosition = copyFloat.ReuseOrAdd<TweenPosition>();
        tweenPosition.Play();
        TweenAlpha tweenAlpha = copyFloat.ReuseOrAdd<TweenAlpha>();
        tweenAlpha.Play();
        TweenScale tweenScale = copyFloat.ReuseOrAdd<TweenScale>();
        tweenScale.Play();
    }

    /// <summary>
    /// Adds num to the running total and subtracts it from needNum, then uses config text 420 once
    /// needNum is zero or less, else text 421 with the remaining count. Does nothing while
    /// gainItemID is 0 or less.
    /// </summary>
    private void UpdateDescLabel(int num)
    {
        if (gainItemID <= 0)
        {
            return;
        }
        var cfg = ItemCfgHelper.instance.GetConfig(gainItemID);
        // A missing item config gives an empty name.
        var name = cfg == null ? string.Empty : cfg.name;
        curSweepNum += num;
        needNum -= num;
        if (needNum <= 0)
        {
            descLabel.text = string.Format(CodeChineseHelper.instance.GetCfg("420").Text, name, curSweepNum);
        }
        else
        {
            descLabel.text = string.Format(CodeChineseHelper.instance.GetCfg("421").Text, name, curSweepNum,
                                           needNum);
        }
    }

    /// <summary>
    /// Count of the tracked item in one run's list, taken from the first matching entry only; a
    /// null list or no match gives 0.
    /// </summary>
    private int CalItemNum(List<TagItemInfo> list)
    {
        int sum = 0;
        if (list != null)
        {
            var sweep = list.Find(s => s.itemID == gainItemID);
            if (sweep != null)
            {
                sum = sweep.itemNum;
            }
        }
        return sum;
    }

    /// <summary>
    /// Builds numInfoSet with one slot per run plus one for the extra cell, then adds the total to
    /// needNum and records it in needNumOrigin. Because it adds rather than resets, each call
    /// raises needNum again.
    /// </summary>
    private void CalItemNum()
    {
        // A null list gives a one-slot array holding only the extra count, which is then 0 runs
        // times the per-run amount.
        var sweepCount = m_SweepList != null ? m_SweepList.Count : 0;

        int length = sweepCount + 1;
        numInfoSet = new int[length];
        int i;
        for (i = 0; i < length - 1; i++)
        {
            if (m_SweepList != null && i < m_SweepList.Count)
            {
                numInfoSet[i] = CalItemNum(m_SweepList[i]);
            }
            else
            {
                numInfoSet[i] = 0;
            }
        }

        CopyCfg levelData = CopyCfgHelper.Instance.GetCopyCfg(m_CurrentLevelId);

        var extraRewards = levelData.extraRewards.Split(new char[] { ',' });
        var extraRewardsNum = levelData.extraRewardsNum.Split(new char[] { ',' });

        for (int j = 0; j < extraRewards.Length; j++)
        {
            if (extraRewards[j].Equals(string.Empty))
            {
                continue;
            }

            var itemId = 0;
            int.TryParse(extraRewards[j], out itemId);

            var itemNum = 0;
            int.TryParse(extraRewardsNum[j], out itemNum);

            // If the tracked id appears more than once among the extras, the last match sets the
            // slot.
            if (itemId == gainItemID)
            {
                // Extra items are granted per run, as in CreateExtraReward: 2 per run over 3 runs
                // gives 6.
                numInfoSet[length - 1] = itemNum * sweepCount;
            }
        }

        for (i = 0; i < numInfoSet.Length; i++)
        {
            needNum += numInfoSet[i];
        }
        needNumOrigin = needNum;
    }
}
