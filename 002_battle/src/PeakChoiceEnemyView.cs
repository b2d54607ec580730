/*
 * Pop-up list of arena opponents. Each existing child under offset/group is filled with the enemy
 * at the same index from ChoiceEnemyViewData, or hidden when there is no enemy at that index.
 * Clicking a slot, or its challenge control, fires that enemy's info through OnEnemyItemClick or
 * ChallengeEnemyEvt. The change and close buttons expose plain click streams.
 */
using FP;
using FRP;

using UnityEngine;

#pragma warning disable 0169, 0649, 0067, 0414

public sealed class PeakChoiceEnemyView : BaseView<PeakChoiceEnemyView, IPeakChoiceEnemyView, IPeakArenaData>, ICloseableView, IPeakChoiceEnemyView
{
    #region Inner Field

    #endregion

    #region Private Property

    #endregion

    #region IPeakChoiceEnemyView Property

    public IEventStream<object> HideEvent { get { return _HideEvt; } }

    // 挑战对手点击时触发
    public IEventStream<PeakArenaService.ArenaInfo> OnEnemyItemClick { get { return _EnemyItemEvt; } }

    public IEventStream<PeakArenaService.ArenaInfo> ChallengeEnemyEvt { get { return _ChallengeEnemyEvt; } }
    #endregion

    #region Event Stream

    private EventStreamPower<PeakArenaService.ArenaInfo> _EnemyItemEvt;
    private EventStreamPower<PeakArenaService.ArenaInfo> _ChallengeEnemyEvt;

    #endregion

    #region Reactive Event

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // Applies the base class's popup property set on top of the default view properties.
        SetPopupViewProperty();
    }

    protected override void LateInitReactiveEvents()
    {
        base.LateInitReactiveEvents();

        // Both enemy streams are created here and closed in LateClearReactiveEvents, which stores
        // the returned values back.
        _EnemyItemEvt = EventStream<PeakArenaService.ArenaInfo>.Create(1, null, null);
        _ChallengeEnemyEvt = EventStream<PeakArenaService.ArenaInfo>.Create(1, null, null);
    }

    protected override void LateClearReactiveEvents()
    {
        _EnemyItemEvt = _EnemyItemEvt.CloseOnceNull();
        _ChallengeEnemyEvt = _ChallengeEnemyEvt.CloseOnceNull();

        base.LateClearReactiveEvents();
    }
    #endregion

    #region Override Base UI
    protected override void UpdateDataAndUI(IPeakArenaData data)
    {
        if (data == null) return;
        var viewData = data.ChoiceEnemyViewData;
        //设置对手的信息
        {
            // The slot count is the number of children already under the group, so getEnemyByIndex
            // is only asked for indices below it and extra enemies are not shown.
            var childCount = _offset_group.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                var item = _offset_group.transform.GetChild(i).gameObject;
                var script = item.ReuseOrAdd<EnemyChoiceItem>();
                // info is declared inside the loop, so each slot's callbacks capture their own
                // enemy rather than the last one.
                var info = viewData.getEnemyByIndex(i);
                if (info != null)
                {
                    item.SetActive(true);
                    script.UpdateWithInfo(info);
                    script.ClickCallback = () => _EnemyItemEvt.Fire(info);
                    script.ChallengeCallback = () => _ChallengeEnemyEvt.Fire(info);
                }
                else
                {
                    // When getEnemyByIndex gives null for an index, that slot is deactivated.
                    item.SetActive(false);
                }
            }
        }
    }

    public static void InitViewID()
    {
        ViewID = global::ViewID.UIPeakArenaEnemys;
    }

    protected override void BindElements()
    {
        var gameObject = this.gameObject;
        _offset_group = gameObject.FindCom(_offset_groupStr);
        ChangeBtn = gameObject.FindThenScript<UIButton>(ChangeBtnStr);
        closeBtn = gameObject.FindThenScript<UIButton>(closeBtnStr);
    }
    #endregion

    #region Reactive Event

    /// event stream
    private EventStreamPower<UIButton> ChangeBtnEvt;
    private EventStreamPower<UIButton> closeBtnEvt;

    //===============生成区====================//
    private const string _offset_groupStr = "offset/group";
    private const string ChangeBtnStr = "offset/Btn_Dekaron";
    private const string closeBtnStr = "offset/closeBtn";

    //===============生成区====================//
    private GameObject _offset_group;
    private UIButton ChangeBtn;
    private UIButton closeBtn;

    protected override void ClearReactiveEvents()
    {
        ChangeBtnEvt = ChangeBtnEvt.CloseOnceNull();
        closeBtnEvt = closeBtnEvt.CloseOnceNull();

        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        ChangeBtnEvt = ChangeBtn.GetClickEvt();
        closeBtnEvt = closeBtn.GetClickEvt();

        // The close click stream is handed to AdhereStream, and the result is kept until
        // ClearReactiveEvents resets it.
        dip = closeBtnEvt.AdhereStream();
    }

    /// IEventStream
    public IEventStream<UIButton> OnChangeBtnClick { get { return ChangeBtnEvt; } }

    public IEventStream<UIButton> OncloseBtnClick { get { return closeBtnEvt; } }
    #endregion

    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
