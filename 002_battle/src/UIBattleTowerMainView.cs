/*
 * Runs the battle-tower main screen. BindElements finds widgets by hierarchy path, and
 * LateBindElements wraps the friend head in a FriendItem and creates three boss slots from a
 * prefab supplied by UIPoolManager. UpdateDataAndUI then redraws the friend, boss, sweep, reset
 * and floor widgets from the battle-tower data. A countdown stream passed to SetCountdownTiming
 * refreshes the sweep timer and the boss remaining times on every tick, until the stream closes or
 * is replaced. Button clicks are exposed as event streams that live between InitReactiveEvents and
 * ClearReactiveEvents, and boss challenge clicks reach the action given to SetFightBtnHandler.
 * BattleTowerModule offers static entry points that forward to the main view logic.
 */
using System;
using FRP;
using GameFramework;
using UnityEngine;

public sealed class UIBattleTowerMainView : BaseView<UIBattleTowerMainView, IUIBattleTowerMainView, BattleTower.IBattleTowerData>, ICloseableView, IUIBattleTowerMainView, BattleTowerMainPanelLogic
{
    #region flags
    /// <summary>
    /// Name format for each spawned boss slot's GameObject, so slot 0 is named "Boss_0".
    /// </summary>
    private const string BOSS_SHOW_NAME = "Boss_{0}";
    /// <summary>
    /// Fixed number of boss slots created in LateBindElements; bosses listed past this count are
    /// never shown.
    /// </summary>
    private const int Boss_Num = 3;
    /// <summary>
    /// Local positions for one, two or three visible bosses. setBossItemPos picks one of these
    /// arrays, and BossPo_1[0] is the fallback when a slot index runs past the chosen array.
    /// </summary>
    private Vector3[] BossPo_1 = new Vector3[] { new Vector3(-111f, -133f, 0f)};
    private Vector3[] BossPo_2 = new Vector3[] { new Vector3(-265f, -133f, 0f), new Vector3(-10f, -133f, 0f) };
    private Vector3[] BossPo_3 = new Vector3[] { new Vector3(-274f, -133f, 0f), new Vector3(-111f, -133f, 0f), new Vector3(52f, -133f, 0f) };
    /// <summary>
    /// Format text with two placeholders, filled with the sweep floor and that floor's remaining
    /// time.
    /// </summary>
    private static string LABEL_SWEEP_FLOOR_INFO = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("355").Text;
    /// <summary>
    /// Swaps the countdown subscription: the old one is cancelled first, and a null stream leaves
    /// the view with no timer.
    /// </summary>
    public void SetCountdownTiming(IEventStream<object> timing)
    {
        // Passing the stream that is already subscribed keeps the current subscription.
        if (ReferenceEquals(timingStream, timing))
            return;
        // Ends any previous subscription and clears the handle before the new stream is stored.
        cancelTiming = cancelTiming.DoOnceNull();
        timingStream = timing;
        if (timing == null)
            return;
        cancelTiming = timing.Subscribe(this.CountDownRefresh);
    }
    /// <summary>
    /// Tick handler for the countdown stream. A closing tick drops the subscription, but that final
    /// tick still refreshes the labels. Nothing is drawn while the view is hidden or when the data
    /// or the main-view message is missing.
    /// </summary>
    private void CountDownRefresh(object arg, bool isClose)
    {
        if (isClose)
        {
            cancelTiming = cancelTiming.DoOnceNull();
            timingStream = null;
        }
        if (!this.IsVisible())
            return;
        var data = DataSample;
        if (data == null)
            return;
        var mainView = data.OpenMainViewRspMsg_;
        if (mainView == null)
            return;
        // The tick argument is not read; the label shows whatever sweepLeftTotalTime the data
        // holds at this moment.
        string sweepingLeftTime = TimeUtil.GetCDTime(mainView.sweepLeftTotalTime, eCDTime.Format);
        labelTime.text = sweepingLeftTime;
        this.labelTip.text = string.Format(LABEL_SWEEP_FLOOR_INFO, mainView.sweepFloor, mainView.sweepFloorLeftTime);
        // Boss timers are refreshed on the same tick, and this may also lay out the boss slots
        // again.
        UpdateBossRemainTime(data);
    }

