/*
 * A reward popup that scales in, lists reward items in a grid and closes on a background or button
 * click. Callers show the view, set labels and visibility, call InitRewardItemList to pick a grid
 * and pre-create hidden slots, then fill the slots with SetRewardItem, which also scrolls as rows
 * pass. The delayed-task helper is tied to the chosen grid. Close clicks are ignored until the
 * enter tween finishes. Hiding resets the tween, deletes the grid children, hides the optional
 * parts and runs the stored cancel action.
 */
using GameFramework;
using UnityEngine;

class UIShowRewardView : UIBaseView, IViewAnimation
{
    static GameObject boxEffectPrefab;
    private UISprite ds_TitleIcon;
    private UILabel dh_TitleLabel;
    private UILabel dh_TipLabel;
    private GameObject ds_GetStarInfo;
    private UILabel ds_StarNumInfo;
    private UIGrid ds_RewardInfoGrid;
    private UIButton ds_CloseBtn;
    private UILabel ds_BtnName;
    private TweenScale ds_TweenScale;
    private string PART_REWARDITEM;
    
    /// <summary>
    /// Runs after the view closes, whether it was closed from the background click or from the
    /// button.
    /// </summary>
    private System.Action closeAction;
    private System.Action animationFinishAction;
    /// <summary>
    /// Holds the action returned by DelayTween.StartDelay; it is invoked when the view hides.
    /// </summary>
    private System.Action cancelAction;   
    private System.Action<PartRewardItem, TagItemInfo> partRewardItemInitAction;

    /// <summary>
    /// False from show until the enter tween, or its immediate fallback, completes. It gates the
    /// background close.
    /// </summary>
    private bool TweenAnimationFinish;
    private Vector3 scrollPos;
    private GameObject scrollObject;
    /// <summary>
    /// Scroll distance per row, taken from the main grid's cell height.
    /// </summary>
    private float moveHeight = 0;
    private UIGrid mlessGrid;
    /// <summary>
    /// The grid chosen by InitRewardItemList. It is null until then, so SetRewardItem and
    /// SetDelayAnimationTask must come after that call.
    /// </summary>
    private UIGrid showGrid;

    public UIShowRewardView():base()
    {

    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();

        ShowMode = UIViewShowMode.DoNothing;
        // Background clicks before the enter tween finishes do nothing. With a close action set,
        // the action runs once the close completes.
        ColliderEvent = () =>
        {
            if(TweenAnimationFinish == false)
            {
                return;
            }
            if (closeAction != null)
            {
                uiManager.CloseView(ID, () =>
                {
                    closeAction.DoOnceNull();
                });
            }
            else
            {
                uiManager.CloseView(ID);
            }
        };
        
        // Uses UIRewardInfo's priority level, the same ID used as the pool key for reward items.
        LevelPriority = GameUtil.GetViewLevelPriority(ViewID.UIRewardInfo);
    }

    protected override void OnBindViewElements()
    {
        ds_TitleIcon = base.gameObject.FindThenScript<UISprite>("ZiTi");
        dh_TitleLabel = base.gameObject.FindThenScript<UILabel>("Label");
        dh_TipLabel = base.gameObject.FindThenScript<UILabel>("Label2");

        //战功不显示Title
        dh_TitleLabel.gameObject.SetActive(false);
        dh_TipLabel.gameObject.SetActive(false);

        ds_GetStarInfo = base.gameObject.FindCom("Get");
        ds_GetStarInfo.SetActive(false);
        ds_StarNumInfo = base.gameObject.FindThenScript<UILabel>("Get/LblIntro");

        ds_RewardInfoGrid = base.gameObject.FindThenScript<UIGrid>("Scroll View/Grid");
        mlessGrid = base.gameObject.FindThenScript<UIGrid>("Scroll View/mGrid");

        // Read from the scrolling grid even when the small grid ends up showing.
        moveHeight = ds_RewardInfoGrid.cellHeight;
        ds_CloseBtn = base.gameObject.FindThenScript<UIButton>("BtnReward");
        //战功不显示领取
        ds_CloseBtn.gameObject.SetActive(false);
        ds_BtnName = base.gameObject.FindThenScript<UILabel>("BtnReward/Label");

        ds_TweenScale = base.gameObject.FindThenScript<TweenScale>("BG");

        PART_REWARDITEM = PartRewardItem.GetPartItemPrefab();

        var bg = base.gameObject.FindThenScript<UISprite>("BG");

        // The effect is parented under the view, and its render queue is adjusted relative to the
        // BG sprite.
        var forgeFx = AssetManager.Instance.LoadRes(GroupSecretUtil.forgeFx, typeof(GameObject)) as GameObject;
        UIUtility.AddChildToTarget(base.gameObject, forgeFx);
        RenderQueueHelper.AdjustQueueWithWidget(forgeFx, bg);
        scrollObject = base.gameObject.FindCom("Scroll View");
        // Saved start position; scroll targets are computed from it.
        scrollPos = scrollObject.transform.localPosition;
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        // Resets before the base hide so the next showing plays the scale-in from the start.
        ResetAnimation();
        DestroyAllGridChildOnHide();
        ds_CloseBtn.gameObject.SetActive(false);
        dh_TitleLabel.gameObject.SetActive(false);
        dh_TipLabel.gameObject.SetActive(false);
        ds_GetStarInfo.gameObject.SetActive(false);
        // Invoked whether or not a delayed task was started this showing.
        cancelAction.DoOnceNull();
        base.OnHideView(callbackAction);
    }

