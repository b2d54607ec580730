/*
 * Shows the peak arena victory screen. It works like the defeat view, with a five-second countdown
 * that closes the view by itself between rounds. UpdateDataAndUI fills a table with the result
 * team's heroes, draws the round result sprites, and in the final round shows the score panel with
 * an up arrow. On each show, AfterShowView hides the win details and starts a coroutine. The
 * coroutine shows the top panel at once and the details three seconds later. cancel and time are
 * shared between the timer callback and the show and hide hooks. The close stream is fired by the
 * timer or by a click on the collider.
 */
using FRP;
using System.Collections;
using System.Collections.Generic;
using battle;
using CONFIG_chineseString;
using MultiTasks;
using UnityEngine;

public sealed class UIPeakResultWin : BaseView<UIPeakResultWin, IUIPeakResultWin, IPeakArenaData>, ICloseableView, IUIPeakResultWin
{
    /// <summary>
    /// Length of the victory countdown in seconds; AfterShowView puts time back to this value.
    /// </summary>
    const float DefaultTime = 5f;
    const float TimeDuration = 1;
    System.Action cancel;
    float time = DefaultTime;
    private const string detailBtnStr = "offset/WinInfo/hurtValuButton";
    private const string nextBtnStr = "offset/WinInfo/ToIndex";
    private const string nextBtnLabelStr = "offset/WinInfo/ToIndex/Label";
    private const string _offset_NextStr = "offset/WinInfo/Next";
    private const string timeLabelStr = "offset/WinInfo/Next/Label";
    private const string spriiteGridStr = "offset/WinInfo/win/VictoryTimes";
    private const string heroTableStr = "offset/WinInfo/win/Table";
    private const string _offset_roleHeadStr = "offset/WinInfo/roleHead";
    private const string topPanelStr = "offset/TopPanel";
    private const string winInfoStr = "offset/WinInfo";
    private const string jiFenStr = "offset/WinInfo/JiFen";
    private const string labelStr = "offset/WinInfo/win/Label";
    private UIButton detailBtn;
    private UIButton nextBtn;
    private UILabel nextBtnLabel;
    private GameObject _offset_Next;
    private UILabel timeLabel;
    private UIGrid spriiteGrid;
    private UITable heroTable;
    private GameObject _offset_roleHead;
    private GameObject topPanel;
    private GameObject winInfo;
    private GameObject jiFen;
    private GameObject label;
    private EventStreamPower<UIButton> detailBtnEvt;
    private EventStreamPower<UIButton> nextBtnEvt;
    /// <summary>
    /// Fired by HideResultView to close the view; LateClearReactiveEvents closes and recreates it
    /// for the next show.
    /// </summary>
    private EventStreamPower<object> closeWhenHide = EventStream<object>.Create(1, null, null);

    protected override void LateBindElements()
	{
		base.LateBindElements();
		detailBtn.gameObject.SetActive(false);
	}

	protected override void LateClearReactiveEvents()
	{
		closeWhenHide = closeWhenHide.CloseOnceNull();
		closeWhenHide = EventStream<object>.Create(1, null, null);
		base.LateClearReactiveEvents();
	}

	protected override void InitViewProperty()
	{
		base.InitViewProperty();
		// Sets the show mode that the base view uses for this screen.
		ShowMode = GameFramework.UIViewShowMode.ExtenalStandalone;

        ColliderEvent = () =>
        {
            HideResultView();
        };
	}
    
    void HideResultView()
    {
        // Stores whatever DoOnceNull returns for the timer's cancel action, so the next data
        // update can see whether a countdown is still held.
        cancel = cancel.DoOnceNull();
        this.closeWhenHide.Fire();
    }

    protected override void UpdateDataAndUI(IPeakArenaData data)
	{
        IPeakResultData resultData = data.PeakResultData;
        int length;
        // ResultTeamInfo gives the heroes and, through length, how many of them the table should
        // show.
        var heros = resultData.ResultTeamInfo(out length);
        UpdateHeroGrid(heros, length);

        PeakArenaHelper.UpdateSpriteGrid(spriiteGrid.gameObject.transform, resultData.GetResult);

        // In the final round the button gets the final text and the countdown row is hidden, so
        // only a collider click closes the view.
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

            // A countdown is only started when none is held, so repeated updates in one show do
            // not stack timers.
            if (cancel == null)
            {
                cancel = TimingEventGenerator.func(DefaultTime, TimeDuration, ctl =>
                {
                    // Remaining time is the timer's total minus its duration value; for example 5
                    // minus 2 gives 3, which is shown through the tip format.
                    time = ctl.getTotal() - ctl.getDuration();
                    _offset_Next.SetActive(time > 0);
                    timeLabel.text = string.Format(tipStr, time);

                    // The view closes itself once at most 0.1 seconds remain.
                    if (time <= 0.1f)
                    {
                        HideResultView();
                    }
                });
            }
        }

