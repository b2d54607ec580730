/*
 * Draws one vitality activity inside the activity panel. InitView must run first: it instantiates
 * the title and box-progress prefabs once and binds every widget the update methods use.
 * UpdateView then uses the item's IsCanGetReward flag to choose between two layouts. One is the
 * ScrollRight list with the box progress bar; the other is the ScrollRightAll list without it. It
 * then refreshes the title countdown, the boxes and the task rows, and re-lays everything out.
 * Clicking a box opens CopyBoxView, whose receive button can send a box-open request. A task row's
 * button sends a reward request or jumps to another view. HideAllSubItem returns all rows to the
 * pool.
 */
using System;
using System.Collections.Generic;

using NSGameData;

using UnityEngine;

public class ActivityVitalityTypeItemView : IActivityItemView
{
    private ActivityVitalityTypeItem baseItem;
    /// <summary>
    /// Keeps InitGameObject from instantiating the prefabs a second time when InitView is called
    /// again on the same instance.
    /// </summary>
    private bool hasLoadedPrefabs = false;

    // ScrollView的容器
    private GameObject containerGO;
    // 箱子进度条图片的容器
    private GameObject progressGO;
    // 问题2：显示所有元素的ScrollView
    private GameObject containerAllGO;

    // ActivityTable
    private UITable activityTable;

    // 标题
    private GameObject titleGO;
    /// <summary>
    /// The widgets from here on are bound by BindElements from the title prefab, so they stay null
    /// until InitView has run.
    /// </summary>
    private UILabel activityTitle;
    private UILabel activityDesc;
    private UILabel activityTimeCD;
    private UITexture titleBg;
    private GameObject headDescGO;
    private GameObject topBG;

    // 箱子开启的特效
    public static string spEffectPath = "Assets/Effect/Fx/UI/fx_libao.prefab";
    private GameObject fx_baoxiang;
    private UISlider sliderProgress;
    private UILabel lblProgressDesc;
    private GameObject table;
    private UIScrollView scrollView;
    private UIScrollView scrollViewAll;
    // 存放子元素对象
    private List<GameObject> subItemGOCacheList = new List<GameObject>();
    // 问题2：显示所有元素的GameObject列表
    private List<GameObject> subItemAllGOCacheList = new List<GameObject>();

    /// <summary>
    /// The active count from the last UpdateProgress; InitViewFunc compares it with a box's
    /// threshold after that box is clicked.
    /// </summary>
    private int totalCount = 0;
    /// <summary>
    /// Measured once in InitGameObject from the progress background and the box template's
    /// background; calcPosition uses both to space the boxes.
    /// </summary>
    private float width = 0;
    private float buttonWidth = 0;

    List<BoxButtonItem> items = new List<BoxButtonItem>();

    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        InitGameObject(toggleTitleNode, contentNode);