    /// <summary>
    /// Created in LateInitReactiveEvents and closed in LateClearReactiveEvents.
    /// </summary>
    private EventStreamPower<object> sweepEnd;
    public IEventStream<object> OnSweepEnd
    {
        get { return this.sweepEnd; }
    }

    /// <summary>
    /// Called with a FightBossReq when a boss slot's challenge button is clicked. It must be set
    /// through SetFightBtnHandler before a click arrives.
    /// </summary>
    private Action<FightBossReq> fightBossClickAct;
    private EventStreamPower<FightBossReq> fightBossEvt;
    public IEventStream<FightBossReq> OnFightBoss
    {
        get { return this.fightBossEvt; }
    }
    /// <summary>
    /// Identifies a boss challenge: bossCopyId comes from the boss config's bossId, and bossUUID
    /// from the server boss message's bossId.
    /// </summary>
    public struct FightBossReq
    {
        public int bossCopyId;
        public int bossUUID;
    }
    public void SetFightBtnHandler(Action<FightBossReq> action)
    {
        fightBossClickAct = action;
    }
        
    #endregion
    #region Auto Bind Element

    private GameObject _ZuoBian_1_Head;
    private GameObject _ZuoBian_1_Head_Icon;
    private UILabel ds_friendName;
    private UILabel ds_friendGap;
    private UIButton friend;
    private UIButton rule;
    private GameObject _ZuoBian_1_Boss_Table;
    private UITable ds_bossTable;
    private UIButton chest;
    private GameObject _BaoXiang_HongDian;
    private UILabel labelCount;
    private UILabel labelResetCount;
    private UIButton reset;
    private GameObject _ShengYuShiJian;
    private UILabel labelTime;
    private UILabel labelTip;
    private GameObject _JinRu;
    private UIButton sweepBtn;
    private GameObject _JinRu_BackBtn_Background;
    private GameObject _JinRu_BackBtn_Back;
    private UIButton challenge;
    private UIButton close;
        
    /// <summary>
    /// Paths under the view root, used by BindElements. ZuoBian_1/Boss_Table is resolved twice,
    /// once as a GameObject and once for its UITable.
    /// </summary>
    private const string _ZuoBian_1_HeadStr = "ZuoBian_1/Head";
    private const string _ZuoBian_1_Head_IconStr = "ZuoBian_1/Head/Icon";
    private const string ds_friendNameStr = "ZuoBian_1/Head/Label2";
    private const string ds_friendGapStr = "ZuoBian_1/Head/Label3";
    private const string friendStr = "ZuoBian_1/BackBtn1";
    private const string ruleStr = "ZuoBian_1/BackBtn3";
    private const string _ZuoBian_1_Boss_TableStr = "ZuoBian_1/Boss_Table";
    private const string ds_bossTableStr = "ZuoBian_1/Boss_Table";
    private const string chestStr = "BaoXiang";
    private const string _BaoXiang_HongDianStr = "BaoXiang/HongDian";
    private const string labelCountStr = "Label";
    private const string labelResetCountStr = "ChongZhi/Label";
    private const string resetStr = "ChongZhi/BackBtn";
    private const string _ShengYuShiJianStr = "ShengYuShiJian";
    private const string labelTimeStr = "ShengYuShiJian/ShengYuShiJian";
    private const string labelTipStr = "ShengYuShiJian/TiShi";
    private const string _JinRuStr = "JinRu";
    private const string sweepBtnStr = "JinRu/BackBtn";
    private const string _JinRu_BackBtn_BackgroundStr = "JinRu/BackBtn/Background";
    private const string _JinRu_BackBtn_BackStr = "JinRu/BackBtn/Back";
    private const string challengeStr = "JinRu/BackBtn1";
    private const string closeStr = "ReturnBtn";


