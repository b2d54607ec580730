/*
 * Drives the main peak arena screen: it binds widgets by hierarchy path and fills in rank,
 * honour-coin income, remaining challenges, cooldown, the team grid and the action button from the
 * arena data. After a battle it shows a win or loss popup once. Button clicks are exposed as event
 * streams for a controller to subscribe to. Team selection and confirmation go through per-item
 * callbacks into OnTeamSwitchEvt. The base class's lifecycle hooks come in pairs:
 * LateInitReactiveEvents creates the two custom streams and InitReactiveEvents wraps each button's
 * click, and the matching Clear hooks close them again. isSwitchState and lastTeamID carry
 * team-swap state between clicks.
 */
using System;


using FP;
using FRP;

using NSGameData;

using UnityEngine;

#pragma warning disable 0169, 0649, 0067, 0414

public sealed class PeakArenaView : BaseView<PeakArenaView, IPeakArenaView, IPeakArenaData>, ICloseableView, IPeakArenaView
{
    #region Inner Field

    /// <summary>
    /// Team id of the most recently selected grid item. It starts at -1 until an item's selected
    /// callback runs, and its index is sent as the first value of OnTeamSwitchEvt.
    /// </summary>
    private int lastTeamID = -1;

    /// <summary>
    /// Prefab name taken from PeakArenaTeamItem in LateBindElements, turned into a pooled prefab
    /// for the team grid on every UpdateDataAndUI.
    /// </summary>
    private string teamPrefab;
    /// <summary>
    /// Cost panel, made visible only for the reset-cooldown and buy-more-times states in
    /// UpdateOperationArea.
    /// </summary>
    private GameObject consumePanel;

    /// <summary>
    /// True while the team items show their switch buttons. ShowTeamSwitchBtn flips it, and both
    /// AfterShowView and SignalTeamSwitchSuccess reset it to false.
    /// </summary>
    private bool isSwitchState;

    #endregion

    #region Private Property

    #endregion

    #region IPeakArenaView Property

    // 确定按钮点击事件
    public IEventStream<FP.Tuple<int, int>> OnTeamSwitchEvt { get { return onTeamSwitchEvtStream; } }
    // 挑战成功失败关闭回调
    public IEventStream<object> BattleResultTipEvt { get { return battleResultTipStream; } }
    #endregion

    #region Event Stream

    /// <summary>
    /// Carries (previous team index, confirmed team index) pairs, both looked up through
    /// GetTeamIdx.
    /// </summary>
    private EventStreamPower<FP.Tuple<int, int>> onTeamSwitchEvtStream;

    /// <summary>
    /// Fired with no payload when either result popup is dismissed.
    /// </summary>
    private EventStreamPower<object> battleResultTipStream;

    #endregion

    #region Reactive Event

    protected override void LateInitReactiveEvents()
    {
        base.LateInitReactiveEvents();

        // Both custom streams are created here so the item callbacks and popup handlers below have
        // a stream to fire into. LateClearReactiveEvents closes them again.
        onTeamSwitchEvtStream = EventStream<FP.Tuple<int, int>>.Create(1, null, null);
        battleResultTipStream = EventStream<object>.Create(1, null, null);
    }

    protected override void LateClearReactiveEvents()
    {
        onTeamSwitchEvtStream.CloseOnceNull<FP.Tuple<int, int>>();
        battleResultTipStream.CloseOnceNull();
        base.LateClearReactiveEvents();
    }
    #endregion

    #region Override Base UI
    protected override void LateBindElements()
    {
        base.LateBindElements();

        // Found by its own path; consumeLabel sits inside this panel at offset/Left/Speed/number.
        consumePanel = gameObject.FindCom("offset/Left/Speed");
        teamPrefab = PeakArenaTeamItem.GetPrefab();

        // Both result popups start hidden; AfterShowView decides which one, if any, to reveal.
        _offset_RankRiseGO.SetActive(false);
        _offset_LoseGO.SetActive(false);
        // Tapping the popup background hides it and notifies listeners through BattleResultTipEvt;
        // the loss popup below does the same.
        _offset_RankRiseGO_RankRiseBG.SetOnClick(a =>
        {
            _offset_RankRiseGO.SetActive(false);
            battleResultTipStream.Fire();
        });
        _offset_LoseGO_LoseBG.SetOnClick(a =>
        {
            _offset_LoseGO.SetActive(false);
            battleResultTipStream.Fire();
        });
    }

