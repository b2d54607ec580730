/*
 * Popup that animates chapter reward progress. After a 0.8 s delay the slider climbs from the
 * count before the newly gained items up to the current count, driven by a repeating invoke with a
 * looping sound. Meanwhile a light effect travels a cubic Bezier curve from p0 to p3 with its own
 * looping sound. It also shows the map's tip text, the call button and its label, and the target
 * hero's rating texture. Data comes from the GetViewData delegate, defaulted in InitData and
 * replaceable with SetViewDataFunc, and UpdateView runs one frame after the view is shown.
 */
using UnityEngine;
using System;
using GameFramework;

public class CopyChapterRewardSimpleView : UIBaseView
{
    private UIButton btnClose;
    private Func<CopyChapterRewardViewData> GetViewData;
    private UILabel labelTips;
    private UISlider slider;
    private UILabel labelSliderNum;
    private UIButton btnCall;
    private UILabel labelBtnCall;
    private GameObject fxSlider;
    private GameObject moveEffect;

    /// <summary>
    /// Cached for MoveSlider, which has no access to the view data while it ticks.
    /// </summary>
    private int totalNum;
    private int curNum;

    private UITexture texRating;

    private AudioSource audioProcess;
    private AudioSource audioLight;

    /// <summary>
    /// Final slider fraction, CurNum / TotalNum, at which MoveSlider stops.
    /// </summary>
    private float targetValue;
    private float t;//进度滚动表现的插值

    /// <summary>
    /// Each 0.02 s tick adds 0.02 * 0.2 = 0.004, so a climb across the whole bar takes 250 ticks,
    /// about 5 s.
    /// </summary>
    private float sliderMoveSpeed = 0.2f;
    private float sliderMoveTime = 0.02f;

    /// <summary>
    /// Local-position control points of the light's cubic Bezier path, from start p0 to end p3.
    /// </summary>
    private Vector3 p0 = new Vector3(256f, 86f, 0f);
    private Vector3 p1 = new Vector3(33f, 132f, 0f);
    private Vector3 p2 = new Vector3(-123, 6, 0);
    private Vector3 p3  = new Vector3(-95, -52, 0);

    /// <summary>
    /// t grows by 0.015 every 0.01 s, so it passes 1 after 67 ticks, about 0.67 s.
    /// </summary>
    private float lightMoveSpeed = 0.015f;
    private float lightMoveTime = 0.01f;

    private float sliderMoveDelay = 0.8f;

