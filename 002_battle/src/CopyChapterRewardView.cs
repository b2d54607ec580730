/*
 * Shows the chapter reward panel. The static entry opens the view, hands it to the caller's
 * activeEvent and then plays an entry animation chosen from the view data. All content comes from
 * a data delegate set through SetGetViewDataFunc. SetViewAnimator and UpdateView both call that
 * delegate without a null check, so it must be set before either runs. UpdateView fills in the
 * chest state, the progress slider, the texts and the finish stamp. The slider moves by repeated
 * Invoke calls, and the stamp animation and its sound are delayed timer callbacks; hiding the view
 * cancels the slider updates and stops the sound.
 */
using GameFramework;
using NSGameData;
using System;
using UnityEngine;

public class CopyChapterRewardView: UIBaseView {
    // 設置齒旗額滿時，標籤顏色
    public const string colorGreen="96FF00";

    // 任務文字標籤
    UILabel labelName;


    // 獎勵描述文字
    UILabel labelDetail;

    // 去闖關按鈕
    UIButton btnToBattle;

     // 寶箱遊戲物體
    GameObject chestGO;

    // 寶箱跳轉過來的遊戲物體
    GameObject chestJumpGO;

    // 寶箱靜止的遊戲物體
    GameObject chestIdleGO;

    // 寶箱狀態貼圖
    UISprite spriteChest;

    // 關閉按鈕
    UIButton btnClose;


    // 物品圖標
    PartItemIcon partItemIcon;


    // 進度條
    UISlider slider;

    // 進度條上面的文字數值
    UILabel labelSliderNum;

    // 英雄評級貼圖
    UITexture texHeroRating;

    // 英雄或物品名稱
    UILabel labelGoodsName;

    // 任務完成提示
    UILabel labelTask;

    // 完成印章遊戲物體
    GameObject finishGO;

    // 已獲得英雄文字提示
    UILabel labelGained;

    #region
    // 動畫
    Animator animator;

    // 署名文字
    UILabel lableSignName;

    // 壓章聲音
    AudioSource audio;
    #endregion

    // 目標進度(比例，非數值)
    float targetValue;

    // 當前進度
    int curNum;

    // 總進度 
    int totalNum;

    // 進度條移動速度
    float sliderMoveSpeed = 0.5f;

    // 進度條每次刷新的時間間隔
    float sliderMoveTime =0.02f;

    // 蓋章動畫
    string move = "fx_Silkbag_gaizhang";

    // 絲錦彈出動畫
    string popView = "fx_SilkBag";

    // 絲錦放大動畫
    string scale="fx_SilkBag_scale";

    // 寶箱prefab
    string chestPath = "Assets/UIPrefab/MainCity/CopyChapterReward/ChestParent.prefab";

    // 數據類，提供該視圖需要的數據
    Func<CopyChapterRewardViewData> GetViewData;

    // 加載 任務副本章节结算界面
    public static void ShowView(UIActiveEvent activeEvent) {
        uiManager.ShowView<CopyChapterRewardView>(ViewID.UI_CopyChapterReward,activeEvent);

        // The view is fetched back by its ID. activeEvent runs before SetViewAnimator, so a data
        // delegate set inside it is ready when the animation is chosen.
        CopyChapterRewardView  view = uiManager.GetView(ViewID.UI_CopyChapterReward) as CopyChapterRewardView;
        // 有些時候是 null 無法獲取
        if(view){
            activeEvent(view);
            view.SetViewAnimator();
        }
    }

    /// <summary>
    /// 根据视图数据，对动画进行设置,
    /// 主要是对是否来自主线剧情的过场动画进行设置
    /// </summary>
    void SetViewAnimator() {
        CopyChapterRewardViewData viewData = GetViewData();
        string name = string.Empty;
        // Plot-driven entries play the scale clip and all others play the pop clip; GetPopViewAnim
        // makes the same choice.
        if (viewData.FromPlot) {
            name = scale;
        } else {
            name = popView;
        }
        animator.Play(name);
    }

    public void UpdateView() {
        // One data object is passed to every step, but its properties are recomputed on each read,
        // so the values reflect CopyDataMgr's state at this moment.
        CopyChapterRewardViewData viewData = GetViewData();
        SetChestStatus(viewData);
        SetSliderArgument(viewData);
        SetDesc(viewData);
        SetFinishStatus(viewData);
    }

    //获取进入界面是的动画
    string GetPopViewAnim(CopyChapterRewardViewData viewData){
        if(viewData.FromPlot){
            return scale;
        }else{
            return popView;
        }
    }

