/*
 * Shows one page of Taoist entries in a grid and fills a detail panel for the current entry, all
 * read from ITaoistData in UpdateDataAndUI. The panel shows level cap, current level, attributes,
 * level-up deltas and coin cost. Clicks are not acted on here but forwarded as event streams: item
 * clicks, confirm press and click, toggle and close clicks, and DeactiveUpgrade. ShowFloatTip puts
 * copies of two template objects over the icon and queues them. A repeating timer started in
 * AfterShowView trims the queues one copy per tick. Hiding or destroying the view empties both
 * queues and restores the cost label colour.
 */
using System;
using System.Text;
using UnityEngine;
using GameFramework;
using System.Collections;
using System.Collections.Generic;
using MultiTasks;
using TaoistMagic;
using NSGameData;
using UnityEngine.UI;
using FRP;

public sealed class TaoistView : FRP.BaseView<TaoistView, ITaoistView, ITaoistData>, FRP.ICloseableView, ITaoistView
{

	/// <summary>
	/// Both values are in timer seconds: DefaultTime is the span given to the trim timer and added
	/// each time it is extended, and TimeDuration is the tick step.
	/// </summary>
	private const float DefaultTime = 10f;
	private const float TimeDuration = 1f;

	#region fields

	#endregion fields

	#region callbacks

	/// <summary>
	/// Order matters: index 0, 1 and 2 are pages 1, 2 and 3 in UpdateToggle.
	/// </summary>
	private List<UIToggle> toggleList;
	private string cellPrefab;
	private Action cancelPress;
	private Action timeCancel;
	private Color originColor;
	/// <summary>
	/// Each queue owns the copies made by ShowFloatTip, oldest first; PutObjIntoCache and
	/// ClearQueue destroy them from the front.
	/// </summary>
	private Queue<GameObject> effectQueue = new Queue<GameObject>();
	private Queue<GameObject> floatQueue = new Queue<GameObject>();

	#endregion callbacks

	#region initializations

	private FRP.EventStreamPower<object> deactiveUpgrade;
	private Action cancel;

	/// <summary>
	/// Fires with no payload when a page toggle is clicked, when the view deactivates, or when the
	/// application pauses.
	/// </summary>
	public FRP.IEventStream<object> DeactiveUpgradeClick { get { return deactiveUpgrade; } }

	protected override void LateInitReactiveEvents()
	{
		base.LateInitReactiveEvents();
		
		// These streams are created here, after the base setup, and closed again in
		// LateClearReactiveEvents, so subscribers must attach between the two.
		taoistItemClick = FRP.EventStream<int>.Create();
		confirmBtnPress = FRP.EventStream<bool>.Create();
		confirmBtnClick = FRP.EventStream<bool>.Create();
		deactiveUpgrade = FRP.EventStream<object>.Create();
        // A click always reports true, while the press handler passes on the pressed state, so
        // holding and releasing the button produce a true and then a false on ConfirmBtnPress.
        confirmBtn.gameObject.GetEvtListener().onClick = a => { OnConfirmBtnClick(true); };
		confirmBtn.gameObject.GetEvtListener().onPress = (obj, state) => { OnConfirmBtnPress(state); };
		// Switching page with any of the three toggles fires DeactiveUpgrade, the same signal sent
		// on deactivation and pause.
		toogle_0Evt.Subscribe((arg1, arg2) => { deactiveUpgrade.Fire(); });
		toogle_1Evt.Subscribe((arg1, arg2) => { deactiveUpgrade.Fire(); });
		toogle_2Evt.Subscribe((arg1, arg2) => { deactiveUpgrade.Fire(); });

		this.cancel = cancel.DoOnceNull();
	}

	protected override void LateClearReactiveEvents()
	{
		this.cancel = cancel.DoOnceNull();

		taoistItemClick = taoistItemClick.CloseOnceNull();
		confirmBtnPress = confirmBtnPress.CloseOnceNull();
		confirmBtnClick = confirmBtnClick.CloseOnceNull();
		deactiveUpgrade = deactiveUpgrade.CloseOnceNull();
	}

	/// <summary>
	/// base.OnDeactive runs first, then subscribers get DeactiveUpgrade.
	/// </summary>
	protected override void OnDeactive()
	{
		base.OnDeactive();
		deactiveUpgrade.Fire();
	}