    protected override void AfterShowView()
    {
        base.AfterShowView();

        // Each show starts outside switch mode, so the first ShowTeamSwitchBtn call after opening
        // turns the switch buttons on.
        isSwitchState = false;
        var data = DataSample;
        var mainData = data.MainViewData;
        var battleState = mainData.getBattleState();
        // UNKNOW leaves both popups alone. WIN shows the rank-rise popup only when the place
        // improved: PlaceUp 3 shows "3", while PlaceUp 0 keeps it hidden. LOSE shows the loss
        // popup.
        switch (battleState)
        {
            case BattleState.UNKNOW:
                break;
            case BattleState.WIN:
                if (mainData.PlaceUp > 0)
                {
                    _offset_RankRiseGO.SetActive(true);
                    rankRiseLabel.text = mainData.PlaceUp.ToString();
                }
                else
                {
                    _offset_RankRiseGO.SetActive(false);
                }
                break;
            case BattleState.LOSE:
                _offset_LoseGO.SetActive(true);
                break;
        }
        // Clears the stored battle result once it has been read above, so this show consumes it.
        PeakArena.PeakArenaDataMgr.ClearBattleResult();
    }

    protected override void UpdateDataAndUI(IPeakArenaData data)
    {
        // Null data leaves every label as it was.
        if (data == null)
        {
            return;
        }
        var viewData = data.MainViewData;

        // 排名
        rankNumLabel.text = viewData.Place.ToString();

        // 每小时贡献荣誉币数
        var timeMsg = CONFIG_chineseString.ChineseString.GetWithDefault("PEAKARENA_HOUR", string.Empty);
        // Income reads as the per-hour amount, a slash, then the configured hour text; a rate of
        // 30 gives "30/" followed by that text.
        rewardRate.text = string.Format("{0}/{1}", viewData.GainCurrencyPerHour, timeMsg);

        // 宝箱中已拥有的荣誉币数
        totalReward.text = RoleMgr.GetReward(eSpecialItemId.PeakArenaCoin).ToString();

        // 挑战剩余次数
        timeMsg = CONFIG_chineseString.ChineseString.GetWithDefault("PEAKARENA_LEFTTIME", string.Empty);
        // Configured prefix followed by remaining/total; 3 left of 5 gives the prefix then "3/5".
        remainTimeLabel.text = timeMsg + viewData.RemainCount + "/" + viewData.TotalCount;

        // 冷却
        if (viewData.CdTime > 0)
        {
            // A positive cooldown shows the configured prefix plus the TimeUtil-formatted time.
            // Zero or less clears the label, the same rule UpdateCDTime applies.
            timeMsg = CONFIG_chineseString.ChineseString.GetWithDefault("PEAKARENA_CDTIME", string.Empty);
            cdTimeLabel.text = timeMsg + TimeUtil.GetCDTime(viewData.CdTime, eCDTime.Format);
        }
        else
        {
            cdTimeLabel.text = string.Empty;
        }

        // 阵容
        teamGrid.UpdateContainer<PeakArenaService.TeamInfo, PeakArenaTeamItem>(PeakArena.PeakArenaDataMgr.Data.peakArenaInfo.teams, PeakArena.PeakArenaDataMgr.Data.peakArenaInfo.teams.Count, GameFramework.UIPoolManager.Instance.GetUIPrefab(teamPrefab, ViewID), (info, item) =>
        {
            // The grid is built from the team list held by PeakArenaDataMgr, not from the data
            // argument. Each team's position index comes from the view data's GetTeamIdx.
            var teamIdx = viewData.GetTeamIdx(info.teamId);
            item.UpdateWithData(info, teamIdx);
            // Selecting an item remembers its team id and redraws the selection state on every
            // grid child.
            item.SellectedCallback = () =>
            {
                lastTeamID = info.teamId;
                TeamSwitchBtnHandler(info.teamId);
            };

            // Confirming fires (index of last selected team, index of this team). If no item was
            // selected since the view was created, the first value is GetTeamIdx(-1).
            item.ConfirmCallback = () =>
            {
                var lastTeamIdx = viewData.GetTeamIdx(lastTeamID);
                var curTeamIdx = viewData.GetTeamIdx(info.teamId);
                onTeamSwitchEvtStream.Fire(FP.Tuple.Create(lastTeamIdx, curTeamIdx));
            };
        }, true);

        // 操作区域
        var state = PeakArenaHelper.GetOperateState(viewData.CdTime, viewData.RemainCount);
        // GetOperateState picks the action from cooldown and remaining count; the chosen state
        // decides the button's name, label and shown cost.
        UpdateOperationArea(state, data);
    }