    //设置是否闯关完成所有关卡的状态
    void SetFinishStatus(CopyChapterRewardViewData viewData) {
        WorldMapCfg cfg = MainCopyLogic.GetCurWorldMapCfg();
        // Finish is read from the current map's records, not from viewData. So the go button hides
        // and the stamp shows whenever the map's end level has stars, even on a later visit.
        bool finish = CopyDataMgr.Instance.IsFinishMap(cfg.id);

        btnToBattle.gameObject.SetActive(!finish);
        finishGO.SetActive(finish);

        // 关卡通关盖章动画
        if (finish && viewData.FirstTimeFinish) {
            // Only on the first finish: the stamp clip restarts from normalized time 0 after 0.2
            // s. The seal sound follows at 0.7 s, half a second after the stamp starts.
            TimerManager.Instance.CallDelay(0.2f,()=>{
                animator.Play(move, -1, 0f);
            });
            TimerManager.Instance.CallDelay(0.7f,PlayFinishSound);
        }
    }

    /// <summary>
    /// 播放在关卡完成时的盖章音效
    /// </summary>
    void PlayFinishSound() {
        // The returned AudioSource is kept so StopSound can stop it when the view is hidden.
        audio = SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_Seal.mp3", true);
    }

    //停止盖章音效
    void StopSound() {
        // Unity's implicit bool check skips a null or destroyed source, for example when the view
        // hides before the 0.7 s delay has played the sound.
        if (audio) { audio.Stop(); }
    }

    //设置文字信息
    void SetDesc(CopyChapterRewardViewData viewData) {
        WorldMapCfg cfg = MainCopyLogic.GetCurWorldMapCfg();
        CopyCfg lastCopyCfg = CopyCfgHelper.Instance.GetCopyCfg(cfg.endLevelId);
        // Text 429 gets two format arguments: the green color, and the name of the current map's
        // end level.
        labelTask.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("429").Text, colorGreen, lastCopyCfg.name);