    /// <summary>
    /// Click streams taken from each button in InitReactiveEvents and closed in
    /// ClearReactiveEvents.
    /// </summary>
    private EventStreamPower<UIButton> friendEvt;
    private EventStreamPower<UIButton> ruleEvt;
    private EventStreamPower<UIButton> chestEvt;
    private EventStreamPower<UIButton> resetEvt;
    private EventStreamPower<UIButton> sweepBtnEvt;
    private EventStreamPower<UIButton> challengeEvt;
    private EventStreamPower<UIButton> closeEvt;


    #endregion
    private FriendItem friendItem;
    private GameObject boxRed;
    private GameObject btnGo;
    private GameObject sweepGo;
    private GameObject sweepBgGo;
    private GameObject sweepIconGo;
    /// <summary>
    /// One entry per boss slot, paired by index with AllBossInfoMsgList. An entry stays null if its
    /// prefab child could not be created.
    /// </summary>
    private PartBattleTowerBoss[] partBossInfos;

    /// <summary>
    /// Cancel handle for the countdown subscription. It is kept together with timingStream so that
    /// passing the same stream to SetCountdownTiming again changes nothing.
    /// </summary>
    private Action cancelTiming;
    private IEventStream<object> timingStream;

    protected override void LateInitReactiveEvents()
    {
        this.fightBossEvt = EventStream<FightBossReq>.Create(1, null, null);
        this.sweepEnd = EventStream<object>.Create(1, null, null);
    }
    /// <summary>
    /// Closes the fight and sweep-end streams and drops the countdown subscription, so no further
    /// tick reaches this view.
    /// </summary>
    protected override void LateClearReactiveEvents()
    {
        this.fightBossEvt = this.fightBossEvt.CloseOnceNull();
        this.sweepEnd = this.sweepEnd.CloseOnceNull();
        this.cancelTiming = cancelTiming.DoOnceNull();
        this.timingStream = null;
    }

    /// <summary>
    /// Relies on the widget fields filled by BindElements.
    /// </summary>
    protected override void LateBindElements()
    {
        var trans = gameObject;
        this.friendItem = this._ZuoBian_1_Head.AddComponent<FriendItem>();
        this.boxRed = _BaoXiang_HongDian;
        // The chest red dot starts hidden until UpdateHotPoint shows it.
        this.boxRed.SetActive(false);

        this.btnGo = _JinRu;
        this.sweepGo = _ShengYuShiJian;
        this.sweepBgGo = _JinRu_BackBtn_Background;
        this.sweepIconGo = _JinRu_BackBtn_Back;
        // The array is created only once, so a repeated bind reuses it and overwrites each slot.
        if (partBossInfos == null)
        {
            partBossInfos = new PartBattleTowerBoss[Boss_Num];
        }
        for (int i = 0; i < Boss_Num; i++)
        {
            // Each slot is a child of the boss table, built from the prefab path given by
            // PartBattleTowerBoss. A failed child leaves its slot null, and every later loop over
            // the slots skips null entries.
            GameObject bossGo = GameUtil.AddChild(_ZuoBian_1_Boss_Table, GameFramework.UIPoolManager.Instance.GetUIPrefab(PartBattleTowerBoss.getBossRootPrefab(), ViewID));
            if (bossGo == null)
                continue;
            bossGo.name = string.Format(BOSS_SHOW_NAME, i);
            PartBattleTowerBoss script = bossGo.AddComponent<PartBattleTowerBoss>();
            this.partBossInfos[i] = script;
            // Slots start hidden; SetBossInfo shows only the ones holding a boss on the sweep
            // floor.
            bossGo.SetActive(false);
        }
    }