    /// <summary>
    /// 在弹窗队列里展示界面
    /// </summary>
    /// <param name="activeEvent"></param>
    public static void ShowViewInPopupList(UIActiveEvent activeEvent)
    {
        // The view is queued in the popup list; if it already exists, activeEvent is also run on
        // it immediately.
        uiManager.CreateViewToPopupList<CopyChapterRewardSimpleView> (ViewID.UI_CopyChapterRewardSimple, null, activeEvent);
        CopyChapterRewardSimpleView view = uiManager.GetView(ViewID.UI_CopyChapterRewardSimple) as CopyChapterRewardSimpleView;
        if (view)
        {
            activeEvent(view);
        }
    }

    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<CopyChapterRewardSimpleView>(ViewID.UI_CopyChapterRewardSimple, activeEvent);
        CopyChapterRewardSimpleView view = uiManager.GetView(ViewID.UI_CopyChapterRewardSimple) as CopyChapterRewardSimpleView;
        if (view)
        {
            activeEvent(view);
        }
    }

    public void UpdateView()
    {
        CopyChapterRewardViewData data = GetViewData();
        WorldMapCfg mapCfg = MainCopyLogic.GetCurWorldMapCfg();
        labelTips.text = mapCfg.desc2;
        SetSliderArgument(data);
        SetMoveLightArgument();
        SetButtonStatus(data);
        SetRating(data);
    }

    private void SetButtonStatus(CopyChapterRewardViewData viewData)
    {
        bool isBtnShow = false;
        if (viewData.ChapterRewardCfg.FullCall == SliderFullCall.Summon)
        {
            // Summon shows the button only while the hero is not owned and progress is full;
            // StarUpgrade only while the hero is owned and progress is full; any other type hides
            // it.
            isBtnShow = NSGameData.GameData.Instance.GetHeroByModelID(viewData.TargetHeroModelId) == null && viewData.CurNum >= viewData.TotalNum;
        }
        else if (viewData.ChapterRewardCfg.FullCall == SliderFullCall.StarUpgrade)
        {
            isBtnShow = NSGameData.GameData.Instance.GetHeroByModelID(viewData.TargetHeroModelId) != null && viewData.CurNum >= viewData.TotalNum;
        }
        this.btnCall.gameObject.SetActive(isBtnShow);
        // Label text 427 for Summon, 428 for every other type.
        labelBtnCall.text = viewData.ChapterRewardCfg.FullCall == SliderFullCall.Summon ? CodeChineseHelper.instance.GetCfg("427").Text : CodeChineseHelper.instance.GetCfg("428").Text;
    }

    private void SetRating(CopyChapterRewardViewData viewData)
    {
        // With no target hero (model ID 0) the rating texture is hidden and not loaded.
        texRating.gameObject.SetActive(viewData.TargetHeroModelId != 0);
        if (viewData.TargetHeroModelId != 0)
        {
            HeroRatingData ratingData = new HeroRatingData(viewData.TargetHeroModelId,1);
            texRating.mainTexture = ratingData.ratingTex;
        }
    }

    private void SetMoveLightArgument()
    {
        // Resetting t restarts the light at p0 each time UpdateView runs; MoveLight and its sound
        // start with no delay.
        t = 0f;
        InvokeRepeating("MoveLight", t, lightMoveTime);
        Invoke("PlayLightSound", t);
    }

    //最终结果展示
    private void SetSliderArgument(CopyChapterRewardViewData viewData)
    {
        fxSlider.gameObject.SetActive(false);
        totalNum = viewData.TotalNum;
        curNum = viewData.CurNum;
        // With TotalNum 10, CurNum 7 and 2 target items, the slider starts at 5/10 (0.5) and
        // climbs to 0.7. Mathf.Max keeps the start at 0 when there are more items than CurNum.
        targetValue = (float)viewData.CurNum / viewData.TotalNum;
        int sliderCurNum = Mathf.Max(0, viewData.CurNum - viewData.TargetItemInfo.Count);
        slider.value = (float)sliderCurNum / viewData.TotalNum;
        labelSliderNum.text = string.Format("{0}/{1}", sliderCurNum, viewData.TotalNum);
        // Cancelling first keeps a repeated UpdateView from stacking two slider tickers.
        CancelInvoke("MoveSlider");
        InvokeRepeating("MoveSlider", sliderMoveDelay, sliderMoveTime);
        Invoke("PlayProcessSound", sliderMoveDelay);
    }

    private void PlayProcessSound()
    {
        audioProcess = SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_CopyChapterRewardProgress.mp3", loop: true);
    }

    private void PlayLightSound()
    {
        audioLight = SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_CopyChapterRewardMeteor.mp3", loop: true);
    }

    private void StopSound(AudioSource audioSource)
    {
        if (audioSource)
        {
            audioSource.Stop();
        }
    }

    private void MoveSlider()
    {
        fxSlider.gameObject.SetActive(true);
        slider.value += sliderMoveTime * sliderMoveSpeed;
        // During the climb the label shows the truncated count, e.g. total 10 at value 0.604 reads
        // 6/10.
        labelSliderNum.text = string.Format("{0}/{1}", (int)(totalNum * slider.value), totalNum);
        if (slider.value >= targetValue)
        {
            // Snapping to the target and printing curNum keeps the overshoot from the last step or
            // float truncation out of the final display.
            slider.value = targetValue;
            labelSliderNum.text = string.Format("{0}/{1}", curNum, totalNum);
            StopMoveSlider();
            return;
        }
    }

    private void MoveLight()
    {
        moveEffect.gameObject.SetActive(true);
        // Once t passes 1 the ticker cancels itself, stops the meteor sound and hides the effect.
        if(t > 1f){
            CancelInvoke("MoveLight");
            StopSound(audioLight);
            moveEffect.gameObject.SetActive(false);
            return;
        }
        t += lightMoveSpeed;
        moveEffect.transform.localPosition = GameUtil.CalculateBezierPoint(t, p0, p1, p2, p3);
    }

    private void StopMoveSlider()
    {
        CancelInvoke("MoveSlider");
        // Also cancels the delayed sound start if it has not fired yet.
        CancelInvoke("PlayProcessSound");
        fxSlider.gameObject.SetActive(false);
        StopSound(audioProcess);
    }

    //-----------------------------------------------UI View-----------------------------------------------
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // Default data source, used until SetViewDataFunc replaces it.
        GetViewData = CopyChapterRewardLogic.Instance.GetViewData;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        LevelPriority = GameUtil.GetViewLevelPriority(ViewID.UI_CopyChapterRewardSimple);
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        timerManager.CallAtNextFrame(UpdateView);//update函数会默认会在通过testFullView之前执行，此处特殊处理
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = base.gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        labelTips = base.gameObject.FindCom("offset/Tips").GetComponent<UILabel>();
        slider = base.gameObject.FindCom("offset/CurrentPro/progress").GetComponent<UISlider>();
        labelSliderNum = base.gameObject.FindCom("offset/CurrentPro/progress/num").GetComponent<UILabel>();
        btnCall = base.gameObject.FindCom("offset/BtnCall").GetComponent<UIButton>();
        labelBtnCall = base.gameObject.FindCom("offset/BtnCall/Label").GetComponent<UILabel>();
        fxSlider = base.gameObject.FindCom("offset/CurrentPro/progress/fx_jindutiaobian");
        moveEffect = base.gameObject.FindCom("offset/MoveEffect");
        texRating = base.gameObject.FindCom("offset/Details/Grade").GetComponent<UITexture>();
    }

    public void SetBtnCloseCallback()
    {
        GameFramework.UIUtility.SetButtonEventDelegate(btnClose, ()=>{
            // Closes this view by its own ID through viewManager.
            viewManager.CloseView(ID);
        }, true);
    }

    public void SetViewDataFunc(Func<CopyChapterRewardViewData> aFunc)
    {
        GetViewData = aFunc;
    }

    public void SetBtnCallDelegate(EventDelegate.Callback callback)
    {
        GameFramework.UIUtility.SetButtonEventDelegate(btnCall, callback, false);
    }
}