        labelName.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("430").Text, GameData.MainRole.UserName);
        // GiftId is held as a string, so it is parsed to the item id before the icon is filled
        // with that id and the count.
        partItemIcon.SetData(int.Parse(viewData.TargetItemInfo.GiftId), viewData.TargetItemInfo.Count);

        labelDetail.text = cfg.desc;
        lableSignName.text = "---" + viewData.ChapterRewardCfg.SignName;


        // A model id of 0 means the reward is not a hero. In that case the rating texture is
        // hidden and its texture is left unchanged.
        texHeroRating.gameObject.SetActive(viewData.TargetHeroModelId != 0);
        if (viewData.TargetHeroModelId != 0) {
            // 如果该章节完成之后需要獲得某英雄
            HeroRatingData ratingData = new HeroRatingData(viewData.TargetHeroModelId, 1);
            texHeroRating.mainTexture = ratingData.ratingTex;
        }
        labelGoodsName.text = viewData.IconName;
        labelGained.text = viewData.ChapterRewardCfg.IconDesc;
        // The gained label shows whenever TargetHeroGained is true, and that includes the non-hero
        // case of model id 0.
        labelGained.gameObject.SetActive(viewData.TargetHeroGained);
    }


    //设置滚动条的参数设置
    void SetSliderArgument(CopyChapterRewardViewData viewData) {
        // The slider is hidden when the config turns it off or the hero is already owned.
        // TargetHeroGained is true for model id 0, so item rewards never show it.
        bool show = viewData.ChapterRewardCfg.ShowSlider && !viewData.TargetHeroGained;
        slider.gameObject.SetActive(show);
        if (!show) {
            return;
        }
        // This is the fraction to animate to. For example, CurNum 30 of TotalNum 50 gives 0.6;
        // without the float cast, integer division would give 0.
        this.targetValue = (float)viewData.CurNum / viewData.TotalNum;

        slider.value = 0.0f;
        // The bar resets to empty and any earlier run is cancelled before a new one starts, so
        // updating the view again does not stack two MoveSlider repeats.
        StopMove();
        InvokeRepeating("MoveSlider", 0.0f, sliderMoveTime);

        this.totalNum = viewData.TotalNum;
        this.curNum = viewData.CurNum;
    }

    void SetChestStatus(CopyChapterRewardViewData viewData) {
        // Only a CanGain chest uses the jumping object. Gained and CanNotGain both show the idle
        // object, and its sprite tells them apart: _07 for Gained, _08 otherwise.
        chestJumpGO.SetActive(viewData.ChestStatus == GeneralBoxStatus.CanGain);
        chestIdleGO.SetActive(viewData.ChestStatus != GeneralBoxStatus.CanGain);

        spriteChest.spriteName = viewData.ChestStatus == GeneralBoxStatus.Gained ? 
            "ect_BaoXiang_07" : "ect_BaoXiang_08";
    }

    //设置滚动条滚动
    void MoveSlider() {
        // Each tick adds 0.02 × 0.5 = 0.01. At one tick per 0.02 s, the bar gains 0.5 per second,
        // so a full bar takes about 2 s.
        slider.value += this.sliderMoveTime * this.sliderMoveSpeed;
        // The label counts up with the bar and truncates. For example, value 0.3 of total 50 shows
        // 15/50.
        labelSliderNum.text = string.Format("{0}/{1}", (int)(totalNum * slider.value), totalNum);
        // On reaching or passing the target, the value is clamped and the label shows the exact
        // CurNum, which the truncated running count may not match.
        if (slider.value >= targetValue) {
            slider.value = targetValue;
            labelSliderNum.text= string.Format("{0}/{1}", curNum, totalNum);
            //目標值到達的時候，停止進度條移动
            StopMove();
            return;
        }
    }

    void StopMove() {
        CancelInvoke("MoveSlider");
    }



    #region view基本的属性
    protected override void InitViewProperty(){
        base.InitViewProperty ();
        ViewType = UIViewType.Normal;
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.NeedBackgroundView;
    }
        
    protected override void OnHideView (Action callbackAction)
    {
        base.OnHideView (callbackAction);

        // Stops the repeating slider update and the seal sound so they do not keep running while hidden.
        StopMove();
        StopSound();
    }

    #endregion view基本的属性

    protected override void OnBindViewElements ()
    {
        base.OnBindViewElements ();
        // Every element is found by a fixed child path under this view. Renaming a node in the
        // prefab breaks the matching lookup.
        labelName = gameObject.FindCom("offset/Background/Content/Name").GetComponent<UILabel>();

        labelDetail = gameObject.FindCom("offset/Background/Content/Details").GetComponent<UILabel>();
        btnToBattle = gameObject.FindCom("offset/Background/BtnGo").GetComponent<UIButton>();

        chestGO= gameObject.FindCom("offset/Background/Task/ChestPos");
        //添加宝箱jumping动画
        chestGO = UIUtility.AddChildToTarget(chestGO, UIPoolManager.Instance.GetUIPrefab(chestPath, ViewID.UI_CopyChapterReward));

        chestJumpGO= chestGO.FindCom("xiangzioooo");
        chestIdleGO= chestGO.FindCom("xiangzi111");
        spriteChest = chestGO.FindCom("xiangzi111/Chest")
            .GetComponent<UISprite>();

        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
		partItemIcon = PartItemIcon.GetItemIcon(gameObject.FindCom("offset/Background/Task/Head").transform, true, true);
        partItemIcon.bPressShowTip = true;
        slider = gameObject.FindCom("offset/Background/Task/progress").GetComponent<UISlider>();
        labelSliderNum = gameObject.FindCom("offset/Background/Task/progress/num").GetComponent<UILabel>();

        texHeroRating= gameObject.FindCom("offset/Background/Task/Head/Grade").GetComponent<UITexture>();
        labelGoodsName = gameObject.FindCom("offset/Background/Task/Head/name").GetComponent<UILabel>();
        labelTask = gameObject.FindCom("offset/Background/Task/task").GetComponent<UILabel>();
        finishGO = gameObject.FindCom("offset/finish");
        labelGained = gameObject.FindCom("offset/Background/Task/GainedLabel").GetComponent<UILabel>();

        // The Animator sits on the view's root object. SetViewAnimator and the stamp clip both
        // play through it.
        animator = gameObject.GetComponent<Animator>();
        lableSignName = gameObject.FindCom("offset/Background/Content/From").GetComponent<UILabel>();

    }

    /// <summary>
    /// The owner must call this to wire the close button; the button closes this view by its ID.
    /// </summary>
    public void SetBtnCloseCallback() {
        // 添加关闭按钮
        UIUtility.SetButtonEventDelegate(btnClose, () => {
            viewManager.CloseView(ID);
        });
    }

    public void SetBtnBattleCallback() {
        // The go button only closes this view; nothing else runs on its click here.
        UIUtility.SetButtonEventDelegate(btnToBattle, () => {
            viewManager.CloseView(ID);
        });
    }

    public void SetChestClickCallback(Action<GameObject> callback) {
        // Assigning onClick replaces any earlier chest click handler instead of adding to it.
        UIEventListener.Get(chestGO).onClick = callback;
    }


    /// <summary>
    /// This must be set before SetViewAnimator or UpdateView run; ShowView calls SetViewAnimator
    /// right after activeEvent.
    /// </summary>
    public void SetGetViewDataFunc(Func<CopyChapterRewardViewData> aFunc) {
        GetViewData = aFunc;
    }

}