	protected override void LateBindElements()
	{
		base.LateBindElements();

		// Taken before any update so the red shown for an unaffordable cost can be undone in
		// BeforeHideView and OnDestroy.
		this.originColor = consumeNum.color;
		toggleList = new List<UIToggle>();
		// The 2 and 3 passed to CheckTaoistOpen match the 1-based page numbers these toggles have
		// in toggleList; toogle_0 gets no validator.
		toogle_1.validator = isToggle => TaoistDataMgr.TaoistLogic.CheckTaoistOpen(isToggle, 2);
		toogle_2.validator = isToggle => TaoistDataMgr.TaoistLogic.CheckTaoistOpen(isToggle, 3);
		toggleList.Add(toogle_0);
		toggleList.Add(toogle_1);
		toggleList.Add(toogle_2);
		cellPrefab = TaoistItem.prefabPath;
	}

	protected override void AfterShowView()
	{
		base.AfterShowView();
		// The scheduled callback runs every TimeDuration; timeCancel keeps its cancel handle so
		// BeforeHideView and OnDestroy can stop it.
		this.timeCancel = MultiTasks.TimingEventGenerator.Schedule(DefaultTime, TimeDuration,
			ctl => {

				PutObjIntoCache();

				// When getTotal minus getDuration falls below one TimeDuration step, the total is
				// raised by DefaultTime (10 becomes 20, then 30). This lengthens the schedule
				// before it reaches its total, so the trimming goes on while the view stays shown.
				if (ctl.getTotal() - ctl.getDuration() < TimeDuration) {
					var total = ctl.getTotal();
					ctl.resetTotalSecond(total + DefaultTime);
				}
			}, false);
	}

	/// <summary>
	/// Colour, timer and queued copies are reset before the base hide, so a view shown again starts
	/// with a plain cost label and no leftover effects.
	/// </summary>
	protected override void BeforeHideView()
	{
		this.consumeNum.color = this.originColor;
		this.timeCancel = this.timeCancel.DoOnceNull();
		ClearQueue();
		base.BeforeHideView();
	}

	/// <summary>
	/// Does the same cleanup as BeforeHideView for the case where the view is destroyed without
	/// being hidden first.
	/// </summary>
	protected override void OnDestroy()
	{
		this.consumeNum.color = this.originColor;
		this.timeCancel = this.timeCancel.DoOnceNull();
		ClearQueue();
		base.OnDestroy();
	}

    /// <summary>
    /// Order of work: toggles for the current page, then the grid for that page, then the detail
    /// panel.
    /// </summary>
    protected override void UpdateDataAndUI(ITaoistData data)
	{
		UpdateToggle(data.CurPageNum, data.OpenPage);
		int count;
		var infos = data.GetTaoistSetByPageNum(data.CurPageNum, out count);
		// The grid gets count cells built from the pooled prefab at TaoistItem.prefabPath, each
		// filled by the lambda below.
		attrGrid.UpdateContainer<TaoistInfo, TaoistItem>(infos, count, GameFramework.UIPoolManager.Instance.GetUIPrefab(this.cellPrefab, ViewID),
			(info, item) => {
				item.UpdateWithInfo(info);
				// Only the cell whose taoistID equals the current entry's is selected; with no
				// current entry, none is.
				item.SetSelect(data.CurTaoist != null && info.taoistID == data.CurTaoist.taoistID);

				// Each cell's callback captures its own taoistID and sends it out on
				// TaoistItemClick.
				item.ClickedCallback = () => TaoistItemClicked(info.taoistID);
			});

		UpdateTaoistPanel(data.CurTaoist, data.HasNum);
	}