        titleGO.SetActive(true);
        containerGO.SetActive(true);
        containerAllGO.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        titleGO.SetActive(true);
        containerGO.SetActive(true);
        containerAllGO.SetActive(true);
    }

    private void InitGameObject(GameObject toggleTitleNode, GameObject contentNode)
    {
        if (hasLoadedPrefabs)
            return;

        // Prefab
        var prefab_title = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject)) as GameObject;

        // contentNode must carry a UITable; UpdateView repositions it after every refresh.
        activityTable = contentNode.GetComponent<UITable>();

        // 箱子进度条
        var prefab_progress = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/UI_ActivityProgress.prefab", typeof(GameObject)) as GameObject;
        var progressRoot = activityTable.gameObject.FindCom("Progress");
        progressGO = ActivityUtil.AddPrefabToTarget(progressRoot, prefab_progress);
        var spriteBg = progressGO.FindCom("offset/Progress/bg_progress").GetComponent<UISprite>();
        table = progressGO.FindCom("offset/Table_box");
        lblProgressDesc = progressGO.FindCom("offset/Label").GetComponent<UILabel>();
        sliderProgress = progressGO.FindCom("offset/Progress").GetComponent<UISlider>();
        width = spriteBg.localSize.x;
        // The first btn_box under Table_box also serves as the clone template in UpdateProgress,
        // so its width is taken as the width of every box.
        var spriteButtonBg = progressGO.FindCom("offset/Table_box/btn_box/background").GetComponent<UISprite>();
        buttonWidth = spriteButtonBg.localSize.x;
        sliderProgress.value = 0;

        // 箱子下方的滚动条
        scrollView = contentNode.FindCom("ScrollRight").GetComponent<UIScrollView>();
        containerGO = contentNode.FindCom("ScrollRight/Grid");

        // 显示所有元素的滚动条
        scrollViewAll = contentNode.FindCom("ScrollRightAll").GetComponent<UIScrollView>();
        containerAllGO = contentNode.FindCom("ScrollRightAll/Grid");

        // 活动Title
        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, prefab_title);

        // 添加统一的倒计时脚本
        titleGO.AddComponent<ActivityTimeCD>();

        // Must come after titleGO exists, since every lookup in BindElements searches under it.
        BindElements();

        hasLoadedPrefabs = true;
    }

    private void BindElements()
    {
        // Title
        activityTitle = titleGO.FindCom("bg_Title/Title").GetComponent<UILabel>();
        activityDesc = titleGO.FindCom("Label_explain2").GetComponent<UILabel>();
        activityTimeCD = titleGO.FindCom("bg_time/time").GetComponent<UILabel>();
        titleBg = titleGO.FindCom("BG").GetComponent<UITexture>();
        headDescGO = titleGO.FindCom("Label_explain1");
        topBG = titleGO.FindCom("bg_Title/TitleBg");
    }

    /// <summary>
    /// The null checks let this run before InitView has bound anything; the pooled row lists are
    /// empty in that case.
    /// </summary>
    public void HideAllSubItem()
    {
        // 回收池子
        ActivityUtil.PartItemInCacheListToPool(subItemGOCacheList);
        ActivityUtil.PartItemInCacheListToPool(subItemAllGOCacheList);

        if (titleGO != null)
        {
            titleGO.SetActive(false);
        }

        if (containerGO != null)
        {
            containerGO.SetActive(false);
        }

        if (containerAllGO != null)
        {
            containerAllGO.SetActive(false);
        }

        if (progressGO != null)
        {
            progressGO.SetActive(false);
        }
    }

    /// <summary>
    /// item must be an ActivityVitalityTypeItem: any other type leaves baseItem null, and the next
    /// line throws.
    /// </summary>
    public void UpdateView(IActivityItem item)
    {
        baseItem = item as ActivityVitalityTypeItem;

        // The reward layout shows ScrollRight and the box bar; otherwise only ScrollRightAll is
        // shown, and UpdateProgress hides the bar.
        if (baseItem.IsCanGetReward)
        {
            containerAllGO.SetActive(false);
            containerGO.SetActive(true);
            scrollViewAll.gameObject.SetActive(false);
            scrollView.gameObject.SetActive(true);
        }
        else
        {
            containerAllGO.SetActive(true);
            containerGO.SetActive(false);
            scrollViewAll.gameObject.SetActive(true);
            scrollView.gameObject.SetActive(false);
        }

        // The grid, scroll and table layouts run after the content is filled, and calcPosition
        // runs last so that its manual box positions are applied after those layouts.
        UpdateTitle();
        UpdateProgress();
        UpdateSubItems();

        if (baseItem.IsCanGetReward)
        {
            containerGO.GetComponent<UIGrid>().Reposition();
            scrollView.ResetPosition();
        }
        else
        {
            containerAllGO.GetComponent<UIGrid>().Reposition();
            scrollViewAll.ResetPosition();
        }
        
        activityTable.Reposition();

        calcPosition();
    }

    /// <summary>
    /// A data change triggers a full redraw through UpdateView.
    /// </summary>
    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    /// <summary>
    /// Each box sits at the right end of an equal share of the bar width, moved left by one button
    /// width. For example, a width of 600 with 3 boxes and a buttonWidth of 50 places them at 150,
    /// 350 and 550. With no children the loop does nothing.
    /// </summary>
    private void calcPosition()
    {
        if (false == baseItem.IsCanGetReward)
            return;

        var sliderpos = sliderProgress.transform.localPosition.x;
        var count = table.transform.childCount;
        var space = width / count;
        var index = 0;
        for (int i = 0; i < count; i++)
        {
            var tmpChild = table.transform.GetChild(i);
            var pos = (i + 1) * space - buttonWidth;
            tmpChild.localPosition = new Vector3(pos, 0);
            index++;
        }
    }

    /// <summary>
    /// Fills the box row from SubBoxItemList and sets the bar to totalCount divided by the largest
    /// box threshold. It runs only in the reward layout.
    /// </summary>
    private void UpdateProgress()
    {
        if (false == baseItem.IsCanGetReward)
        {
            progressGO.SetVisible(false);
            return;
        }
        else
        {
            progressGO.SetVisible(true);
        }

        // totalCount is read again by InitViewFunc when a box is clicked, so it must be set before
        // any box click is handled.
        totalCount = baseItem.ActiveCount;

        items.Clear();

        // A null list becomes an empty one; otherwise the item's own list is sorted in place.
        var boxItems = baseItem.SubBoxItemList ?? new List<ActivityVitalityTypeSubBoxItem>();

        //活跃宝箱可能不严格(1,10,30)升序，所以排序
        boxItems.Sort((ActivityVitalityTypeSubBoxItem x, ActivityVitalityTypeSubBoxItem y) =>
        {
            // CfgIds are compared as integers, so "2", "10", "30" keep numeric order rather than
            // text order; a CfgId that is not a number makes int.Parse throw.
            var newX = int.Parse(x.CfgId);
            var newY = int.Parse(y.CfgId);

            return newX.CompareTo(newY);
        });

        var btn_box = progressGO.FindCom("offset/Table_box/btn_box");
        var max = 0;
        var index = 0;
        var newItemCount = boxItems.Count;
        var oldTrans = table.transform;
        var count = oldTrans.childCount;

        // Existing children of Table_box are reused by position, and a clone of the btn_box
        // template is added only when the list has more boxes than children.
        foreach (var it in boxItems)
        {
            Transform tempTrans = null;

            if (count > index)
            {
                tempTrans = oldTrans.GetChild(index);
            }
            if (tempTrans == null)
            {
                tempTrans = GameFramework.UIUtility.AddChildToTarget(table, UnityEngine.Object.Instantiate(btn_box), false, ViewID.Invaild).transform;
            }

            var tempItem = oldTrans.GetChild(index).GetComponent<BoxButtonItem>();
            if (tempItem == null)
            {
                tempItem = tempTrans.gameObject.AddComponent<BoxButtonItem>();
            }

            tempItem.gameObject.SetVisible(true);
            tempItem.SetBackground(it.Taken);
            var fxGo = tempItem.transform.FindCom("fx_baoxiang");
            // The effect appears only for a box that is not yet taken and whose threshold the
            // active count has reached. An existing fx_baoxiang child is shown again; otherwise a
            // pooled effect is attached.
            if (it.Taken == false && totalCount >= it.Count)
            {
                if (fxGo != null)
                {
                    fxGo.SetVisible(true);
                }
                else
                {
                    GameFramework.UIUtility.AddChildToTarget(tempItem.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(spEffectPath, ViewID.ActivityMain), false, ViewID.Invaild).AddComponent<EffectItem>();
                }
            }
            else
            {
                if (fxGo != null)
                {
                    fxGo.gameObject.SetVisible(false);
                }
            }

            // The amount label is also the data source: getAmount parses it back when the box is
            // clicked.
            tempItem.SetAmount(it.Count.ToString());
            tempItem.CfgId = it.CfgId;
            tempItem.BoxId = it.GiftId;
            tempItem.IsTaken = it.Taken;

            tempItem.gameObject.GetEvtListener().onClick = SetBoxButtonClick;

            if (it.Count > max)
            {
                max = it.Count;
            }
            index++;
        }

        var tempIndex = index;

        //隐藏不需要的
        if ((tempIndex + 1) <= count)
        {
            // Children beyond the box count are hidden, not destroyed: 5 children and 3 boxes hide
            // indices 3 and 4, which stay available for reuse later.
            for (int i = tempIndex; i < count; i++)
            {
                var tmp = oldTrans.GetChild(i).gameObject;
                tmp.SetActive(false);
            }
        }


        // With totalCount 45 and a largest threshold of 60, the bar is set to 0.75.
        var sliderValue = 1f * totalCount / max;
        sliderProgress.value = sliderValue;
        lblProgressDesc.text = CodeChineseHelper.instance.GetCfg("327").Text + totalCount;
    }

    private void SetBoxButtonClick(GameObject obj)
    {
        BoxButtonItem item = obj.GetComponent<BoxButtonItem>();
        CopyBoxView.ShowView(InitViewFunc, item);
    }

    /// <summary>
    /// The state is 0 when the threshold is reached and the box is not taken, 2 when it is reached
    /// and taken, and otherwise 1. For a threshold of 30, a totalCount of 45 on an untaken box
    /// gives 0, and a totalCount of 20 gives 1. Only state 0 makes the receive button send
    /// SendOpenBoxVitalityType; in every state the button closes the view.
    /// </summary>
    private void InitViewFunc(CopyBoxView view, object item)
    {
        BoxButtonItem tempItem = (BoxButtonItem)item;
        view.SetCloseBtnDelegate(() => { if (view) view.CloseAndBackToPreView(); });

        var state = 1;
        if (tempItem.getAmount() <= totalCount)
        {
            if (tempItem.IsTaken == true)
            {
                state = 2;
            }
            else
            {
                state = 0;
            }
        }
        switch (state)
        {
            case 0:
                view.SetCopyBoxCanTake();
                break;
            case 2:
                view.SetCopyBoxTaken();
                break;
            default:
                view.SetCopyBoxClose();
                break;
        }

        if (state == 0)
        {
            view.SetReceiveBtnDelegate(() =>
            {
                ActivityMainLogic.Instance.SendOpenBoxVitalityType(tempItem.CfgId, tempItem.BoxId);
                view.CloseAndBackToPreView();
            });
        }
        else
        {
            view.SetReceiveBtnDelegate(() => { if (view) view.CloseAndBackToPreView(); });
        }

        // The localized format string receives the threshold parsed back from the box's amount
        // label.
        var title = string.Format(ChineseCfgHelper.instance.GetString("ActivityVitalityRewardTips"), tempItem.getAmount());
        view.SetTitle(title);
        var giftInfo = ComGiftCfgHelper.instance.GetCfg(tempItem.BoxId);
        view.UpdateView(giftInfo.GiftList);
    }

    /// <summary>
    /// Rows go back to the pool before the list is drawn again, so UpdateSubItem can take cache
    /// slots by index from 0.
    /// </summary>
    private void UpdateSubItems()
    {
        // 回收池子
        ActivityUtil.PartItemInCacheListToPool(subItemGOCacheList);
        ActivityUtil.PartItemInCacheListToPool(subItemAllGOCacheList);

        var list = baseItem.SubItemList ?? new List<ActivityVitalityTypeSubItem>();

        list.Sort((arg1, arg2) =>
        {
            // Untaken rows come before taken ones; among those, rows that can be taken come first,
            // and then rows follow Cfg.Sort. For example, A taken, B takeable and C neither sort
            // as B, C, A. The item's list is sorted in place.
            return arg1.Taken != arg2.Taken ? (arg1.Taken ? 1 : -1) : (arg1.CanTake != arg2.CanTake ? (arg1.CanTake ? -1 : 1) : (SortUtil.CompareAscending(arg1.Cfg.Sort, arg2.Cfg.Sort)));
        });

        for(int i=0; i<list.Count; i++)
        {
            UpdateSubItem(list[i], i);
        }

    }

    private void UpdateSubItem(ActivityVitalityTypeSubItem anItem, int index)
    {
        // 绑定元素
        string rewardContent = anItem.Cfg.GiftId;
        // A non-empty per-version reward from ActivityModifyDataHolder replaces the configured
        // GiftId for this row.
        string giftNum = ActivityModifyDataHolder.Instance.GetActivityReward(baseItem.CfgId, anItem.CfgId, baseItem.Cfg.Version);
        if (!string.IsNullOrEmpty(giftNum))
            rewardContent = giftNum;

        // The row goes into whichever grid UpdateView made visible; the two branches differ only
        // in the cache list and the container.
        if (baseItem.IsCanGetReward)
        {
            // 绑定元素
            GameObject subItemGO = ActivityUtil.GetSubItemGOFromCache(index, subItemGOCacheList, containerGO, "Assets/UIPrefab/MainCity/Activity/Part_CommondItem.prefab");
            SetSubItemTitle(anItem, subItemGO);
            SetSubItemBtnDelegate(anItem, subItemGO);
            ActivityUtil.SetSubItemReward(rewardContent, subItemGO);
        }
        else
        {
            // 绑定元素
            GameObject subItemGO = ActivityUtil.GetSubItemGOFromCache(index, subItemAllGOCacheList, containerAllGO, "Assets/UIPrefab/MainCity/Activity/Part_CommondItem.prefab");
            SetSubItemTitle(anItem, subItemGO);
            SetSubItemBtnDelegate(anItem, subItemGO);
            ActivityUtil.SetSubItemReward(rewardContent, subItemGO);
        }
    }

    private void SetSubItemTitle(ActivityVitalityTypeSubItem subItem, GameObject subItemGO)
    {
        UILabel lblTitle = subItemGO.FindCom("Label_Details").GetComponent<UILabel>();
        // Cfg.Title is used as a format string whose {0} receives the row's target Count.
        lblTitle.text = string.Format(subItem.Cfg.Title, subItem.Cfg.Count);
    }

    private void SetSubItemBtnDelegate(ActivityVitalityTypeSubItem subItem, GameObject subItemGO)
    {
        UIButton btn = subItemGO.FindCom("btn_duihuan").GetComponent<UIButton>();
        GameObject bgFinished = subItemGO.FindCom("btn_duihuan/bg_finish");
        GameObject bgUnfinished = subItemGO.FindCom("btn_duihuan/bg_unfinished");
        UILabel lblBtn = subItemGO.FindCom("btn_duihuan/Label").GetComponent<UILabel>();
        
        GameObject hasReceiveGO = subItemGO.FindCom("HasReceive");
        UILabel lblCount = subItemGO.FindCom("finish_counts").GetComponent<UILabel>();

        // canTake compares the progress with the target directly: a Count of 5 against a target of
        // 5 is takeable.
        var canTake = subItem.Count >= subItem.Cfg.Count;

        EventDelegate.Callback clickReceive = () =>
        {
            ActivityMainLogic.Instance.SendGainReqVitalityType(baseItem.CfgId, subItem.Cfg.Id.ToString(), subItem.Cfg.GiftId);
        };
        EventDelegate.Callback clickGoTo = () =>
         {
             GotoUtil.GoToView(subItem.Cfg.GoToType);
         };
        EventDelegate.Callback clickCall = canTake ? clickReceive : clickGoTo;

        var btnLabel = CodeChineseHelper.instance.GetCfg("255").Text;
        var finishedLable = CodeChineseHelper.instance.GetCfg("256").Text;
        // goToLabel is true for a row with no go-to target that is not yet takeable. Such a row is
        // grayed and its collider disabled, so the button cannot be clicked.
        var goToLabel = subItem.Cfg.GoToType == GoToType.NONE && !canTake;

        ////置灰处理
        GameUtil.GrayTexOrSprite(bgFinished, goToLabel);
        btn.GetComponent<UnityEngine.BoxCollider>().enabled = !goToLabel;
        GameUtil.GrayTexOrSprite(bgUnfinished, goToLabel);

        bgFinished.SetActive(canTake);
        bgUnfinished.SetActive(!canTake);

        if (goToLabel)
        {
            lblBtn.text = finishedLable;            
        }
        else
        {
            lblBtn.text = canTake ? finishedLable : btnLabel;
        }

        // The progress is capped at the target: 7 of 5 shows "5/5" and 3 of 5 shows "3/5".
        lblCount.text = string.Format("{0}/{1}", subItem.Count > subItem.Cfg.Count ? subItem.Cfg.Count : subItem.Count, subItem.Cfg.Count);

        lblCount.gameObject.SetActive(!subItem.Taken);

        // A taken row hides its button and count and shows HasReceive instead.
        btn.gameObject.SetActive(!subItem.Taken);
        hasReceiveGO.SetActive(subItem.Taken);

        // The click handler is set only on a button that is active in the hierarchy, so taken rows
        // get no handler.
        if(btn.gameObject.activeInHierarchy)
        GameFramework.UIUtility.SetButtonEventDelegate(btn, clickCall, true);
    }

    /// <summary>
    /// The description and the top background are shown only when their config strings are
    /// non-empty. The countdown uses the per-version time override when one exists, and otherwise
    /// the configured start and end times.
    /// </summary>
    public void UpdateTitle()
    {
        headDescGO.SetActive(false == string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
        activityDesc.text = baseItem.Cfg.TitleBG;
        activityTitle.text = baseItem.Cfg.BgTitle;

        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);

        topBG.SetActive(false == string.IsNullOrEmpty(baseItem.Cfg.BgTitle));
        // title
        long startTime =0;
        long endTime=0;
        if (ActivityModifyDataHolder.Instance.GetActivityTime(baseItem.CfgId, baseItem.Cfg.Version, out startTime, out endTime))
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), startTime, endTime);
        }
        else
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), baseItem.Cfg.StartTime, baseItem.Cfg.EndTime);
        }
    }
}

