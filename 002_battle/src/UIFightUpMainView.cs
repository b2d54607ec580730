/*
 * Shows a two-tab growth popup. The fight tab compares five-role fight power with the next title's
 * requirement and lists upgrade costs and growth methods. The title tab previews one title's
 * privileges and rewards in a rotating carousel of title items. Incoming data is cached in
 * cacheData, and currentPage decides which tab redraws when data arrives or a toggle is clicked.
 * The carousel relies on BindElements having filled titleList and positionList from the same
 * children, index-aligned. Button clicks are exposed as event streams, created in
 * InitReactiveEvents and closed in ClearReactiveEvents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using FightGrowth;
using CONFIG_chineseString;
using FRP;
using FP;
using CONFIG_RedPoint;
using InterLayer;
using CONFIG_FightingGrowth;

/// <summary>
/// Click streams a subscriber can listen to: one per button, plus two carrying a growth-method
/// entry when its upgrade or get-method button is pressed.
/// </summary>
public interface IUIFightUpMainView : ICloseableView
{
    IEventStream<UIButton> OnAdvanceBtnClick
    {
        get;
    }

    IEventStream<UIButton> OnrightArrClickClick
    {
        get;
    }

    IEventStream<UIButton> OnleftArrClickClick
    {
        get;
    }

    IEventStream<UIButton> OncloseBtnClick
    {
        get;
    }

    IEventStream<UIButton> OnfightToggleClick
    {
        get;
    }

    IEventStream<UIButton> OntitleToggleClick
    {
        get;
    }

    /// <summary>
    /// The tuple holds the growth-method entry and its row index in the method grid.
    /// </summary>
    IEventStream<FP.Tuple<IFightUpProgress, int>> OnFightUpProgressPartgetMethodClick { get; }
    IEventStream<FP.Tuple<IFightUpProgress, int>> OnFightUpProgressPartupgradeClick { get; }


}

/// <summary>
/// Binds IFightUpData to the view; the first two generic arguments are the concrete view type and
/// the interface it exposes.
/// </summary>
public sealed class UIFightUpMainView : BaseView<UIFightUpMainView, IUIFightUpMainView, IFightUpData>, ICloseableView, IUIFightUpMainView
{
    //巩固
    const string _offset_FightTabStr = "offset/FightTab";
    /// <summary>
    /// Paths are resolved from the view's root object in BindElements, so renaming a node in the
    /// prefab breaks the lookup for that field.
    /// </summary>
    const string promotionCost = "offset/FightTab/PromotionCost";
    const string AdvanceBtnStr = "offset/FightTab/PromotionCost/Advance";
    const string costTableStr = "offset/FightTab/PromotionCost/Cost/Table";
    const string totalProgressBarStr = "offset/FightTab/PromotionCost/Progress";
    const string fightProgressRatioLabelStr = "offset/FightTab/PromotionCost/Progress/Num";
    const string MethodScrollViewStr = "offset/FightTab/MethodScrollView";
    const string methodGridStr = "offset/FightTab/MethodScrollView/grid";
    const string topTitleStr = "offset/FightTab/TopTitle";
    const string curTitleStr = "offset/FightTab/CurTitle";
    const string noTitleStr = "offset/MiddlePanel/NoTitle";
    UnityEngine.GameObject _offset_FightTab;
    UIButton AdvanceBtn;
    UIProgressBar totalProgressBar;
    UILabel fightProgressRatioLabel;
    UIScrollView MethodScrollView;
    UnityEngine.GameObject topTitleTips;
    UnityEngine.GameObject curTitle;
    UnityEngine.GameObject promotionObj;
    UITable costTable;

    //称号
    const string _offset_TitleTabStr = "offset/TitleTab";
    const string UpScrollViewStr = "offset/TitleTab/PrivilegeScrollView";
    const string rewardTableStr = "offset/TitleTab/RewardTable";
    const string rightArrClickStr = "offset/TitleTab/Rbtn";
    const string leftArrClickStr = "offset/TitleTab/Lbtn";
    UnityEngine.GameObject _offset_TitleTab;
    UIScrollView PrivilegeScrollView;
    UITable rewardTable;
    UIButton rightArrClick;
    UIButton leftArrClick;

    const string closeBtnStr = "offset/CloseBtn";
    const string fightToggleStr = "offset/ButtonList/BtnFight";
    const string titleToggleStr = "offset/ButtonList/BtnTitle";
    UIButton closeBtn;
    UIButton fightToggle;
    UIButton titleToggle;

    const string upGridStr = "offset/TitleTab/PrivilegeScrollView/grid";
    UIGrid methodGrid;
    UIGrid upGrid;

    const string middleScrollViewStr = "offset/MiddlePanel/Scroll View";
    UIScrollView middleScorllView;
    /// <summary>
    /// Starting local positions of the Part_TitleItem_i children, at the same index as their items
    /// in titleList; the carousel uses them as fixed slots.
    /// </summary>
    List<Vector3> positionList = new List<Vector3>();
    List<PartTitleItem> titleList = new List<PartTitleItem>();
    UnityEngine.GameObject noTitle;
    /// <summary>
    /// A value of -1 means no title key is known yet; initTitleList treats any negative value as 0
    /// when laying out slots.
    /// </summary>
    int currentTitleKey = -1;

    IFightUpData cacheData;
    PageTag currentPage;
    /// <summary>
    /// Time of the last accepted arrow click, used to ignore clicks less than 0.3 s apart.
    /// </summary>
    float lastClickTime;

    int titleCount;

    EventStreamPower<UIButton> AdvanceBtnEvt;
    EventStreamPower<UIButton> rightArrClickEvt;
    EventStreamPower<UIButton> leftArrClickEvt;
    EventStreamPower<UIButton> closeBtnEvt;
    EventStreamPower<UIButton> fightToggleEvt;
    EventStreamPower<UIButton> titleToggleEvt;
    EventStreamPower<FP.Tuple<IFightUpProgress, int>> FightUpProgressPartgetMethodClickEvt;
    EventStreamPower<FP.Tuple<IFightUpProgress, int>> FightUpProgressPartupgradeClickEvt;


    /// <summary>
    /// Static initializer, so the localized lookup runs once when the class is first used; the
    /// default comes from code-string config entry "995".
    /// </summary>
    static string materialNumberFormat = ChineseString.GetWithDefault("FightingNeedMaterial", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("995").Text);

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ViewType = UIViewType.Normal;
        ColliderMode = UIViewColliderMode.WithBg;
    }

    void AddRedPoint()
    {
        // Registers AdvanceBtn for the fighting-growth red point, so RecvRedPointEvt toggles the
        // button's HotPoint child.
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_TOP_FIGHTING_GROWTH, AdvanceBtn, RecvRedPointEvt);
    }

    void RecvRedPointEvt(RedPointNode node)
    {
        RedPointMap.RedPointType type = node.GetNodeType();
        // Only the "default" channel of the node decides visibility.
        bool show = node.IsShow("default");
        Transform t = AdvanceBtn.transform;
        if (t != null)
        {
            ShowHotPoint(t, show);
        }
    }
    void ShowHotPoint(Transform tr, bool show)
    {
        // Requires a child named HotPoint; if there is none, FindChild gives null and the
        // gameObject access throws.
        tr.FindChild("HotPoint").gameObject.SetActive(show);
    }

    protected override  void AfterShowView()
    {
            // Both callbacks are null, so nothing here redraws; the view updates only when
            // UpdateDataAndUI receives data.
            FightUpDataMgr.NetMsg_FightGrowth.RequestMainViewData(null, null);

    }

    protected override void UpdateDataAndUI(IFightUpData data)
    {
        // Cached so that tab toggles can redraw without sending a new request.
        cacheData = data;
        // currentPage starts as FightPower (enum value 0), so the first data received draws the
        // fight tab.
        switch (currentPage)
        {
            case PageTag.FightPower:
                ShowFightTab();
                UpdateFightPower(data);
                break;
            case PageTag.Title:
                ShowTitleTab();
                break;
        }
    }

    /// <summary>
    /// Passing true selects the fight tab: it lights the fight toggle and shows noTitle, which
    /// SetTitleIcon can hide again through ShowCurTitle.
    /// </summary>
    void SetFightTap(bool active)
    {
        noTitle.gameObject.SetActive(active);
        fightToggle.gameObject.FindCom("light").SetActive(active);
        titleToggle.gameObject.FindCom("light").SetActive(!active);
    }

    void UpdateFightPower(IFightUpData data)
    {
        tagPlayerData mainRole = NSGameData.GameData.MainRole;
        if (data == null)
        {
            return;
        }
        var synData = data.UserFightingGrowthSynData_;
        // Example: power 12000 and fightingRequired 20000 give the label "12000/20000" and a bar
        // value of 0.6; a requirement of 0 sets the bar to 0 and avoids dividing by zero.
        long value = FightPowerHelper.GetNormalCopyFiveRoleFightPower();
        fightProgressRatioLabel.text = string.Format("{0}/{1}", value, synData.fightingRequired);
        totalProgressBar.value = synData.fightingRequired == 0 ? 0 : value / (float)synData.fightingRequired;
        // When there is no next title, the cost block is hidden and the top-title tips are shown
        // in its place.
        if (synData.hasNextTitle)
        {
            BindCostTable(synData.UpgradeItemRequiredList, synData.UpgradeItemRequiredCount);
        }
        else
        {
            promotionObj.SetActive(false);
            topTitleTips.SetActive(true);
        }
        SetTitleIcon(synData.titleIcon);
        BindmethodGrid(synData.GrowthWayDataList, synData.GrowthWayDataCount);
        // Scrolling is enabled only when there are four or more growth methods.
        MethodScrollView.enabled = synData.GrowthWayDataCount > 3;
        // currentUpKey must be an integer string, or int.Parse throws FormatException.
        currentTitleKey = int.Parse(synData.currentUpKey);
    }

    /// <summary>
    /// The fight tab shows a single title, so the carousel scroll view is hidden here; ShowTitleTab
    /// turns it back on.
    /// </summary>
    void SetTitleIcon(string p)
    {
        middleScorllView.gameObject.SetActive(false);
        if (StringUtils.isEmpty(p))
        {
            //隐藏
            ShowCurTitle(false);
            return;
        }
        ShowCurTitle(true);
        AddTitlePrefab(p, true, curTitle);
    }

    void ShowCurTitle(bool show)
    {
        noTitle.SetActive(!show);
        curTitle.SetActive(show);
    }

    /// <summary>
    /// Loads the same texture into the Title and Reflections children and enlarges the object to
    /// 1.3 times, matching the selected item in the carousel.
    /// </summary>
    void AddTitlePrefab(string title, bool active, GameObject obj)
    {
        var sp = obj.FindThenScript<UITexture>("Title");
        var sp2 = obj.FindThenScript<UITexture>("Reflections");
        sp.LoadTexture(title);
        sp2.LoadTexture(title);

        obj.transform.localScale = Vector3.one * 1.3f;
    }

    /// <summary>
    /// Redraws the privilege, reward and arrow widgets for one title key. If no config exists for
    /// the key, it returns early and leaves the previous preview, currentTitleKey and arrows
    /// unchanged.
    /// </summary>
    void UpdateTitlePreview(int key)
    {
        CONFIG_FightingGrowth.FightingGrowthTitle cfg = FightingGrowthTitle.GetByKey(key.ToString());
        if (cfg == null)
        {
            return;
        }
        //权限预览
        var rightPreviews = cfg.privilegeDec.Split(';');
        List<IFightUpPrivilegeData> dataList = new List<IFightUpPrivilegeData>();
        for (var j = 0; j < rightPreviews.Length; j++)
        {
            FightUpPrivilegeData data = new FightUpPrivilegeData();
            data.Desc = "[000000]"+rightPreviews[j]+"[-]";
            dataList.Add(data);
        }
        BindupGrid(dataList, dataList.Count);
        upGrid.repositionNow = true;
        // Scrolling is enabled only when there are more than five privilege rows.
        PrivilegeScrollView.enabled = dataList.Count > 5;

        //奖励预览
        List<FP.Tuple<int, int>> rewardList = cfg.rewards.ParsePairIntList(';', ',');
        List<IFightUpAdvanceData> rewardDatas = new List<IFightUpAdvanceData>();
        for (var i = 0; i < rewardList.Count; i++)
        {
            UpRewardItem data = new UpRewardItem(rewardList[i]);
            rewardDatas.Add(data);
        }
        // The count passed is fixed at 6, not rewardDatas.Count.
        BindRewardTable(rewardDatas, 6);




        // In ShowTitleTab this runs before setSelectTitle, so setSelectTitle then sees an equal
        // key and skips its animation.
        currentTitleKey = key;
        CONFIG_FightingGrowth.FightingGrowthTitle rightcfg, leftcfg;
        // Keys are treated as consecutive integers: an arrow is shown only if a config exists for
        // the next or previous key.
        rightcfg = FightingGrowthTitle.GetByKey((key+1).ToString());
        leftcfg = FightingGrowthTitle.GetByKey((key-1).ToString());
        rightArrClick.gameObject.SetActive(rightcfg != null);
        leftArrClick.gameObject.SetActive(leftcfg != null);
    }

    /// <summary>
    /// Each handler returns when its isClose flag is set. The title toggle is ignored while already
    /// on the title page, but the fight toggle always redraws from cacheData.
    /// </summary>
    protected override void LateInitReactiveEvents()
    {
        titleToggleEvt.Subscribe((_, isClose) =>
        {
            if (isClose)
            {
                return;
            }
            if (currentPage == PageTag.Title)
            {
                return;
            }
            ShowTitleTab();
        });

        fightToggleEvt.Subscribe((_, isClose) =>
        {
            if (isClose)
            {
                return;
            }
            ShowFightTab();
            UpdateFightPower(cacheData);
        });
    }

    private void ShowFightTab()
    {
        SetFightTap(true);
        _offset_TitleTab.FastVisible(false);
        _offset_FightTab.FastVisible(true);
        currentPage = PageTag.FightPower;
    }

    private void ShowTitleTab()
    {
        middleScorllView.gameObject.SetActive(true);    //添加激活组件   服务器发来数据时会把middleScorllView隐藏
        // Keeps the carousel draggable even when its content fits.
        middleScorllView.disableDragIfFits = false;
        SetFightTap(false);
        if (cacheData != null)
        {
            var synData = cacheData.UserFightingGrowthSynData_;
            if (synData != null)
            {
                // Opening the tab resets the selection to the player's current title from the
                // cached data.
                currentTitleKey = int.Parse(synData.currentUpKey);
            }
        }
        currentPage = PageTag.Title;
        _offset_TitleTab.FastVisible(true);
        _offset_FightTab.FastVisible(false);
        
        // Order matters. initTitleList lays out slots around the current key, UpdateTitlePreview
        // fills the widgets, and setSelectTitle then finds no change to animate.
        initTitleList();
        UpdateTitlePreview(currentTitleKey);
        setSelectTitle(currentTitleKey);

        // This subscribes again on every call, including redraws from UpdateDataAndUI. When
        // several handlers are attached, the first one to run stamps lastClickTime, so the rest
        // return inside the 0.3 s window.
        rightArrClickEvt.Subscribe((_, isClose) =>
        {
            if (isClose)
            {
                // When the stream closes, the page and key are reset, so the next opening starts
                // on the fight tab with no known key.
                currentPage = PageTag.FightPower;
                currentTitleKey = -1;
                return;
            }
            // The 0.3 s throttle equals the tween length in setSelectTitle, so a new step never
            // starts mid-animation.
            if (Time.time - lastClickTime < 0.3f)
            {
                return;
            }
            var key = currentTitleKey + 1;
            // setSelectTitle must run first, because it needs the old currentTitleKey to find the
            // direction and then stores the new key.
            setSelectTitle(key);
            UpdateTitlePreview(key);
            lastClickTime = Time.time;
        });
        leftArrClickEvt.Subscribe((_, isClose) =>
        {
            if (isClose)
            {
                return;
            }
            if (Time.time - lastClickTime < 0.3f)
            {
                return;
            }
            var key = currentTitleKey - 1;
            setSelectTitle(key);
            UpdateTitlePreview(key);
            lastClickTime = Time.time;
        });
    }


    //背景动画
    private void setSelectTitle(int key)
    {
        if (key == currentTitleKey)
        {
            return;
        }
        int dir = key - currentTitleKey;

        // All positions are snapshotted before any tween starts, so every target comes from the
        // layout before the move.
        List<Vector3> oldPosList = new List<Vector3>();
        for (var k = 0; k < titleList.Count; k++)
        {
            PartTitleItem item = titleList[k];
            GameObject obj = item.gameObject;
            Vector3 start = obj.transform.localPosition;
            oldPosList.Add(start);
        }
        //播放动画
        for (var i = 0; i < positionList.Count; i++)
        {
            PartTitleItem item = titleList[i];
            GameObject obj = item.gameObject;
            Vector3 end;
            // With five items and a positive direction, items 1–4 move to the old positions of
            // items 0–3 and item 0 wraps to item 4's position; a negative direction mirrors this.
            if (dir > 0)
            {
                if (i == 0)
                {
                    end = oldPosList[oldPosList.Count - 1];
                }
                else
                {
                    end = oldPosList[i - 1];
                }
            }
            else
            {
                if (i == positionList.Count - 1)
                {
                    end = oldPosList[0];
                }
                else
                {
                    end = oldPosList[i + 1];
                }
            }
            TweenPosition tween = TweenPosition.Begin(obj, 0.3f, end);
            // The callback reads currentTitleKey when the tween finishes, after it has been set to
            // the new key, so each item styles itself for the new selection; item is declared per
            // iteration, so each closure keeps its own item.
            EventDelegate.Callback callback = delegate () {
                item.SetShow(currentTitleKey);
            };
            tween.SetOnFinished(callback);
        }
        currentTitleKey = key;
    }

    /// <summary>
    /// Loads icons for every configured title and places items in slots around the current key.
    /// Config keys are parsed as indexes into titleList, so every key must lie in
    /// 0..titleList.Count-1.
    /// </summary>
    private void initTitleList()
    {
        IEnumerable<string> keys = FightingGrowthTitle.Keys();
        titleCount = 0;
        foreach (var id in keys)
        {
            CONFIG_FightingGrowth.FightingGrowthTitle cfg = FightingGrowthTitle.GetByKey(id);
            if (cfg != null)
            {
                bool done = false;
                PartTitleItem item = titleList[int.Parse(id)];
                item.UpdateItem(cfg);
                titleCount += 1;
                item.SetShow(currentTitleKey);
            }
        }
        int titleListCount = titleList.Count;
        // The start key goes to slot 3 and the following keys take the next slots, wrapping
        // around. Example with seven items and key 2: items 2–5 take slots 3–6, item 6 takes slot
        // 0, and items 0–1 take slots 1–2.
        int startKey = currentTitleKey < 0 ? 0 : currentTitleKey;
        int doneCount = startKey + titleList.Count;
        for (int i = startKey, j = 3; i < doneCount; i++, j++)
        {
            int k = 0;
            int l = 0;
            if (i < titleListCount)
            {
                k = i;
            }
            else
            {
                k = i % titleListCount;
            }
            if (j >= positionList.Count)
            {
                l = j % titleListCount;
            }
            else
            {
                l = j;
            }

            titleList[k].transform.localPosition = positionList[l];
        }
    }

    /// <summary>
    /// Sets the static ViewID that the Bind methods pass to UIPoolManager when requesting prefabs.
    /// </summary>
    public static void InitViewID()
    {
        BaseView<UIFightUpMainView, IUIFightUpMainView, IFightUpData>.ViewID = global::ViewID.FightUpMain;
    }

    protected override void BindElements()
    {
        GameObject tempUiObj = gameObject;
        _offset_FightTab = tempUiObj.FindCom(_offset_FightTabStr);
        AdvanceBtn = tempUiObj.FindThenScript<UIButton>(AdvanceBtnStr);
        costTable = tempUiObj.FindThenScript<UITable>(costTableStr);
        promotionObj = tempUiObj.FindCom(promotionCost);
        totalProgressBar = tempUiObj.FindThenScript<UIProgressBar>(totalProgressBarStr);
        fightProgressRatioLabel = tempUiObj.FindThenScript<UILabel>(fightProgressRatioLabelStr);
        MethodScrollView = tempUiObj.FindThenScript<UIScrollView>(MethodScrollViewStr);
        methodGrid = tempUiObj.FindThenScript<UIGrid>(methodGridStr);
        topTitleTips = tempUiObj.FindCom(topTitleStr);
        curTitle = tempUiObj.FindCom(curTitleStr);

        _offset_TitleTab = tempUiObj.FindCom(_offset_TitleTabStr);
        PrivilegeScrollView = tempUiObj.FindThenScript<UIScrollView>(UpScrollViewStr);
        rewardTable = tempUiObj.FindThenScript<UITable>(rewardTableStr);
        rightArrClick = tempUiObj.FindThenScript<UIButton>(rightArrClickStr);
        leftArrClick = tempUiObj.FindThenScript<UIButton>(leftArrClickStr);


        closeBtn = tempUiObj.FindThenScript<UIButton>(closeBtnStr);
        fightToggle = tempUiObj.FindThenScript<UIButton>(fightToggleStr);
        titleToggle = tempUiObj.FindThenScript<UIButton>(titleToggleStr);

        upGrid = tempUiObj.FindThenScript<UIGrid>(upGridStr);
        middleScorllView = tempUiObj.FindThenScript<UIScrollView>(middleScrollViewStr);
        // Every child of the scroll view must be named Part_TitleItem_0 to Part_TitleItem_{n-1},
        // or Find returns null and this throws. The child index becomes the item's Key, and its
        // current position becomes its slot.
        int count = middleScorllView.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject obj = middleScorllView.transform.Find("Part_TitleItem_" + i).gameObject;
            PartTitleItem item = obj.AddComponent<PartTitleItem>();
            item.Key = i;
            titleList.Add(item);
            Vector3 pos = obj.transform.localPosition;
            positionList.Add(pos);
        }
        noTitle = tempUiObj.FindCom(noTitleStr);
        // Runs last, after AdvanceBtn has been found, because the red point binds to it.
        AddRedPoint();
    }

    public IEventStream<object> OnHide => _HideEvt;

    /// <summary>
    /// Streams are closed and set to null, so the two Fire helpers skip through their null checks
    /// after teardown. dip is released here as well.
    /// </summary>
    protected override void ClearReactiveEvents()
    {
        AdvanceBtnEvt = AdvanceBtnEvt.CloseOnceNull();
        rightArrClickEvt = rightArrClickEvt.CloseOnceNull();
        leftArrClickEvt = leftArrClickEvt.CloseOnceNull();
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
        fightToggleEvt = fightToggleEvt.CloseOnceNull();
        titleToggleEvt = titleToggleEvt.CloseOnceNull();
        FightUpProgressPartgetMethodClickEvt = FightUpProgressPartgetMethodClickEvt.CloseOnceNull();
        FightUpProgressPartupgradeClickEvt = FightUpProgressPartupgradeClickEvt.CloseOnceNull();
        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        AdvanceBtnEvt = AdvanceBtn.GetClickEvt();
        rightArrClickEvt = rightArrClick.GetClickEvt();
        leftArrClickEvt = leftArrClick.GetClickEvt();
        closeBtnEvt = closeBtn.GetClickEvt();
        fightToggleEvt = fightToggle.GetClickEvt();
        titleToggleEvt = titleToggle.GetClickEvt();

        FightUpProgressPartgetMethodClickEvt = EventStream.Create<FP.Tuple<IFightUpProgress, int>>();
        FightUpProgressPartupgradeClickEvt = EventStream.Create<FP.Tuple<IFightUpProgress, int>>();

        // Keeps the result of AdhereStream on the close stream until ClearReactiveEvents clears
        // it.
        dip = closeBtnEvt.AdhereStream();

    }
    public IEventStream<UIButton> OnAdvanceBtnClick { get { return AdvanceBtnEvt; } }

    public IEventStream<UIButton> OnrightArrClickClick { get { return rightArrClickEvt; } }

    public IEventStream<UIButton> OnleftArrClickClick { get { return leftArrClickEvt; } }

    public IEventStream<UIButton> OncloseBtnClick { get { return closeBtnEvt; } }

    public IEventStream<UIButton> OnfightToggleClick { get { return fightToggleEvt; } }

    public IEventStream<UIButton> OntitleToggleClick { get { return titleToggleEvt; } }

    public IEventStream<FP.Tuple<IFightUpProgress, int>> OnFightUpProgressPartgetMethodClick { get { return FightUpProgressPartgetMethodClickEvt; } }
    /// <summary>
    /// Fires only while the stream exists, so clicks after ClearReactiveEvents are dropped.
    /// </summary>
    void FightUpProgressPartgetMethodClickClick(IFightUpProgress partData, int index)
    {
        if (FightUpProgressPartgetMethodClickEvt != null)
        {
            FightUpProgressPartgetMethodClickEvt.Fire(FP.Tuple.Create(partData, index));
        }
    }

    public IEventStream<FP.Tuple<IFightUpProgress, int>> OnFightUpProgressPartupgradeClick { get { return FightUpProgressPartupgradeClickEvt; } }
    void FightUpProgressPartupgradeClickClick(IFightUpProgress partData, int index)
    {
        if (FightUpProgressPartupgradeClickEvt != null)
        {
            FightUpProgressPartupgradeClickEvt.Fire(FP.Tuple.Create(partData, index));
        }
    }

    void BindCostTable(IEnumerable<FightGrowth.IUpgradeItemRequired> dataset, int count)
    {
        // Rows come from this view's pooled TitleCostItem prefab, and each row receives its data
        // and index.
        costTable.UpdateContainer(dataset, count, GameFramework.UIPoolManager.Instance.GetUIPrefab(TitleCostItem.GetPrefab(), UIFightUpMainView.ViewID), delegate(FightGrowth.IUpgradeItemRequired data, TitleCostItem item, int index)
        {
            item.UpdateDataAndUI(data, index);
        }, true);
    }

    void BindmethodGrid(IEnumerable<IFightUpProgress> dataset, int dataCnt)
    {
        methodGrid.UpdateContainer(dataset, dataCnt, GameFramework.UIPoolManager.Instance.GetUIPrefab(FightUpPart.GetPrefab(), UIFightUpMainView.ViewID), delegate (IFightUpProgress partData, FightUpPart part, int index)
        {
            part.UpdateDataAndUI(partData, index);
            // Each row's callbacks capture that row's data and index, so subscribers receive the
            // entry that was clicked.
            part.upgradeClickCallback = delegate () { FightUpProgressPartupgradeClickClick(partData, index); };
            part.getMethodClickCallback = delegate () { FightUpProgressPartgetMethodClickClick(partData, index); };
        }, true);
    }

    void BindupGrid(IEnumerable<IFightUpPrivilegeData> dataset, int dataCnt)
    {
        upGrid.UpdateContainer(dataset, dataCnt, GameFramework.UIPoolManager.Instance.GetUIPrefab(FightUpPrivilgePart.GetPrefab(), UIFightUpMainView.ViewID), delegate (IFightUpPrivilegeData partData, FightUpPrivilgePart part, int index)
        {
            part.UpdateDataAndUI(partData, index);
        }, true);
    }

    void BindRewardTable(IEnumerable<IFightUpAdvanceData> dataset, int dataCnt)
    {
        // Unlike the other binders, this one calls UpdateContainerWithPrefab.
        rewardTable.UpdateContainerWithPrefab(dataset, dataCnt, GameFramework.UIPoolManager.Instance.GetUIPrefab(FightUpAdvancePart.GetPrefab(), UIFightUpMainView.ViewID), delegate (IFightUpAdvanceData partData, FightUpAdvancePart part, int index)
        {
            part.UpdateDataAndUI(partData, index);
        }, true);
    }

    /// <summary>
    /// 称号背景动画类
    /// </summary>
    public class PartTitleItem : MonoBehaviour
    {
        int key;
        public int Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        UISprite sprite;
        UITexture upSprite;
        UITexture downSprite;
        private bool hide;

        /// <summary>
        /// Needs a UISprite on the same object and Title and Reflections texture children.
        /// </summary>
        private void Awake()
        {
            sprite = gameObject.GetComponent<UISprite>();
            upSprite = gameObject.FindThenScript<UITexture>("Title");
            downSprite = gameObject.FindThenScript<UITexture>("Reflections");
        }

        public void UpdateItem(CONFIG_FightingGrowth.FightingGrowthTitle cfg)
        {
            upSprite.LoadTexture(cfg.fightingIcon);
            downSprite.LoadTexture(cfg.fightingIcon);
        }

        private void SetAlpha(float p)
        {
            sprite.alpha = p;
        }

        /// <summary>
        /// A hidden item gets alpha 0; a visible one gets 0.5, the same value as a non-selected
        /// neighbour.
        /// </summary>
        public void Visible(bool v)
        {
            hide = !v;
            if (hide)
            {
                SetAlpha(0);
            }
            else
            {
                SetAlpha(0.5f);
            }
        }

        /// <summary>
        /// Example for key 5: a curKey of 5 gives alpha 1 and scale 1.3, a curKey of 3, 4, 6 or 7
        /// gives alpha 0.5 and scale 1, and any other curKey gives alpha 0 without touching the
        /// scale.
        /// </summary>
        public void SetShow(int curKey)
        {
            if (curKey == key)
            {
                SetAlpha(1);
                gameObject.transform.localScale = Vector3.one * 1.3f;
            }
            else
            {
                if (curKey >= key + 3 || curKey <= key - 3)
                {
                    SetAlpha(0);
                }
                else
                {
                    SetAlpha(0.5f);
                    gameObject.transform.localScale = Vector3.one;
                }
            }
        }

    }

    /// <summary>
    /// FightPower is 0, the default value, so a new view starts on the fight tab.
    /// </summary>
    public enum PageTag
    {
        FightPower = 0,
        Title
    }

    /// <summary>
    /// Maps the interface's OnClose to the base view's OnClose stream.
    /// </summary>
    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