    private void TeamSwitchBtnHandler(int teamID)
    {
        // Walks the grid's actual children rather than the team list, so every item currently
        // under the grid gets the new selection state.
        var count = teamGrid.transform.childCount;
        for (var i = 0; i < count; ++i)
        {
            var item = teamGrid.transform.GetChild(i).gameObject;
            var script = item.ReuseOrAdd<PeakArenaTeamItem>();
            script.ShowSelectState(teamID);
        }
    }

    public void ShowTeamSwitchBtn()
    {
        const bool clickBool = true;
        // XOR with true flips the flag, so each call toggles the items between their switch
        // buttons and their default look.
        isSwitchState ^= clickBool;

        // 显示按钮或者隐藏
        var count = teamGrid.transform.childCount;
        for (var i = 0; i < count; ++i)
        {
            var item = teamGrid.transform.GetChild(i).gameObject;
            var script = item.ReuseOrAdd<PeakArenaTeamItem>();
            if (isSwitchState)
            {
                script.ShowSwitchBtn();
            }
            else
            {
                script.ShowDefault();
            }
        }
    }

    public void SignalTeamSwitchSuccess()
    {
        // Only the flag is reset and the items are left as they are, so the next ShowTeamSwitchBtn
        // call turns switch mode on again.
        isSwitchState = false;
    }

    /// <summary>
    /// Cooldown label update for a ticking timer: seconds of zero or less clear the text, otherwise
    /// it shows the configured prefix plus the formatted time.
    /// </summary>
    public void UpdateCDTime(int sec)
    {
        if (sec <= 0)
        {
            cdTimeLabel.text = string.Empty;
        }
        else
        {
            cdTimeLabel.text = CONFIG_chineseString.ChineseString.GetWithDefault("PEAKARENA_CDTIME", string.Empty) + TimeUtil.GetCDTime(sec, eCDTime.Format);
        }
    }
    /// <summary>
    /// Renames the button object per state (Btn_Dekaron, Btn_Reset, Btn_Buy). It shows the cost
    /// panel only for reset and buy, filling consumeLabel with the matching price; a state not
    /// listed changes nothing.
    /// </summary>
    private void UpdateOperationArea(PeakArenaOperateState state, IPeakArenaData data)
    {
        var operateBtn = funcBtn.gameObject;
        // The button's text label is looked up under the function button on each call.
        var operateLabel = operateBtn.FindThenScript<UILabel>("Label");
        switch (state)
        {
            case PeakArenaOperateState.Challenge:// 挑战
                funcBtn.gameObject.name = "Btn_Dekaron";
                consumePanel.FastVisible(false);
                operateLabel.text = CONFIG_chineseString.ChineseString.GetWithDefault("PEAKARENA_CHALLENGE", string.Empty);
                break;
            case PeakArenaOperateState.ResetCD:// 重置cd
                funcBtn.gameObject.name = "Btn_Reset";
                consumePanel.FastVisible(true);
                consumeLabel.text = data.MainViewData.ResetCost.ToString();
                operateLabel.text = CONFIG_chineseString.ChineseString.GetWithDefault("PEAKARENA_RESET", string.Empty);
                break;
            case PeakArenaOperateState.BuyMoreTimes:// 购买次数
                funcBtn.gameObject.name = "Btn_Buy";
                consumePanel.FastVisible(true);
                consumeLabel.text = data.MainViewData.CurrentBuyCost.ToString();
                operateLabel.text = CONFIG_chineseString.ChineseString.GetWithDefault("PEAKARENA_BUY", string.Empty);
                break;
        }
    }