    /// <summary>
    /// Full redraw from the data, skipped while the view is hidden. A null main-view message makes
    /// the reset count and highest floor fall back to 0, and the sweep area then shows the enter
    /// button.
    /// </summary>
    protected override void UpdateDataAndUI(BattleTower.IBattleTowerData data)
    {
        if (!this.IsVisible())
            return;
        var mainView = data.OpenMainViewRspMsg_;
        var tryLuck = data.OpenTryLuckViewRspMsg_;
        // 显示好友信息
        SetFriendInfo(mainView);
        //显示boss信息
        SetBossInfo(data);

        int leftResetTimes = 0;
        int highestFloor = 0;
        if (mainView != null)
        {
            leftResetTimes = mainView.leftResetTimes;
            highestFloor = mainView.highestFloor;            
        }

        SetSweepInfo(mainView);

        // Passes true, graying the reset button, when leftResetTimes is 0 or less, which includes
        // the case where mainView is null.
        GameUtil.GrayBtn(reset, !(leftResetTimes > 0));

        SetLeftResetTimes(leftResetTimes);


        // For example, highestFloor 12 with a floor size of 50 shows "12/50".
        SetHistoryFloorInfo(highestFloor, data.battleTowerFloorSize);
        setSweepBtnState(mainView);
    }

    /// <summary>
    /// With no main-view message the friend head is hidden. Otherwise FriendItem.UpdateItem decides
    /// visibility from OverFriendInfoMsg.
    /// </summary>
    private void SetFriendInfo(BattleTowerServer.IOpenMainViewRspMsg friendInfoContainer)
    {
        if (this.friendItem != null)
        {
            if (friendInfoContainer != null)
            {
                this.friendItem.UpdateItem(friendInfoContainer.OverFriendInfoMsg, ViewID);
            }
            else
            {
                this.friendItem.gameObject.FastVisible(false);
            }
        }
    }