    protected override void OnShowView()
    {
        // Cleared before the base show so no close click gets through while the tween plays.
        TweenAnimationFinish = false;
        base.OnShowView();
        EnterAnimation(()=> 
        {
            animationFinishAction.DoOnceNull();
            TweenAnimationFinish = true;
        });
        PlayShowViewSound();
    }

    //ShowReward的时候播奖励音效
    void PlayShowViewSound()
    {
        SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_Reward.mp3", true, false);
    }

    #region 配置
    public void SetStarInfoShow(bool show)
    {
        ds_GetStarInfo.SetActive(show);
    }

    public void SetTitleLabelShow(bool show)
    {
        dh_TitleLabel.gameObject.SetActive(show);
    }
    public void SetTitleLabel(string title)
    {
        dh_TitleLabel.text = title;
    }
    public void SetTipLabelShow(bool show)
    {
        dh_TipLabel.gameObject.SetActive(show);
    }

    public void SetTipLabel(string tip)
    {
        dh_TipLabel.text = tip;
    }

    public void SetStarNum(string starNum)
    {
        ds_StarNumInfo.text = starNum;
    }

    public void SetBtnShowName(string name)
    {
        ds_BtnName.text = name;
    }

    /// <summary>
    /// Replaces the button's click handler. After closing, the handler clears itself, so the button
    /// closes the view once per SetCloseBtnAction call. The action is shared with the background
    /// close.
    /// </summary>
    public void SetCloseBtnAction(System.Action action)
    {
        closeAction = action;

        
        var evtlistener = ds_CloseBtn.gameObject.GetEvtListener();
        evtlistener.onClick = (GameObject a) =>
        {
            uiManager.CloseView(ID, () =>
            {
                closeAction.DoOnceNull();
                var evt = ds_CloseBtn.gameObject.GetEvtListener();
                evt.onClick = null;
            });
        };

    }

    public void SetOnAnimationFinishAction(System.Action action)
    {
        animationFinishAction = action;
    }

    public void SetPartRewardItemInitAction(System.Action<PartRewardItem, TagItemInfo> action)
    {
        partRewardItemInitAction = action;
    }

    public void SetTitleIcon(UIAtlas atlas, string icon)
    {
        ds_TitleIcon.spriteName = icon;
    }

    public void SetButtonShow(bool show)
    {
        ds_CloseBtn.gameObject.SetActive(show);
    }
    #endregion

    #region 物品列表
    /// <summary>
    /// More than 5 items use the scrolling grid, and 5 or fewer use the small one; the other grid
    /// is hidden. The created items stay inactive until SetRewardItem fills them. The very large
    /// spring strength snaps the scroll back to its start.
    /// </summary>
    public void InitRewardItemList(int size)
    {
        ds_RewardInfoGrid.gameObject.SetActive(false);
        mlessGrid.gameObject.SetActive(false);

        if (size > 5)
        {
            showGrid = ds_RewardInfoGrid;
            
        }
        else
        {
            showGrid = mlessGrid;
        }
        showGrid.gameObject.SetActive(true);
        
        var gridT = showGrid.transform;
        for (var i = 0; i < size; i++)
        {
            var item = UIPoolManager.Instance.GetUIPrefab(PART_REWARDITEM, ViewID.UIRewardInfo);
            UIUtility.AddChildToTarget(showGrid.gameObject, item);
            item.SetActive(false);
        }
        showGrid.repositionNow = true;
        SpringPanel.Begin(scrollObject, scrollPos, 10000f);
    }

