/*
 * Shows the peak arena defeat screen and, between rounds, runs a countdown that closes the view by
 * itself. UpdateDataAndUI fills the result sprite grid and the defeat or overtime mark. In the
 * final round it sets the final button text and no countdown runs. In other rounds it starts a
 * timer whose ticks update the label and, near zero, call HideResultView. HideResultView is also
 * what a click on the view's collider calls. HideResultView stops the timer and fires
 * closeWhenHide, which InitReactiveEvents attaches to the view through dip. The cancel and time
 * fields are shared between the timer callback and the show and hide hooks.
 */
using FRP;
using battle;
using CONFIG_chineseString;
using MultiTasks;
using UnityEngine;

public sealed class PeakResultLose : BaseView<PeakResultLose, IPeakResultLose, IPeakArenaData>, ICloseableView, IPeakResultLose
{
    /// <summary>
    /// Length of the countdown in seconds; AfterShowView resets time to this value on every show.
    /// </summary>
    const float DefaultTime = 3;
    const float TimeDuration = 1;
    System.Action cancel;
    /// <summary>
    /// Seconds left on the countdown, written by the timer callback and read by UpdateDataAndUI to
    /// decide whether a countdown is still worth showing.
    /// </summary>
    float time = DefaultTime;
    private const string nextBtnStr = "offset/ToIndex";
    private const string nextBtnLabelStr = "offset/ToIndex/Label";
    private const string detailBtnStr = "offset/hurtValuButton";
    private const string _offset_NextStr = "offset/Next";
    private const string timeLabelStr = "offset/Next/Label";
    private const string equipBtnStr = "offset/Lose/ToAddHeroBtn";
    private const string starBtnStr = "offset/Lose/ToRoleBtn";
    private const string skillBtnStr = "offset/Lose/ToHeroBtn";
    private const string magicBtnStr = "offset/Lose/ToMagicBtn";
    private const string spriteGridStr = "offset/Lose/LoseTimes";
    private const string jiFenStr = "offset/JiFen";
    private UIButton nextBtn;
    private UILabel nextBtnLabel;
    private UIButton detailBtn;
    private GameObject _offset_Next;
    private UILabel timeLabel;
    private UIButton equipBtn;
    private UIButton starBtn;
    private UIButton skillBtn;
    private UIButton magicBtn;
    private UIGrid spriteGrid;
    private GameObject m_LoseMark;
    private GameObject m_OvertimeMark;
    private GameObject jiFen;
    private EventStreamPower<UIButton> nextBtnEvt;
    private EventStreamPower<UIButton> detailBtnEvt;
    private EventStreamPower<UIButton> equipBtnEvt;
    private EventStreamPower<UIButton> starBtnEvt;
    private EventStreamPower<UIButton> skillBtnEvt;
    private EventStreamPower<UIButton> magicBtnEvt;
    /// <summary>
    /// Fired by HideResultView to close the view; LateClearReactiveEvents closes and recreates it,
    /// so each show gets a new stream.
    /// </summary>
    private EventStreamPower<object> closeWhenHide = EventStream<object>.Create(1, null, null);

    protected override void LateBindElements()
	{
		base.LateBindElements();
		// The detail button is bound and gets a click stream, but it is kept hidden on this view.
		detailBtn.gameObject.SetActive(false);
	}

	protected override void LateClearReactiveEvents()
	{
		// The old stream is closed before the new one is made, so nothing still listening on it
		// receives later fires.
		closeWhenHide = closeWhenHide.CloseOnceNull();
		closeWhenHide = EventStream<object>.Create(1, null, null);
		base.LateClearReactiveEvents();
	}

	protected override void InitViewProperty()
	{
		base.InitViewProperty();

        // A click on the view's collider takes the same path as the countdown running out, so the
        // timer is stopped before the close stream fires.
        ColliderEvent = () =>
        {
            HideResultView();
        };
	}

    void HideResultView()
    {
        // Passes the timer's cancel action through DoOnceNull and stores the result;
        // UpdateDataAndUI only starts a new countdown when this field is null.
        cancel = cancel.DoOnceNull();
        this.closeWhenHide.Fire();
    }

	protected override void UpdateDataAndUI(IPeakArenaData data)
	{
        IPeakResultData resultData = data.PeakResultData;
        // Redraws the per-round result sprites from the current result data.
        PeakArenaHelper.UpdateSpriteGrid(spriteGrid.gameObject.transform, resultData.GetResult);

        // In the final round the button gets the final text and the countdown row is hidden, so
        // the view never closes by itself.
        if (resultData.IsFinal)
        {
            nextBtnLabel.text = ChineseString.GetWithDefault("Peak_NextBtn_Final", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("704").Text);
            HideTimeLabel();
        }
        else if (cancel == null || time > 0f)
        {
            var tipStr = ChineseString.GetWithDefault("PeakResult_TimeCnt", "{0}");
            timeLabel.text = string.Format(tipStr, time);
            nextBtnLabel.text = ChineseString.GetWithDefault("Peak_NextBtn_Transition", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("705").Text);

            // A timer is only created when none is held, so repeated data updates during one show
            // do not start several countdowns.
            if (cancel == null)
            {
                cancel = TimingEventGenerator.func(DefaultTime, TimeDuration, ctl =>
                {
                    // Remaining time is the timer's total minus its duration value; for example 3
                    // minus 1 gives 2, which the tip format turns into the label text "2" by
                    // default.
                    time = ctl.getTotal() - ctl.getDuration();
                    _offset_Next.SetActive(time > 0);
                    timeLabel.text = string.Format(tipStr, time);

                    // The timer closes the view once at most 0.1 seconds remain.
                    if (time <= 0.1f)
                    {
                        HideResultView();
                    }
                });
            }
        }

        // remainTime decides whether the defeat mark or the overtime mark is shown.
        UpdateLoseMark(resultData.remainTime);

        // The score panel is only considered in the final round, and this view always passes
        // false, so the arrow points down.
        if (PeakArena.PeakArenaDataMgr.Data.IsFinal)
        {
            ShowJiFen(false);
        }
    }

