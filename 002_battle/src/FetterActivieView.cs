/*
 * Shows a popup listing the fetters passed in through ViewData and builds one row per fetter once
 * the background scale tween has had time to play. Show opens or queues the view and runs the
 * caller's InitView. Each show marks the fetters as seen in FetterIdChangeMgr, clears old rows and
 * starts a delay. When the delay ends, rows are added, and each fetter is dispatched by type to
 * fill its two head slots and its texts. Hiding clears the rows and stops a pending delay.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class FetterActivieView : UIBaseView
{
	private UIButton buttonClose;
	private UIGrid gridContainer;
	private UIScrollView scrollView;
	private TweenScale bgScale;
	
	private List<IBaseFetter> fetters;
	
	private TweenPosition tweenPos;
	
	public FetterActivieView() { }
	
	/// <summary>
	/// Opens the view either directly or queued in the popup list. InitView runs on the instance
	/// ShowView returns; in the popup list the show callback runs it when the list shows the view,
	/// and here only for a view already showing, which the list does not show again. The callback
	/// runs again when the view is recovered, so InitView must tolerate repeat calls.
	/// </summary>
	public static void Show(Action<FetterActivieView> InitView, ViewData viewData, bool toPopupList = false)
	{
		UIActiveEvent onShowCallback = (View activeView) => 
		{
			if (activeView) 
			{
				InitView(activeView as FetterActivieView);
			}
		};
		FetterActivieView view = null;
		// This is read before the show or create call, so it reflects whether the view was already
		// up before this request.
		bool showing = UIManager.Instance.IsOnShowing(ViewID.UI_FetterActive);
		if (toPopupList)
		{
			view = UIManager.Instance.CreateViewToPopupList<FetterActivieView>(ViewID.UI_FetterActive, viewData, onShowCallback);
		}
		else
		{
			view = UIManager.Instance.ShowView<FetterActivieView>(ViewID.UI_FetterActive,viewData, onShowCallback);
		}
		
		if (!toPopupList || showing)
		{
			InitView(view);
		}
	}
	
	public void UpdateView()
	{
		// 改变数据状态，表示已经显示
		FetterShowed();
		
		buttonClose.gameObject.SetActive(false);
		ClearGameObject();
		
		// From and to are the same position, so this tween moves nothing and only acts as a timer.
		// A new one is added on each show, and the field keeps the latest.
		tweenPos = bgScale.gameObject.AddComponent<TweenPosition>();
		
		// For example, a background scale of 0.25 seconds gives a 0.55 second delay before the
		// rows appear.
		float bgDelayTime = 0.3f + bgScale.duration;
		
		tweenPos.from = bgScale.transform.localPosition;
		tweenPos.to = bgScale.transform.localPosition;
		tweenPos.duration = bgDelayTime;
		
		tweenPos.SetOnFinished(() =>
		{
			WaitEffectFinishShow();
			
			// This destroys whichever tween the field holds once the rows are built, so finished
			// timers do not pile up on the background.
			GameObject.Destroy(tweenPos);
		});
	}
	
	/// <summary>
	/// Sets the active-view flag on every change entry matching a listed fetter, which makes
	/// CanShowInActiveView return false for them.
	/// </summary>
	private void FetterShowed()
	{
		for (int i = 0; i < fetters.Count; i++)
		{
			FetterIdChangeMgr.Instance.ShowedInActiveView(fetters[i].FetterId());
		}
	}
	
	/// <summary>
	/// Runs when the timer finishes. It re-enables closing, then adds one pooled row per fetter and
	/// fills the head icons before the texts.
	/// </summary>
	private void WaitEffectFinishShow()
	{
		buttonClose.gameObject.SetActive(true);
		for (int i = 0; i < fetters.Count; i++)
		{
			GameObject act = UIUtility.AddChildToTarget(gridContainer.gameObject,
				UIPoolManager.Instance.GetUIPrefab(FettersHelper.fetterActivePrefab, ViewID.UI_FetterActive));
			
			SetFetterInfoByType(act, fetters[i]);
			
			SetFetterDesc(act, fetters[i]);
		}
		
		// Lays out the newly added rows and moves the scroll view back to its starting position.
		gridContainer.repositionNow = true;
		scrollView.ResetPosition();
	}
	
	/// <summary>
	/// The name line reads, for example, "Name Lv.3". The current attribute text and the next
	/// level's text (or the full-level text) are each colour-wrapped.
	/// </summary>
	private void SetFetterDesc(GameObject act, IBaseFetter anFetter)
	{
		UILabel labelName = act.FindCom("Label").GetComponent<UILabel>();
		UILabel labelAttr = act.FindCom("Bg/table/Label1").GetComponent<UILabel>();
		UILabel labelDesc = act.FindCom("Bg/table/Label2").GetComponent<UILabel>();
		
		UITable uiTable = act.FindCom("Bg/table").GetComponent<UITable>();
		
		
		string strName = string.Format("{0} Lv.{1}",anFetter.FetterName(), anFetter.FetterLv());
		
		labelName.text = strName;
		labelAttr.text = SetColor("[FF7200]", anFetter.FetterAttrDesc());
		labelDesc.text = SetColor("[898989]", anFetter.NextFetterDesc());
		
		// The labels change height with their text, so the table is laid out again after all three
		// are set.
		uiTable.Reposition();
	}
	
	/// <summary>
	/// For example, ("[898989]", "abc") gives "[898989]abc[-]", where [-] closes the NGUI colour.
	/// </summary>
	private string SetColor(string color, string str)
	{
		return string.Format("{0}{1}{2}", color, str, "[-]");
	}
	
	/// <summary>
	/// The as casts pick the matching SetFetterInfo overload at compile time. Any fetter type not
	/// listed here leaves the row's head slots empty.
	/// </summary>
	private void SetFetterInfoByType(GameObject act, IBaseFetter anFetter)
	{
		switch (anFetter.GetFetterType())
		{
			case FetterType.HeroAndHero:
				SetFetterInfo(act, anFetter as FetterHeroAndHero);
				break;
			case FetterType.HeroAndMagic:
				SetFetterInfo(act, anFetter as FetterHeroAndMagic);
				break;
			case FetterType.HeroAndFixEquip:
				SetFetterInfo(act, anFetter as FetterHeroAndFixEquip);
				break;
		}
	}
	
	/// <summary>
	/// The hero side is always the main role, found by its model id and star level. The other side
	/// shows the first MagicIds entry, parsed as an integer id.
	/// </summary>
	private void SetFetterInfo(GameObject act, FetterHeroAndMagic magicFetter)
	{
		tagPlayerData player = NSGameData.GameData.MainRole;
		
		CONFIG_role.RoleCfg heroCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(player.ModelID, player.StarLevel);
		
		PartFettersHeroItem HeroIcon = UIUtility.AddChildToTarget(act.FindCom("PART_Head/Hero"),
			UIPoolManager.Instance.GetUIPrefab(FettersHelper.fetterHeroPrefab, ViewID.UI_FetterActive)).AddComponent<PartFettersHeroItem>();
		
		SetHeroIcon(HeroIcon, false, heroCfg.battleIcon, player.QualityId, player.Name, player.Star, player.Level);
		
		GameObject other = UIUtility.AddChildToTarget(act.FindCom("PART_Head/Other"),
			UIPoolManager.Instance.GetUIPrefab(FettersHelper.fetterMagicPrefab, ViewID.UI_FetterActive));
		
		SetMagicIcon(other, Int32.Parse(magicFetter.MagicIds[0]), magicFetter);
	}
	
	/// <summary>
	/// The level comes from the item's magic-level attribute; when that attribute is null, the
	/// configured SubConditionLv is shown instead. The whole icon is grayed while the fetter is
	/// inactive.
	/// </summary>
	private void SetMagicIcon(GameObject magicItem, int magicId, FetterHeroAndMagic magicFetter)
	{
		PartFettersMagicItem magicIcon = magicItem.AddComponent<PartFettersMagicItem>();
		
		tagItemData item = FettersHelper.GetMagicItemByModelId(magicId);
		
		bool gray = !magicFetter.IsActive();
		
		BaseItemCfg bic = ItemCfgHelper.instance.GetConfig(magicId);
		
		string lv = item.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level);
		
		int level = null == lv ? magicFetter.Cfg.SubConditionLv() : int.Parse(lv);
		
		magicIcon.SetIcon(bic.icon);
		magicIcon.SetName(bic.name);
		magicIcon.SetQuality(BaseQualityInfo.Instance(bic.quality, QualityInfoType.COMMON).GetColortBG());
		magicIcon.SetLevel(level);
		
		magicIcon.GrayAll(gray);
	}
	
	private void SetFetterInfo(GameObject act, FetterHeroAndFixEquip equipFetter)
	{
		// Unlike the magic case, the hero here is the owner of the configured HeroModelID, not the
		// main role.
		tagRoleData tagHero = NSGameData.GameData.Instance.GetHeroByModelID(equipFetter.Cfg.HeroModelID);
		
		CONFIG_role.RoleCfg heroCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(tagHero.ModelID, tagHero.StarLevel);
		
		PartFettersHeroItem HeroIcon = UIUtility.AddChildToTarget(act.FindCom("PART_Head/Hero"),
			UIPoolManager.Instance.GetUIPrefab(FettersHelper.fetterHeroPrefab, ViewID.UI_FetterActive)).AddComponent<PartFettersHeroItem>();
		
		SetHeroIcon(HeroIcon, false, heroCfg.battleIcon, tagHero.QualityId, tagHero.Name, tagHero.Star, tagHero.Level);
		
		GameObject otherEquip = UIUtility.AddChildToTarget(act.FindCom("PART_Head/Other"),
			UIPoolManager.Instance.GetUIPrefab(FettersHelper.fetterFixEquipPrefab, ViewID.UI_FetterActive));
		
		SetFixEquipIcon(otherEquip, equipFetter);
	}
	
	/// <summary>
	/// Level, star and quality come from Norm, which is the hero's equipment item matching the
	/// config. This icon is never grayed.
	/// </summary>
	private void SetFixEquipIcon(GameObject fixEquipItem, FetterHeroAndFixEquip fixEquipFetter)
	{
		PartFettersFixEquipItem equipIcon = fixEquipItem.AddComponent<PartFettersFixEquipItem>();
		
		FixEquipCfg fixEquipCfg = fixEquipFetter.FixEquipCfg;
		
		equipIcon.SetIcon(fixEquipCfg.IconId);
		equipIcon.SetName(fixEquipCfg.Name);
		equipIcon.SetLevel(fixEquipFetter.Norm.Level);
		equipIcon.SetStar(fixEquipFetter.Norm.Star);
		equipIcon.SetQuality(fixEquipFetter.Norm.Quality);
		equipIcon.GrayAll(false);
	}
	
	/// <summary>
	/// The two heroes are the first two entries of fettersHeroId. Both icon slots are added before
	/// the null check, so an unknown hero leaves them added but unfilled.
	/// </summary>
	private void SetFetterInfo(GameObject act, FetterHeroAndHero heroFetter)
	{
		List<int> fHeroIdList = FettersHelper.ParseStr2List(heroFetter.GetFetterBaseCfg().fettersHeroId);
		
		tagRoleData dataFirst = NSGameData.GameData.Instance.GetHeroByModelID(fHeroIdList[0]);
		tagRoleData dataSecond = NSGameData.GameData.Instance.GetHeroByModelID(fHeroIdList[1]);
		
		PartFettersHeroItem heroFirst = UIUtility.AddChildToTarget(act.FindCom("PART_Head/Hero"),
			UIPoolManager.Instance.GetUIPrefab(FettersHelper.fetterHeroPrefab, ViewID.UI_FetterActive)).AddComponent<PartFettersHeroItem>();
		
		PartFettersHeroItem heroSecond = UIUtility.AddChildToTarget(act.FindCom("PART_Head/Other"),
			UIPoolManager.Instance.GetUIPrefab(FettersHelper.fetterHeroPrefab, ViewID.UI_FetterActive)).AddComponent<PartFettersHeroItem>();
		
		if (dataFirst == null || dataSecond == null)
		{
			return;
		}
		
		SetHeroIcon(heroFirst, false, dataFirst.ImageName, dataFirst.QualityId, dataFirst.Name, dataFirst.Star, dataFirst.Level);
		SetHeroIcon(heroSecond, false, dataSecond.ImageName, dataSecond.QualityId, dataSecond.Name, dataSecond.Star, dataSecond.Level);
	}
	
	private void SetHeroIcon(PartFettersHeroItem heroGO, bool isGray, string image, string quality, string name, int star, int lv)
	{
		heroGO.SetIcon(image, isGray);
		heroGO.SetQuality(SpriteUtil.GetHeroQuality(quality), isGray);
		heroGO.SetName(name, isGray);
		heroGO.SetStar(star, isGray);
		heroGO.SetLevel(lv);
	}
	
	/// <summary>
	/// Called on show before the timer starts and again on hide, so rows from an earlier show never
	/// accumulate.
	/// </summary>
	private void ClearGameObject()
	{
		GameUtil.DeleteAllChild(gridContainer.transform);
	}

	protected override void InitViewProperty()
	{
		base.InitViewProperty();
		SetPopupViewProperty();
		
        ShowMode = UIViewShowMode.ExtenalStandalone;
        LevelPriority = GameUtil.GetViewLevelPriority(ViewID.UI_FetterActive);
	}
	
	protected override void InitData(ViewData viewData)
	{
		base.InitData(viewData);
		// The as cast gives null when viewData.data is anything other than a List<IBaseFetter>.
		fetters = viewData.data as List<IBaseFetter>;
	}
	
	protected override void OnHideView(Action callbackAction = null)
	{
		base.OnHideView(callbackAction);
		ClearGameObject();
		// Destroying the timer here means a view hidden before the delay ends does not build rows
		// afterwards.
		GameObject.Destroy(tweenPos);
	}
	
	protected override void OnShowView()
	{
		base.OnShowView();
		UpdateView();
	}

	/// <summary>
	/// These paths must match the prefab hierarchy. The duration of bgScale drives the row delay.
	/// </summary>
	protected override void OnBindViewElements()
    {
		base.OnBindViewElements();
		
		buttonClose = this.gameObject.FindCom("closeBt").GetComponent<UIButton>();
		gridContainer = this.gameObject.FindCom("Scroll View/Grid").GetComponent<UIGrid>();
		scrollView = this.gameObject.FindCom("Scroll View").GetComponent<UIScrollView>();
		
		bgScale = this.gameObject.FindThenScript<TweenScale>("ZT/BG");
	}
	
	/// <summary>
	/// The view only hands this delegate to the close button; what closing does is left to the
	/// caller.
	/// </summary>
	public void OnButtonCloseClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(buttonClose, callback);
	}
}