    private void SetHistoryFloorInfo(int historyFloor, int battleTowerFloorSize)
    {
        this.labelCount.text = string.Format("{0}/{1}", historyFloor, battleTowerFloorSize);  
    }
    private void  SetLeftResetTimes(int leftResetTimes)
    {
        this.labelResetCount.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("356").Text, leftResetTimes);
    }

    /// <summary>
    /// A positive sweepLeftTotalTime means a sweep is running, so the enter area is hidden and the
    /// countdown area is shown. Zero, a negative value or no data brings the enter button back.
    /// </summary>
    private void SetSweepInfo(BattleTowerServer.IOpenMainViewRspMsg mainviewdata)
    {
        if (mainviewdata == null || mainviewdata.sweepLeftTotalTime <= 0)
        {
            this.btnGo.FastVisible(true);
            this.sweepGo.FastVisible(false);
        }
        else
        {
            this.btnGo.FastVisible(false);
            this.sweepGo.FastVisible(true);
            string sweepingLeftTime = TimeUtil.GetCDTime(mainviewdata.sweepLeftTotalTime, eCDTime.Format);
            labelTime.text = sweepingLeftTime;
            labelTip.text = string.Format(LABEL_SWEEP_FLOOR_INFO, mainviewdata.sweepFloor, mainviewdata.sweepFloorLeftTime);
        }
    }

    /// <summary>
    /// Per-tick update of the remaining-time labels only. If the layout array length differs from
    /// AllBossInfoMsgCount, SetBossInfo runs first to lay out the slots again. For example, two
    /// live bosses out of three messages give a two-entry array, so SetBossInfo runs on that tick.
    /// </summary>
    private void UpdateBossRemainTime(BattleTower.IBattleTowerData data)
    {
        if (data == null)
            return;

        if (data.OpenMainViewRspMsg_ == null)
            return;
        var bossList = data.AllBossInfoMsgList;
        var mainView = data.OpenMainViewRspMsg_;
        int i = 0;
        var poss = this.setBossItemPos(data, mainView.sweepFloor);
        if (poss.Length != data.AllBossInfoMsgCount)//防止boss数量变化导致的位置放置出错
        {
            SetBossInfo(data);
        }
        // The slot index advances for every message, including skipped ones, so slot i always
        // belongs to the i-th message, as in SetBossInfo.
        foreach (var boss in bossList)
        {
            if (i >= this.partBossInfos.Length)
                break;
            var item = this.partBossInfos[i];
            i++;
            if (item == null)
                continue;
            if (!boss.IsInFloor(mainView.sweepFloor))
                continue;

            if (boss != null)
            {
                item.UpdateBossRemainTime(boss);
            }
        }
    }

    /// <summary>
    /// Shows, places and wires each boss slot. Slot i pairs with the i-th boss message, and a boss
    /// that is not on the sweep floor hides its slot. No data or an empty list hides every slot.
    /// </summary>
    private void SetBossInfo(BattleTower.IBattleTowerData data)
    {
        if (data == null || data.AllBossInfoMsgCount <= 0)
        {
            for (int i = 0, j = this.partBossInfos.Length; i < j; ++i)
            {
                var item = this.partBossInfos[i];
                if (item != null)
                {
                    item.gameObject.FastVisible(false);
                }
            }
            return;
        }

        // Returns without touching any slot when the main-view message is missing, so every slot
        // keeps its previous visibility.
        if (data.OpenMainViewRspMsg_ == null)
            return;
        var mainView = data.OpenMainViewRspMsg_;
        // The layout array is chosen by the number of bosses on the sweep floor with time
        // remaining, not by the number of slots that get shown.
        var poss = this.setBossItemPos(data,mainView.sweepFloor);
        int usedSlots = 0;
        var bossList = data.AllBossInfoMsgList;
        foreach (var boss in bossList)
        {
            if (usedSlots >= this.partBossInfos.Length)
                break;
            var item = partBossInfos[usedSlots];
            usedSlots++;
            if (item == null)
                continue;

            if (!boss.IsInFloor(mainView.sweepFloor))
            {
                item.gameObject.FastVisible(false);
                continue;
            }

            if (boss != null)
            {
                item.gameObject.FastVisible(true);
                // usedSlots was already advanced, so usedSlots - 1 is this boss's slot; an index past the
                // position array falls back to the single-boss spot.
                item.transform.localPosition = (usedSlots - 1) >= poss.Length ? BossPo_1[0] : poss[usedSlots - 1];
                item.UpdateBossView(boss, ViewID);
                // The callback is replaced on every refresh. It packs the slot's ids into a
                // FightBossReq and hands it to the action from SetFightBtnHandler.
                item.chanllengeBoss = (bossCopyId, bossUUID) =>
                    {
                        var req = new FightBossReq();
                        req.bossCopyId = bossCopyId;
                        req.bossUUID = bossUUID;
                        fightBossClickAct(req);
                    };
            }
            else
            {
                item.gameObject.FastVisible(false);
            }

        }
        // Hides the slots left over when there are fewer boss messages than slots; for example, a
        // single boss hides slots 1 and 2.
        for (int j = usedSlots; j < this.partBossInfos.Length; j++)
        {
            var item = this.partBossInfos[j];
            if (item != null)
            {
                item.gameObject.FastVisible(false);
            }
        }
    }



    /// <summary>
    /// Shows the chest red dot when any of the three key counts is positive; with no data it hides
    /// the dot.
    /// </summary>
    private void setRedPoint(BattleTowerServer.IOpenTryLuckViewRspMsg luckData)
    {
        if (luckData == null)
        {
            boxRed.FastVisible(false);
            return;
        }
        if (luckData.copperKeyNum > 0 || luckData.silverKeyNum > 0 || luckData.goldKeyNum > 0)
        {
            boxRed.FastVisible(true);
        }
        else
        {
            boxRed.FastVisible(false);
        }

    }

    /// <summary>
    /// Sets the chest red dot directly, without looking at any data.
    /// </summary>
    public void UpdateHotPoint(bool show)
    { 
        boxRed.FastVisible(show);
    }

    /// <summary>
    /// Passes true to GrayBtn when the sweep floor has reached or passed the highest floor; with no
    /// data it passes false.
    /// </summary>
    private void setSweepBtnState(BattleTowerServer.IOpenMainViewRspMsg mainviewdata)
    {
        bool isSweepBtnEnable = false;
        if (mainviewdata != null && mainviewdata.sweepFloor >= mainviewdata.highestFloor)
            isSweepBtnEnable = true;
        GameUtil.GrayBtn(sweepBtn, isSweepBtnEnable);
    }

    /// <summary>
    /// Counts the bosses on the given floor whose bossRemainTime is positive, then picks a layout:
    /// a count of 1 gives BossPo_1, 2 gives BossPo_2, and 0 or 3 and above give BossPo_3.
    /// </summary>
    private Vector3[] setBossItemPos(BattleTower.IBattleTowerData data, int sweepFloor)
    {
        int bossCount = 0;
        var bossList = data.AllBossInfoMsgList;
        foreach (var boss in bossList)
        {
            if (boss.IsInFloor(sweepFloor) && boss.bossRemainTime > 0)
            {
                bossCount++;
            }
        }
        return bossCount == 1 ? BossPo_1 : bossCount == 2 ? BossPo_2 : BossPo_3;
    }


    #region Auto Generate
    #region BindElements
    /// <summary>
    /// Stores this view's ViewID, which the pool lookup and icon loads in this class pass along.
    /// </summary>
    public static void InitViewID()
    {
        BaseView<UIBattleTowerMainView, IUIBattleTowerMainView, BattleTower.IBattleTowerData>.ViewID =
            global::ViewID.BattleTowerMainView;
    }
    protected override void BindElements()
    {
        var trans = this.gameObject;

        _ZuoBian_1_Head = trans.FindCom(_ZuoBian_1_HeadStr);
        _ZuoBian_1_Head_Icon = trans.FindCom(_ZuoBian_1_Head_IconStr);
        ds_friendName = trans.FindThenScript<UILabel>(ds_friendNameStr);
        ds_friendGap = trans.FindThenScript<UILabel>(ds_friendGapStr);
        friend = trans.FindThenScript<UIButton>(friendStr);
        rule = trans.FindThenScript<UIButton>(ruleStr);
        _ZuoBian_1_Boss_Table = trans.FindCom(_ZuoBian_1_Boss_TableStr);
        ds_bossTable = trans.FindThenScript<UITable>(ds_bossTableStr);
        chest = trans.FindThenScript<UIButton>(chestStr);
        _BaoXiang_HongDian = trans.FindCom(_BaoXiang_HongDianStr);
        labelCount = trans.FindThenScript<UILabel>(labelCountStr);
        labelResetCount = trans.FindThenScript<UILabel>(labelResetCountStr);
        reset = trans.FindThenScript<UIButton>(resetStr);
        _ShengYuShiJian = trans.FindCom(_ShengYuShiJianStr);
        labelTime = trans.FindThenScript<UILabel>(labelTimeStr);
        labelTip = trans.FindThenScript<UILabel>(labelTipStr);
        _JinRu = trans.FindCom(_JinRuStr);
        sweepBtn = trans.FindThenScript<UIButton>(sweepBtnStr);
        _JinRu_BackBtn_Background = trans.FindCom(_JinRu_BackBtn_BackgroundStr);
        _JinRu_BackBtn_Back = trans.FindCom(_JinRu_BackBtn_BackStr);
        challenge = trans.FindThenScript<UIButton>(challengeStr);
        close = trans.FindThenScript<UIButton>(closeStr);
    }
    #endregion

    #region Btn Events
    /// <summary>
    /// Closes each click stream and clears dip, mirroring InitReactiveEvents.
    /// </summary>
    protected override void ClearReactiveEvents()
    {
        friendEvt = friendEvt.CloseOnceNull();
        ruleEvt = ruleEvt.CloseOnceNull();
        chestEvt = chestEvt.CloseOnceNull();
        resetEvt = resetEvt.CloseOnceNull();
        sweepBtnEvt = sweepBtnEvt.CloseOnceNull();
        challengeEvt = challengeEvt.CloseOnceNull();
        closeEvt = closeEvt.CloseOnceNull();
        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        friendEvt = friend.GetClickEvt();
        ruleEvt = rule.GetClickEvt();
        chestEvt = chest.GetClickEvt();
        resetEvt = reset.GetClickEvt();
        sweepBtnEvt = sweepBtn.GetClickEvt();
        challengeEvt = challenge.GetClickEvt();
        closeEvt = close.GetClickEvt();
        // Of all the click streams, only the close button's is attached to dip.
        dip = closeEvt.AdhereStream();
    }

    public IEventStream<UIButton> OnfriendClick
    {
        get { return friendEvt; }
    }

    public IEventStream<UIButton> OnruleClick
    {
        get { return ruleEvt; }
    }

    public IEventStream<UIButton> OnchestClick
    {
        get { return chestEvt; }
    }

    public IEventStream<UIButton> OnresetClick
    {
        get { return resetEvt; }
    }

    public IEventStream<UIButton> OnsweepBtnClick
    {
        get { return sweepBtnEvt; }
    }

    public IEventStream<UIButton> OnchallengeClick
    {
        get { return challengeEvt; }
    }

    public IEventStream<UIButton> OncloseClick
    {
        get { return closeEvt; }
    }

    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }

    #endregion
    #endregion
}
/// <summary>
/// Friend head widget. Awake finds its icon and labels by child name, so UpdateItem depends on
/// Awake having run. It shows itself only when friend info is present.
/// </summary>
class FriendItem : MonoBehaviour
{
    /// <summary>
    /// Format text filled with the friend's floorGap.
    /// </summary>
    private static string LABEL_FRIEND_GAP = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("357").Text;
    private GameObject icon;
    private UILabel labelName;
    private UILabel labelLayer;