    /// <summary>
    /// Resolves each widget from the path constants below. InitReactiveEvents later reads these
    /// button fields to build the click streams.
    /// </summary>
    protected override void BindElements()
    {
        /////控件绑定区/////
        var gameObject = this.gameObject;
        closeBtn = gameObject.FindThenScript<UIButton>(closeBtnStr);
        rankNumLabel = gameObject.FindThenScript<UILabel>(rankNumLabelStr);
        rankBtn = gameObject.FindThenScript<UIButton>(rankBtnStr);
        storeBtn = gameObject.FindThenScript<UIButton>(storeBtnStr);
        recordBtn = gameObject.FindThenScript<UIButton>(recordBtnStr);
        ruleBtn = gameObject.FindThenScript<UIButton>(ruleBtnStr);
        getRewardBtn = gameObject.FindThenScript<UIButton>(getRewardBtnStr);
        rewardRate = gameObject.FindThenScript<UILabel>(rewardRateStr);

        totalReward = gameObject.FindThenScript<UILabel>(totalRewardStr);
        remainTimeLabel = gameObject.FindThenScript<UILabel>(remainTimeLabelStr);
        cdTimeLabel = gameObject.FindThenScript<UILabel>(cdTimeLabelStr);

        funcBtn = gameObject.FindThenScript<UIButton>(funcBtnStr);
        consumeLabel = gameObject.FindThenScript<UILabel>(consumeLabelStr);
        teamGrid = gameObject.FindThenScript<UIGrid>(teamGridStr);
        adjustBtn = gameObject.FindThenScript<UIButton>(adjustBtnStr);
        switchBtn = gameObject.FindThenScript<UIButton>(switchBtnStr);

        _offset_RankRiseGO = gameObject.FindCom(_offset_RankRiseGOStr);
        rankRiseLabel = gameObject.FindThenScript<UILabel>(rankRiseLabelStr);
        _offset_RankRiseGO_RankRiseBG = gameObject.FindCom(_offset_RankRiseGO_RankRiseBGStr);

        _offset_LoseGO = gameObject.FindCom(_offset_LoseGOStr);
        _offset_LoseGO_LoseBG = gameObject.FindCom(_offset_LoseGO_LoseBGStr);


        // These three entries open other screens directly through UIEventListener instead of an
        // event stream, using paths not covered by the constants.
        UIEventListener.Get(gameObject.FindCom("offset/Top/BtnRecord")).onClick = a => PeakArenaBattlefieldLogic.Show();


        UIEventListener.Get(gameObject.FindCom("offset/Top/JiFen")).onClick = a => PeakArenaScoreRewardLogic.Show();

        UIEventListener.Get(gameObject.FindCom("offset/Top/BtnRank")).onClick = a => UIRankingLogic.instance.GotoRanking(eRankingType.PEAK_ARENA);

        // Red point under the JiFen entry, toggled through SetRedPointState.
        m_ScoreRedPoint = gameObject.FindCom("offset/Top/JiFen/HotPoint");
    }
    #endregion
    public void SetRedPointState(bool show) {
        m_ScoreRedPoint.SetActive(show);
    }

    #region Reactive Event

    /// event stream
    private EventStreamPower<UIButton> closeBtnEvt;
    private EventStreamPower<UIButton> rankBtnEvt;
    private EventStreamPower<UIButton> storeBtnEvt;
    private EventStreamPower<UIButton> recordBtnEvt;
    private EventStreamPower<UIButton> ruleBtnEvt;
    private EventStreamPower<UIButton> getRewardBtnEvt;
    private EventStreamPower<UIButton> funcBtnEvt;
    private EventStreamPower<UIButton> adjustBtnEvt;
    private EventStreamPower<UIButton> switchBtnEvt;

    //===============生成区====================//
    private const string closeBtnStr = "offset/Btn_Close";
    /// <summary>
    /// Paths under the view root that BindElements resolves; renaming a node in the hierarchy
    /// requires updating the matching constant.
    /// </summary>
    private const string rankNumLabelStr = "offset/Top/MyRank/number";
    private const string rankBtnStr = "offset/Top/Btn_Rank";
    private const string storeBtnStr = "offset/Top/Btn_Store";
    private const string recordBtnStr = "offset/Top/Btn_Battlefield";
    private const string ruleBtnStr = "offset/Top/Btn_Rule";
    private const string getRewardBtnStr = "offset/Left/Btn_Receive";
    private const string rewardRateStr = "offset/Left/CurrentRank/number";
    private const string totalRewardStr = "offset/Left/Accumulate/number";
    private const string remainTimeLabelStr = "offset/Left/TodayTime";
    private const string cdTimeLabelStr = "offset/Left/Cd";
    private const string funcBtnStr = "offset/Left/Btn_Dekaron";
    private const string consumeLabelStr = "offset/Left/Speed/number";
    private const string teamGridStr = "offset/Right/Grid";
    private const string adjustBtnStr = "offset/Right/Btn_Adjustment";
    private const string switchBtnStr = "offset/Right/Btn_Switch";
    private const string _offset_RankRiseGOStr = "offset/RankRiseGO";
    private const string rankRiseLabelStr = "offset/RankRiseGO/offset/RankingRise/number";
    private const string _offset_RankRiseGO_RankRiseBGStr = "offset/RankRiseGO/RankRiseBG";
    private const string _offset_LoseGOStr = "offset/LoseGO";
    private const string _offset_LoseGO_LoseBGStr = "offset/LoseGO/LoseBG";