/// <summary>
/// Attached to each box button by UpdateProgress. It carries the box's config id, gift id and taken
/// flag for the click handler, and its amount label holds the threshold. Awake fills the two widget
/// fields; Unity runs Awake inside AddComponent when the object is active, and SetBackground and
/// SetAmount depend on those fields.
/// </summary>
class BoxButtonItem : MonoBehaviour
{
    private UISprite backgroud;
    private UILabel lblAmount;
    private string cfgId;
    private bool isTaken;
    private string boxId;

    public bool IsTaken
    {
        get { return isTaken; }
        set { isTaken = value; }
    }

    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    public string BoxId
    {
        get { return boxId; }
        set { boxId = value; }
    }

    private void Awake()
    {
        backgroud = gameObject.FindThenScript<UISprite>("background");
        lblAmount = gameObject.FindThenScript<UILabel>("amount");
    }

    /// <summary>
    /// open receives the box's Taken flag, and each state gets its own sprite.
    /// </summary>
    public void SetBackground(bool open)
    {
        if (open)
        {
            backgroud.spriteName = "ect_BaoXiang_02";
        }
        else
        {
            backgroud.spriteName = "ect_BaoXiang_01";
        }
    }

    public void SetAmount(string value)
    {
        lblAmount.text = value;
    }

    /// <summary>
    /// Parses the text written by SetAmount; text that is not an integer makes int.Parse throw.
    /// </summary>
    public int getAmount()
    {
        return int.Parse(lblAmount.text);
    }
}

/// <summary>
/// Has no behaviour of its own; UpdateProgress attaches it to each box effect it spawns.
/// </summary>
class EffectItem : MonoBehaviour
{
    private void Awake()
    {
    }
}