    void Awake()
    {
        icon = this.gameObject.FindCom("Icon");
        labelName = this.gameObject.FindThenScript<UILabel>("Label2");
        labelLayer = this.gameObject.FindThenScript<UILabel>("Label3");
    }

    public void UpdateItem(BattleTowerServer.IOverFriendInfoMsg friendInfo, ViewID viewID)
    {
        this.gameObject.FastVisible(friendInfo != null);
        if (friendInfo == null)
            return;

        GameUtil.LoadIconFromHeadCfg(icon, friendInfo.headIcon, viewID);
        // The name label joins the friend's name, config text 197 and the friend's level.
        labelName.text = friendInfo.name + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + friendInfo.level;
        labelLayer.text = string.Format(LABEL_FRIEND_GAP, friendInfo.floorGap);
    }

}
#region bossSlots
/// <summary>
/// One boss slot. It holds the boss copy id and the server boss id, shows the name, icon and
/// remaining time, and forwards a click on its challenge button with those ids through
/// chanllengeBoss.
/// </summary>
class PartBattleTowerBoss : MonoBehaviour
{
    private static string bossRoot = "Assets/UIPrefab/MainCity/BattleTower/PART_BT_Boss.prefab";
    public static string getBossRootPrefab()
    {
        return bossRoot;                                                                                                      
    }
    private UILabel ds_bossName;
    private GameObject headGo;
    private UIButton ds_bossChallengeBtn;
    private UILabel ds_bossShowTime;
    public Action<int, int> chanllengeBoss;
    /// <summary>
    /// Both ids stay -1 until UpdateBossView sets them, so a click before that passes -1 and -1.
    /// </summary>
    private int bossCopyID = -1;
    private int bossUUID = -1;
    void Awake()
    {
            
        ds_bossName = this.gameObject.FindThenScript<UILabel>("Label");
        headGo = this.gameObject.FindCom("Icon");
        ds_bossChallengeBtn = this.gameObject.FindThenScript<UIButton>("BackBtn");
        ds_bossShowTime = this.gameObject.FindThenScript<UILabel>("LabelTime");
        // Routes the slot's challenge button to btnClick.
        UIUtility.SetButtonEventDelegate(ds_bossChallengeBtn, this.btnClick, true);
    }