    //===============生成区====================//

    public static void InitViewID()
    {
        // Sets the static view id for this view type; UpdateDataAndUI also passes it to the UI
        // pool when fetching the team prefab.
        ViewID = global::ViewID.UIPeakArena;
    }


    private UIButton closeBtn;

    private UILabel rankNumLabel;
    private UIButton rankBtn;
    private UIButton storeBtn;
    private UIButton recordBtn;
    private UIButton ruleBtn;

    private UIButton getRewardBtn;
    private UILabel rewardRate;

    private UILabel totalReward;
    private UILabel remainTimeLabel;
    private UILabel cdTimeLabel;

    private UIButton funcBtn;
    private UILabel consumeLabel;
    private UIGrid teamGrid;
    private UIButton adjustBtn;
    private UIButton switchBtn;

    private GameObject _offset_RankRiseGO;
    private UILabel rankRiseLabel;
    private GameObject _offset_RankRiseGO_RankRiseBG;

    private GameObject _offset_LoseGO;
    private GameObject _offset_LoseGO_LoseBG;

    private GameObject m_ScoreRedPoint;

    protected override void ClearReactiveEvents()
    {
        // Each click stream is closed and the returned value is stored back into its field.
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
        rankBtnEvt = rankBtnEvt.CloseOnceNull();
        storeBtnEvt = storeBtnEvt.CloseOnceNull();
        recordBtnEvt = recordBtnEvt.CloseOnceNull();
        ruleBtnEvt = ruleBtnEvt.CloseOnceNull();
        getRewardBtnEvt = getRewardBtnEvt.CloseOnceNull();
        funcBtnEvt = funcBtnEvt.CloseOnceNull();
        adjustBtnEvt = adjustBtnEvt.CloseOnceNull();
        switchBtnEvt = switchBtnEvt.CloseOnceNull();

        // Drops the reference set at the end of InitReactiveEvents.
        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        closeBtnEvt = closeBtn.GetClickEvt();
        rankBtnEvt = rankBtn.GetClickEvt();
        storeBtnEvt = storeBtn.GetClickEvt();
        recordBtnEvt = recordBtn.GetClickEvt();
        ruleBtnEvt = ruleBtn.GetClickEvt();
        getRewardBtnEvt = getRewardBtn.GetClickEvt();
        funcBtnEvt = funcBtn.GetClickEvt();
        adjustBtnEvt = adjustBtn.GetClickEvt();
        switchBtnEvt = switchBtn.GetClickEvt();

        // The close button's click stream is the one passed to AdhereStream.
        dip = closeBtnEvt.AdhereStream();
    }

    /// IEventStream
    public IEventStream<UIButton> OncloseBtnClick { get { return closeBtnEvt; } }
    public IEventStream<UIButton> OnrankBtnClick { get { return rankBtnEvt; } }
    public IEventStream<UIButton> OnstoreBtnClick { get { return storeBtnEvt; } }
    public IEventStream<UIButton> OnrecordBtnClick { get { return recordBtnEvt; } }
    public IEventStream<UIButton> OnruleBtnClick { get { return ruleBtnEvt; } }
    public IEventStream<UIButton> OngetRewardBtnClick { get { return getRewardBtnEvt; } }

    public IEventStream<UIButton> OnfuncBtnClick { get { return funcBtnEvt; } }
    public IEventStream<UIButton> OnadjustBtnClick { get { return adjustBtnEvt; } }
    public IEventStream<UIButton> OnswitchBtnClick { get { return switchBtnEvt; } }

    /// <summary>
    /// Assigns the switch button's UIEventListener onClick, so each call replaces any handler set
    /// earlier this way.
    /// </summary>
    public void SetSwitchBtnEvent(Action action)
    {
        UIEventListener.Get(switchBtn.gameObject).onClick = a => action();
    }
    #endregion

    /// <summary>
    /// Explicit interface member forwarding to the base view's OnClose.
    /// </summary>
    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