    void ShowJiFen(bool isWin)
    {
        // The score panel is shown only for level type 32; for any other level type it is hidden.
        if (BattleInfo.Instance.LevelType == 32)
        {
            jiFen.SetActive(true);
            var localPos = jiFen.transform.localPosition;
            var harmValueLabel = jiFen.transform.Find("Harm").GetComponent<UILabel>();
            var changedLabel = jiFen.transform.Find("50").GetComponent<UILabel>();
            var arrowSprite = jiFen.transform.Find("arrowhead").GetComponent<UISprite>();

            // The change is the player's current honour score minus
            // HonourMsgUtils.currHonourScore; for example 1200 minus 1150 gives 50, and the total
            // label shows 1200.
            int score = NSGameData.GameData.GetUserGameDataByDataHolder().HonourScore - Assets.Script.Common.HonourMsgUtils.currHonourScore;
            harmValueLabel.text = NSGameData.GameData.GetUserGameDataByDataHolder().HonourScore.ToString();
            changedLabel.text = score.ToString();
            // The arrow follows isWin, not the sign of the computed change.
            if (isWin)
            {
                arrowSprite.spriteName = "ect_up";
            }
            else
            {
                arrowSprite.spriteName = "ect_down";
            }
        }
        else
        {
            jiFen.SetActive(false);
        }
    }

    void UpdateLoseMark(int remain)
    {
        // Zero or less remaining shows the overtime mark; for example remain 0 shows overtime, and
        // remain 5 shows the plain defeat mark.
        if (remain <= 0)
        {
            m_OvertimeMark.SetActive(true);
            m_LoseMark.SetActive(false);
        }
        else
        {
            m_OvertimeMark.SetActive(false);
            m_LoseMark.SetActive(true);
        }
    }

    void HideTimeLabel()
    {
        // Stops any running countdown in the same way HideResultView does, then hides the whole
        // countdown row.
        cancel = cancel.DoOnceNull();
        _offset_Next.SetActive(false);
    }

	protected override void BeforeHideView()
	{
		// The timer is stopped before hiding, so its callback does not keep updating labels on a
		// hidden view.
		cancel = cancel.DoOnceNull();
		base.BeforeHideView();
	}

    protected override void OnDestroy()
    {
        cancel = cancel.DoOnceNull();
        base.OnDestroy();
    }

	protected override void AfterShowView()
	{
		base.AfterShowView();
        // Resets the countdown for the next result.
        time = DefaultTime;
	}

    public static void InitViewID()
    {
        PeakResultLose.ViewID = global::ViewID.PeakResult_Lose;
    }

    protected override void BindElements()
    {
		var go = gameObject;
		nextBtn = go.FindThenScript<UIButton>(nextBtnStr);
		nextBtnLabel = go.FindThenScript<UILabel>(nextBtnLabelStr);
		detailBtn = go.FindThenScript<UIButton>(detailBtnStr);
		_offset_Next = go.FindCom(_offset_NextStr);
		timeLabel = go.FindThenScript<UILabel>(timeLabelStr);
		equipBtn = go.FindThenScript<UIButton>(equipBtnStr);
		starBtn = go.FindThenScript<UIButton>(starBtnStr);
		skillBtn = go.FindThenScript<UIButton>(skillBtnStr);
		magicBtn = go.FindThenScript<UIButton>(magicBtnStr);
		spriteGrid = go.FindThenScript<UIGrid>(spriteGridStr);
		m_LoseMark = go.FindCom("offset/Lose/star1");
		m_OvertimeMark = go.FindCom("offset/Lose/Overtime");
		jiFen = go.FindCom(jiFenStr);
    }

    protected override void ClearReactiveEvents()
    {
        nextBtnEvt = nextBtnEvt.CloseOnceNull();
        detailBtnEvt = detailBtnEvt.CloseOnceNull();
        equipBtnEvt = equipBtnEvt.CloseOnceNull();
        starBtnEvt = starBtnEvt.CloseOnceNull();
        skillBtnEvt = skillBtnEvt.CloseOnceNull();
        magicBtnEvt = magicBtnEvt.CloseOnceNull();
        // dip is cleared here and set again in InitReactiveEvents, together with the button click
        // streams.
        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        nextBtnEvt = nextBtn.GetClickEvt();
        detailBtnEvt = detailBtn.GetClickEvt();
        equipBtnEvt = equipBtn.GetClickEvt();
        starBtnEvt = starBtn.GetClickEvt();
        skillBtnEvt = skillBtn.GetClickEvt();
        magicBtnEvt = magicBtn.GetClickEvt();
        // Links closeWhenHide to the view through dip, so firing it in HideResultView closes this
        // view.
        dip = closeWhenHide.AdhereStream();
    }

    public IEventStream<UIButton> OnnextBtnClick
    {
        get { return nextBtnEvt; }
    }

    public IEventStream<UIButton> OndetailBtnClick
    {
        get { return detailBtnEvt; }
    }

    public IEventStream<UIButton> OnequipBtnClick
    {
        get { return equipBtnEvt; }
    }

    public IEventStream<UIButton> OnstarBtnClick
    {
        get { return starBtnEvt; }
    }

    public IEventStream<UIButton> OnskillBtnClick
    {
        get { return skillBtnEvt; }
    }

    public IEventStream<UIButton> OnmagicBtnClick
    {
        get { return magicBtnEvt; }
    }

    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