    void btnClick()
    {
        if (chanllengeBoss != null)
        {
            chanllengeBoss(this.bossCopyID, this.bossUUID);
        }
    }

    /// <summary>
    /// Rewrites only the time label, with config text 358 appended after the formatted time.
    /// </summary>
    public void UpdateBossRemainTime(BattleTowerServer.IBossInfoMsg info)
    {
        if (info == null)
        {
            return;
        }
        this.ds_bossShowTime.text = TimeUtil.GetCDTime((int)info.bossRemainTime,eCDTime.Format) + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("358").Text;
    }

    public void UpdateBossView(BattleTowerServer.IBossInfoMsg info,ViewID viewID)
    {
        if (info == null)
        {
            return;
        }

        // Name and icon are loaded again only when the server boss id changes, so later refreshes
        // of the same boss touch only the time label.
        if (info.bossId != this.bossUUID)
        {
                
            // When several config rows share the bossCfgId, the last row enumerated is the one
            // used.
            var bossCfgs = CONFIG_battleTower.BattleTowerBossCfg.Get(kv => kv.Value.bossId == info.bossCfgId);
            CONFIG_battleTower.BattleTowerBossCfg bossCfg = null;
            foreach (var v in bossCfgs)
            {
                bossCfg = v.Value;
            }

            if (bossCfg != null)
            {
                this.bossCopyID = bossCfg.bossId;
                this.ds_bossName.text = bossCfg.bossName;
                GameUtil.LoadHeadIcon(this.headGo, bossCfg.bossIcon,viewID);
            }
            else
            {
                // With a missing config the slot keeps its previous name, icon and copy id. It
                // still records the new bossUUID below, so the lookup is not repeated for this
                // boss.
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "invalid bossCfgId:{0}, not found in BattleTowerBossCfg.csv", info.bossCfgId);
            }
        }
        this.bossUUID = info.bossId;
        this.ds_bossShowTime.text = TimeUtil.GetCDTime((int)info.bossRemainTime, eCDTime.Format) +  ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("358").Text;
            
    }

}

#endregion
/// <summary>
/// Static entry points that forward to BattleTowerDataMgr.BattleTowerMainViewLogic.
/// </summary>
public static class BattleTowerModule
{
    public static void ShowMain()
    {
        BattleTowerDataMgr.BattleTowerMainViewLogic.ShowBattleTowerMainView();
    }

    public static void HandleBattleTowerResult(bool isWin, int remainTime)
    {
        BattleTowerDataMgr.BattleTowerMainViewLogic.HandleBattleTowerResult(isWin,remainTime);
    }
    public static void HandleBattleTowerBossResult(bool isWin, int remainTime)
    {
        BattleTowerDataMgr.BattleTowerMainViewLogic.HandleBattleTowerBossResult(isWin, remainTime);
    }
    public static string ChallengeTopLevel
    {
        get {
            // Looks up the text by its key, using config text 359 as the default.
            return CONFIG_chineseString.ChineseString.GetWithDefault("ChallengeTopLevelTag", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("359").Text); 
            }
    }

    public static string ChallengeTopLevelReset
    {
        get {
            // Same lookup pattern, with config text 360 as the default.
            return CONFIG_chineseString.ChineseString.GetWithDefault("ChallengeTopLevelReset", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("360").Text); 
        }
    }
}