    /// <summary>
    /// An index inside the pre-created range reuses that hidden slot and activates it, while a
    /// larger index fetches a new item. In both cases the component is ensured and sized to one
    /// grid cell before the init callback fills it.
    /// </summary>
    public void SetRewardItem(TagItemInfo itemData, int index, bool lastOne)
    {


        var gridT = showGrid.transform;
        var curCount = gridT.childCount;
        if (index > curCount - 1)
        {
            var item = UIPoolManager.Instance.GetUIPrefab(PART_REWARDITEM, ViewID.UIRewardInfo);
            // This new item goes into the grid that is showing.
            UIUtility.AddChildToTarget(showGrid.gameObject, item);
            var script = item.GetComponent<PartRewardItem>();
            if (script == null)
            {
                script = item.AddComponent<PartRewardItem>();
            }
            script.SetBoxColliderSize(new Vector3(showGrid.cellWidth, showGrid.cellHeight, 1));
            if (partRewardItemInitAction != null)
            {
                partRewardItemInitAction(script, itemData);
            }
        }
        else
        {
            var item = gridT.GetChild(index).gameObject;
            item.SetActive(true);
            var script = item.GetComponent<PartRewardItem>();
            if (script == null)
            {
                script = item.AddComponent<PartRewardItem>();
            }
            script.SetBoxColliderSize(new Vector3(showGrid.cellWidth, showGrid.cellHeight, 1));
            if (partRewardItemInitAction != null)
            {
                partRewardItemInitAction(script, itemData);
            }
        }
        showGrid.repositionNow = true;
        // Scrolls only from the sixth item on, and not for the last one. Integer division groups
        // the items in rows of five: index 5–9 gives offset 0, 10–14 one moveHeight, and 15–19
        // two.
        if (index > 4 && !lastOne)
        {
            var targetPos = new Vector3(scrollPos.x, scrollPos.y + (index - 5) / 5 * moveHeight, scrollPos.z);
            // The low strength gives a gradual glide, unlike the snap in InitRewardItemList.
            SpringPanel.Begin(scrollObject, targetPos, 10f);
        }
    }

    #endregion

    public void SetDelayAnimationTask(float duration, System.Action whenTimeout, System.Action[] distributedTasks = null)
    {
        // Tied to the showing grid's GameObject, so InitRewardItemList must have run first.
        cancelAction = MultiTasks.DelayTween.StartDelay(showGrid.gameObject, duration, whenTimeout, distributedTasks);
    }

    private void DestroyAllGridChildOnHide()
    {
        // Nothing was listed this showing, or the grid object is gone.
        if (!showGrid)
        {
            return;
        }
        GameUtil.DeleteAllChild(showGrid.transform);
    }


    #region 动画

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        // Deferred through timerManager rather than played at once.
        timerManager.CallDelay(1, () => 
        {
            if (ds_TweenScale)
            {
                ds_TweenScale.PlayForward();
                if (onComplete != null)
                {
                    // EventDelegate.Set replaces earlier finish listeners, so a previous
                    // onComplete does not fire again.
                    EventDelegate.Set(ds_TweenScale.onFinished, onComplete);
                }
            }
            else if (onComplete != null)
            {
                // Without a tween the completion runs straight away, so TweenAnimationFinish still
                // becomes true.
                onComplete();
            }
        });
    }

    /// <summary>
    /// Mirrors EnterAnimation without the delay; as there, a missing tween means onComplete runs at
    /// once.
    /// </summary>
    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (ds_TweenScale)
        {
            // The callback runs when the reverse tween finishes.
            ds_TweenScale.PlayReverse();
            if (onComplete != null)
            {
                EventDelegate.Set(ds_TweenScale.onFinished, onComplete);
            }
        }
        else if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// Returns the scale tween to its start; called on hide.
    /// </summary>
    public void ResetAnimation()
    {
        if (ds_TweenScale)
        {
            ds_TweenScale.ResetToBeginning();
        }
    }
    #endregion
}