        if (PeakArena.PeakArenaDataMgr.Data.IsFinal)
        {
            ShowJiFen(true);
        }
    }

    void ShowJiFen(bool isWin)
    {
        // For level type 32 the score panel replaces the win label; for any other level type the
        // label is shown and the panel hidden.
        if (BattleInfo.Instance.LevelType == 32)
        {
            jiFen.SetActive(true);
            label.SetActive(false);
	        var localPos = jiFen.transform.localPosition;
            var harmValueLabel = jiFen.transform.Find("Harm").GetComponent<UILabel>();
            var changedLabel = jiFen.transform.Find("50").GetComponent<UILabel>();
            var arrowSprite = jiFen.transform.Find("arrowhead").GetComponent<UISprite>();

            // The change is the current honour score minus HonourMsgUtils.currHonourScore; for
            // example 1300 minus 1250 gives 50, and the total label shows 1300.
            int score = NSGameData.GameData.GetUserGameDataByDataHolder().HonourScore - Assets.Script.Common.HonourMsgUtils.currHonourScore;
            harmValueLabel.text = NSGameData.GameData.GetUserGameDataByDataHolder().HonourScore.ToString();
            changedLabel.text = score.ToString();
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
            label.SetActive(true);
        }
    }

    /// <summary>
    /// Coroutine started by AfterShowView: the top panel appears at once and the win details appear
    /// three seconds later.
    /// </summary>
    IEnumerator PlayAction()
    {
        topPanel.gameObject.SetActive(true);
		yield return new WaitForSeconds(3);
		winInfo.gameObject.SetActive(true);
    }

    void HideTimeLabel()
    {
        // Stops any held countdown in the same way HideResultView does, then hides the countdown
        // row.
        cancel = cancel.DoOnceNull();
        _offset_Next.SetActive(false);
    }

    void UpdateHeroGrid(IEnumerable<tagRoleData> heros, int length)
    {
        // Each table entry is copied from the roleHead object and given one hero, tagged with this
        // view's id.
        heroTable.UpdateContainer(heros, length, _offset_roleHead, (tagRoleData data, PartRoleHeadIcon icon) =>
        {
            icon.SetData(data, ViewID);
        });
    }

	protected override void AfterShowView()
	{
		base.AfterShowView();
		// The win details are hidden first so that PlayAction can reveal them after its delay.
		winInfo.gameObject.SetActive(false);
        StartCoroutine(PlayAction());
        time = DefaultTime;
	}

	protected override void BeforeHideView()
	{
		// Stops the timer before hiding, so its callback does not keep changing labels on a hidden
		// view.
		cancel = cancel.DoOnceNull();
		base.BeforeHideView();
	}

    protected override void OnDestroy()
    {
        cancel = cancel.DoOnceNull();
        base.OnDestroy();
    }

    public static void InitViewID()
    {
        UIPeakResultWin.ViewID = global::ViewID.PeakResult_Win;
    }

    protected override void BindElements()
    {
		var go = gameObject;
		detailBtn = go.FindThenScript<UIButton>(detailBtnStr);
		nextBtn = go.FindThenScript<UIButton>(nextBtnStr);
		nextBtnLabel = go.FindThenScript<UILabel>(nextBtnLabelStr);
		_offset_Next = go.FindCom(_offset_NextStr);
		timeLabel = go.FindThenScript<UILabel>(timeLabelStr);
		spriiteGrid = go.FindThenScript<UIGrid>(spriiteGridStr);
		heroTable = go.FindThenScript<UITable>(heroTableStr);
		_offset_roleHead = go.FindCom(_offset_roleHeadStr);
		topPanel = go.FindCom(topPanelStr);
		winInfo = go.FindCom(winInfoStr);
		jiFen = go.FindCom(jiFenStr);
		label = go.FindCom(labelStr);
    }

    protected override void ClearReactiveEvents()
    {
        detailBtnEvt = detailBtnEvt.CloseOnceNull();
        nextBtnEvt = nextBtnEvt.CloseOnceNull();
        // dip is cleared here and set again in InitReactiveEvents, together with the button click
        // streams.
        dip=null;
    }

    protected override void InitReactiveEvents()
    {
        detailBtnEvt = detailBtn.GetClickEvt();
        nextBtnEvt = nextBtn.GetClickEvt();
        // Links closeWhenHide to the view through dip, so firing it in HideResultView closes this
        // view.
        dip = closeWhenHide.AdhereStream();
    }

    public IEventStream<UIButton> OndetailBtnClick
    {
        get { return detailBtnEvt; }
    }

    public IEventStream<UIButton> OnnextBtnClick
    {
        get { return nextBtnEvt; }
    }

    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