	private void UpdateTaoistPanel(TaoistInfo info, long hasNum)
	{
		// With no entry or no config for its id the method returns early, so the panel keeps
		// whatever it showed before.
		if (info == null) {
			return;
		}

		var cfg = CONFIG_TaoistMagic.TaoistMagicCfg.GetByKey(info.taoistID);
		if (cfg == null) {
			return;
		}

		GameUtil.LoadHeadIcon(this.attrIcon, cfg.skillIcon, ViewID.Invaild);
		this.attrNameLabel.text = cfg.skillName;

		// A level-up is detected as lastLevel being below level. It decides both the delta text
		// and whether the two arrows appear.
		var isLevelUp = info.lastLevel < info.level;
		var levelUpSB = new System.Text.StringBuilder();

		// The cap shown is the lower of the main role's level and the highest configured level: a
		// role at 35 with a config cap of 50 shows 35.
		var maxLevel = Mathf.Min(GameData.MainRole.Level, CONFIG_TaoistMagic.TaoistMagicCfg.getMaxCfgLevel(info.taoistID));
		this.maxLevelNum.text = maxLevel.ToString();
		this.curLevelNum.text = info.level.ToString();

		// Attribute lines have the form "english: +value" joined by newlines with none after the
		// last. A null dictionary leaves the label empty.
		var attrNameDict = CONFIG_TaoistMagic.TaoistMagicCfg.GetAttrString(info.taoistID, info.level);
		if (attrNameDict == null) {
			this.attrName.text = string.Empty;
		} else {
			var lastAttrNameDict = CONFIG_TaoistMagic.TaoistMagicCfg.GetAttrString(info.taoistID, info.lastLevel);
			var attrSB = new System.Text.StringBuilder();
			var count = attrNameDict.Count;
			var index = 0;

			foreach (var kv in attrNameDict) {
				index++;
				var attrName = kv.Key;
				var attrValue = kv.Value;
				if (isLevelUp) {
					// An attribute missing at lastLevel counts as 0, so its whole current value is
					// shown as the gain.
					var lastValue = 0;
					if (lastAttrNameDict != null && lastAttrNameDict.ContainsKey(attrName)) {
						lastValue = lastAttrNameDict[attrName];
					}
					// Deltas are written in the same order and with the same separators as the
					// attribute lines, so each gain lines up with its attribute. For example, 30
					// now against 20 at lastLevel shows 10.
					levelUpSB.Append(attrValue - lastValue);
					if (index < count) {
						levelUpSB.Append("\n");
					}
				}
				var attrEName = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(attrName);
				attrSB.Append(attrEName.english).Append(": +").Append(attrValue);
				if (index < count) {
					attrSB.Append("\n");
				}
			}
			this.attrName.text = attrSB.ToString();
		}

		// Cost comes from config for the current level and entry id.
		var consume = CONFIG_TaoistMagic.TaoistMagicCfg.getConsumeCoin(info.taoistID, info.level);
		this.consumeNum.text = consume.ToString();
		// Red when the cost exceeds hasNum. For example, cost 500 against 300 held is red, and
		// cost 300 against 300 keeps the original colour.
		this.consumeNum.color = consume > hasNum ? Color.red : this.originColor;
		// Both arrows are hidden first so that a previous entry's level-up does not stay on screen
		// for an entry without one.
		this.levelArrow.gameObject.SetActive(false);
		this.attrArrow.gameObject.SetActive(false);
		if (isLevelUp) {
			this.levelArrow.gameObject.SetActive(true);
			this.curLevelOffsetNum.text = (info.level - info.lastLevel).ToString();
			this.attrArrow.gameObject.SetActive(true);
			this.attrOffsetNum.text = levelUpSB.ToString();
		}
	}

	/// <summary>
	/// curPageNum and openPage are 1-based page numbers. When curPageNum is past openPage, only an
	/// error is logged and the toggles are left as they were.
	/// </summary>
	private void UpdateToggle(int curPageNum, int openPage)
	{
		if (openPage >= curPageNum) {
			// i runs from 3 down to 1 and is the page number of toggleList[i - 1]. With openPage 2
			// and curPageNum 1, page 3 shows its lock, pages 1 and 2 hide theirs, and toggle 1 is
			// switched on.
			for (var i = this.toggleList.Count; i > 0; i--) {
				var toggle = this.toggleList[i - 1];
				if (toggle == null) {
					continue;
				}
				var isOpen = i <= openPage;
				// The lock indicator is a child named "lock"; toggles without one still get their
				// value set.
				var lockNode = toggle.gameObject.FindCom("lock");
				if (lockNode != null) {
					lockNode.SetActive(!isOpen);
				}
				if (i == curPageNum) {
					toggle.value = true;
				}
			}
		} else {
			GameDebug.LogError("open page num is wrong");
		}
	}

    #endregion initializations

    #region listeners

    private FRP.EventStreamPower<int> taoistItemClick;

	public FRP.IEventStream<int> TaoistItemClick { get { return taoistItemClick; } }

	/// <summary>
	/// The id comes from the cell callback set in UpdateDataAndUI.
	/// </summary>
	private void TaoistItemClicked(int taoistID)
	{
		taoistItemClick.FireNonNull(taoistID);
	}


	private FRP.EventStreamPower<bool> confirmBtnPress;

	private FRP.EventStreamPower<bool> confirmBtnClick;

	public FRP.IEventStream<bool> ConfirmBtnPress { get { return confirmBtnPress; } }

	public FRP.IEventStream<bool> ConfirmBtnClick { get { return confirmBtnClick; } }

	private void OnConfirmBtnPress(bool isPress)
	{
		this.confirmBtnPress.Fire(isPress);
	}

	private void OnConfirmBtnClick(bool isClick)
	{
		this.confirmBtnClick.Fire(isClick);
	}

	/// <summary>
	/// Unity calls this on both pause and resume. Either way any held confirm press ends with
	/// false, and DeactiveUpgrade fires only when pausing.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		this.confirmBtnPress.Fire(false);
		if (paused) {
			this.deactiveUpgrade.Fire();
		}
	}

	#endregion listeners

	#region publics
	#region IEnableStamp

	public void HideFloatTipView()
	{
		UIFloatTips.HideFolatTips();
	}

	#endregion IEnableStamp

	#endregion publics

	#region privates
	#region methods

	/// <summary>
	/// Destroys every queued copy, floating tips first and then effects, leaving both queues empty.
	/// </summary>
	private void ClearQueue()
	{
		while (floatQueue.Count > 0) {
			var queue = floatQueue.Dequeue();
			UnityEngine.Object.DestroyObject(queue);
		}

		while (effectQueue.Count > 0) {
			var queue = effectQueue.Dequeue();
			UnityEngine.Object.DestroyObject(queue);
		}
	}

	/// <summary>
	/// Called once per timer tick. Each queue loses its oldest copy only while it holds more than
	/// one, so three queued effects drop to two, then one, and the newest is kept.
	/// </summary>
	private void PutObjIntoCache()
	{
		if (floatQueue.Count > 1) {
			var go = floatQueue.Dequeue();
			UnityEngine.Object.DestroyObject(go);
		}

		if (effectQueue.Count > 1) {
			var go = effectQueue.Dequeue();
			UnityEngine.Object.DestroyObject(go);
		}
	}


	/// <summary>
	/// Negative values show nothing and play no sound. A value of 0 is treated as 1 for the config
	/// lookup.
	/// </summary>
	public void ShowFloatTip(int critical)
	{
		if (critical < 0)
		{
			return;
		}

		if (critical == 0)
		{
			critical = 1;
		}
		// Copies of the template objects found in BindElements are attached under the icon. They
		// are queued so the timer and ClearQueue can remove them.
		var effect = UnityEngine.Object.Instantiate(this._offset_bg_details_effect);
		if (effect != null)
		{
			effect.SetActive(true);     
			UIUtility.AddChildToTarget(attrIcon.gameObject, effect);    
			effectQueue.Enqueue(effect);
		}

		var floatItem = GameObject.Instantiate(this._offset_bg_details_Part_BaoJiZT);
		if (floatItem != null)
		{
            floatItem.SetActive(true);
            var sp = floatItem.FindThenScript<UISprite>("zt");
            var cfg = CONFIG_TaoistMagic.TaoistCriticalCfg.GetByKey(critical);
			// Without a TaoistCriticalCfg entry for the value, a fixed fallback sprite name is
			// used.
			sp.spriteName = cfg == null ? "ZT_xiulianchenggong" : cfg.spriteName;
			UIUtility.AddChildToTarget(attrIcon.gameObject, floatItem);
			floatQueue.Enqueue(floatItem);
		}

		SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_TaoistMagic_01.mp3", true);
	}

	#endregion methods
	#endregion privates

	/// <summary>
	/// Sets the static ViewID that UpdateDataAndUI passes to GetUIPrefab.
	/// </summary>
	public static void InitViewID()
	{
		BaseView<TaoistView, ITaoistView, ITaoistData>.ViewID = ViewID.TaosistView;
	}

    /// <summary>
    /// Paths are relative to the view's root object and are resolved in BindElements.
    /// </summary>
    const string attrNameStr = "offset/UpDetails";
    const string closeBtnStr = "offset/btn_back";
    const string scrollViewStr = "offset/Scroll View";
    const string attrGridStr = "offset/Scroll View/Grid";
    const string toogle_0Str = "offset/ButtonList/OneJieBtn";
    const string toogle_1Str = "offset/ButtonList/TwoJieBtn";
    const string lockBtn_2Str = "offset/ButtonList/TwoJieBtn/lock";
    const string toogle_2Str = "offset/ButtonList/ThreeJieBtn";
    const string lockBtn_3Str = "offset/ButtonList/ThreeJieBtn/lock";
    const string attrBGSpriteStr = "offset/bg_details";
    const string attrIconStr = "offset/bg_details/Icon_Details";
    const string attrNameLabelStr = "offset/bg_details/Label_Explain";
    const string _offset_bg_details_effectStr = "offset/bg_details/effect";
    const string _offset_bg_details_Part_BaoJiZTStr = "offset/bg_details/Part_BaoJiZT";
    const string maxLevelStr = "offset/LevelCap";
    const string maxLevelNumStr = "offset/LevelCap/Level1";
    const string curLevelStr = "offset/PracticeLevel";
    const string curLevelNumStr = "offset/PracticeLevel/Level2";
    const string levelArrowStr = "offset/UpPracticeLevel";
    const string curLevelOffsetNumStr = "offset/UpPracticeLevel/LevelValue";
    const string attrArrowStr = "offset/UpDetailsValue";
    const string attrOffsetNumStr = "offset/UpDetailsValue/DetailsValue";
    const string consumeLabelStr = "offset/PracticeCost/Label";
    const string consumeIconStr = "offset/PracticeCost/icon_gold";
    const string consumeNumStr = "offset/PracticeCost/moneyLabel";
    const string confirmBtnStr = "offset/Btn_Practice";
    const string confirmLabelStr = "offset/Btn_Practice/Label";

    #region View ProtectedFields

    UILabel attrName;
    UIButton closeBtn;
    UIScrollView scrollView;
    UIGrid attrGrid;
    UIToggle toogle_0;
    UIToggle toogle_1;
    UIButton lockBtn_2;
    UIToggle toogle_2;
    UIButton lockBtn_3;

    UISprite attrBGSprite;
    UITexture attrIcon;
    UILabel attrNameLabel;
    GameObject _offset_bg_details_effect;
    GameObject _offset_bg_details_Part_BaoJiZT;
    UILabel maxLevel;
    UILabel maxLevelNum;
    UILabel curLevel;
    UILabel curLevelNum;
    UISprite levelArrow;
    UILabel curLevelOffsetNum;
    UISprite attrArrow;
    UILabel attrOffsetNum;
    UILabel consumeLabel;
    UISprite consumeIcon;
    UILabel consumeNum;
    UIButton confirmBtn;
    UILabel confirmLabel;

    #endregion

    #region View ReactiveEvents
    FRP.EventStreamPower<UIButton> closeBtnEvt = null;
    FRP.EventStreamPower<UIToggle> toogle_0Evt = null;
    FRP.EventStreamPower<UIToggle> toogle_1Evt = null;
    FRP.EventStreamPower<UIButton> lockBtn_2Evt = null;
    FRP.EventStreamPower<UIToggle> toogle_2Evt = null;
    FRP.EventStreamPower<UIButton> lockBtn_3Evt = null;

    /// <summary>
    /// Closes the click streams opened in InitReactiveEvents and drops dip.
    /// </summary>
    protected override void ClearReactiveEvents()
    {
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
        toogle_0Evt = toogle_0Evt.CloseOnceNull();
        toogle_1Evt = toogle_1Evt.CloseOnceNull();
        lockBtn_2Evt = lockBtn_2Evt.CloseOnceNull();
        toogle_2Evt = toogle_2Evt.CloseOnceNull();
        lockBtn_3Evt = lockBtn_3Evt.CloseOnceNull();

        dip = null;
    }

    #endregion

    /// <summary>
    /// Each field is looked up by its path constant. Template objects are fetched as plain
    /// GameObjects with FindCom, the rest as typed components.
    /// </summary>
    protected override void BindElements()
    {
        var self = this.gameObject;
        this.attrName = self.FindThenScript<UILabel>(attrNameStr);
        this.closeBtn = self.FindThenScript<UIButton>(closeBtnStr);
        this.scrollView = self.FindThenScript<UIScrollView>(scrollViewStr);
        this.attrGrid = self.FindThenScript<UIGrid>(attrGridStr);
        this.toogle_0 = self.FindThenScript<UIToggle>(toogle_0Str);
        this.toogle_1 = self.FindThenScript<UIToggle>(toogle_1Str);
        this.lockBtn_2 = self.FindThenScript<UIButton>(lockBtn_2Str);
        this.toogle_2 = self.FindThenScript<UIToggle>(toogle_2Str);
        this.lockBtn_3 = self.FindThenScript<UIButton>(lockBtn_3Str);
        this.attrBGSprite = self.FindThenScript<UISprite>(attrBGSpriteStr);
        this.attrIcon = self.FindThenScript<UITexture>(attrIconStr);
        this.attrNameLabel = self.FindThenScript<UILabel>(attrNameLabelStr);
        this._offset_bg_details_effect = self.FindCom(_offset_bg_details_effectStr);
        this._offset_bg_details_Part_BaoJiZT = self.FindCom(_offset_bg_details_Part_BaoJiZTStr);
        this.maxLevel = self.FindThenScript<UILabel>(maxLevelStr);
        this.maxLevelNum = self.FindThenScript<UILabel>(maxLevelNumStr);
        this.curLevel = self.FindThenScript<UILabel>(curLevelStr);
        this.curLevelNum = self.FindThenScript<UILabel>(curLevelNumStr);
        this.levelArrow = self.FindThenScript<UISprite>(levelArrowStr);
        this.curLevelOffsetNum = self.FindThenScript<UILabel>(curLevelOffsetNumStr);
        this.attrArrow = self.FindThenScript<UISprite>(attrArrowStr);
        this.attrOffsetNum = self.FindThenScript<UILabel>(attrOffsetNumStr);
        this.consumeLabel = self.FindThenScript<UILabel>(consumeLabelStr);
        this.consumeIcon = self.FindThenScript<UISprite>(consumeIconStr);
        this.consumeNum = self.FindThenScript<UILabel>(consumeNumStr);
        this.confirmBtn = self.FindThenScript<UIButton>(confirmBtnStr);
        this.confirmLabel = self.FindThenScript<UILabel>(confirmLabelStr);
    }

    /// <summary>
    /// Wraps each button and toggle in a click stream exposed under Output Events. The toggle
    /// streams also feed DeactiveUpgrade through LateInitReactiveEvents.
    /// </summary>
    protected override void InitReactiveEvents()
    {
        this.closeBtnEvt = this.closeBtn.GetClickEvt();
        this.toogle_0Evt = this.toogle_0.GetClickEvt();
        this.toogle_1Evt = this.toogle_1.GetClickEvt();
        this.lockBtn_2Evt = this.lockBtn_2.GetClickEvt();
        this.toogle_2Evt = this.toogle_2.GetClickEvt();
        this.lockBtn_3Evt = this.lockBtn_3.GetClickEvt();

        this.dip = this.closeBtnEvt.AdhereStream();
    }

    #region Output Events

    public FRP.IEventStream<UIButton> OncloseBtnClick { get { return closeBtnEvt; } }
    public FRP.IEventStream<UIToggle> Ontoogle_0Click { get { return toogle_0Evt; } }
    public FRP.IEventStream<UIToggle> Ontoogle_1Click { get { return toogle_1Evt; } }
    public FRP.IEventStream<UIButton> OnlockBtn_2Click { get { return lockBtn_2Evt; } }
    public FRP.IEventStream<UIToggle> Ontoogle_2Click { get { return toogle_2Evt; } }
    public FRP.IEventStream<UIButton> OnlockBtn_3Click { get { return lockBtn_3Evt; } }
    #endregion

    /// <summary>
    /// Maps the explicit ICloseableView.OnClose onto the view's own OnClose stream.
    /// </summary>
    FRP.IEventStream<object> FRP.ICloseableView.OnClose { get { return OnClose; } }

}
