/*
 * Draws one daily task activity: a title block with a countdown, and a scrollable grid of task
 * rows. InitView loads the prefabs once and must run before UpdateView. UpdateView stores the
 * item, refreshes the title, sorts and redraws the rows, then resets the scroll. Each row shows
 * progress, a reward that a server override can replace, and one button that either claims the
 * reward or jumps to another view. HideAllSubItem returns the rows to the pool and hides both
 * roots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityDailyTypeItemView : IActivityItemView {
	private ActivityDailyTypeItem baseItem;

	private bool hasLoadedPrefabs;
	private List<GameObject> subItemGOCacheList = new List<GameObject>();

	private GameObject containerGO;
	private GameObject containerGrid;
	private GameObject titleGO;

	private UILabel activityTitle;
	private UILabel activityDesc;
	private UILabel activityTimeCD;
	private UITexture titleBg;
	private GameObject headDescGO;
	private GameObject topBG;

	public void InitView(GameObject toggleTitleNode, GameObject contentNode) {
		InitGameObject(toggleTitleNode, contentNode);
		titleGO.SetActive(true);
		containerGO.SetActive(true);
	}

	public void ShowAllSubItem() {
		titleGO.gameObject.SetActive(true);
		containerGO.gameObject.SetActive(true);
	}

	private void InitGameObject(GameObject toggleTitleNode, GameObject contentNode) {
		// Prefabs load only once, so repeated InitView calls just reactivate the roots.
		if (hasLoadedPrefabs) return;
		var containerAsset =
			AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_SubItemContainer.prefab",
				typeof(GameObject), false) as GameObject;
		var titleAsset =
			AssetManager.Instance.LoadRes(
				"Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject),
				false) as GameObject;
		containerGO = ActivityUtil.AddPrefabToTarget(contentNode, containerAsset);
		containerGrid = containerGO.FindCom("offset/ScrollView/Grid");
		titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titleAsset);
		titleGO.AddComponent<ActivityTimeCD>();
		BindElements();
		hasLoadedPrefabs = true;
	}

	private void BindElements() {
		activityTitle = titleGO.FindCom("bg_Title/Title").GetComponent<UILabel>();
		activityDesc = titleGO.FindCom("Label_explain2").GetComponent<UILabel>();
		activityTimeCD = titleGO.FindCom("bg_time/time").GetComponent<UILabel>();
		titleBg = titleGO.FindCom("BG").GetComponent<UITexture>();
		headDescGO = titleGO.FindCom("Label_explain1");
		topBG = titleGO.FindCom("bg_Title/TitleBg");
	}

	public void HideAllSubItem() {
		ActivityUtil.PartItemInCacheListToPool(subItemGOCacheList);
		if (titleGO != null) titleGO.SetActive(false);
		if (containerGO != null) containerGO.SetActive(false);
	}

	public void UpdateView(IActivityItem item) {
		baseItem = item as ActivityDailyTypeItem;
		UpdateTitle();
		UpdateSubItems();
		// The scroll position is reset after the rows are rebuilt, so the re-sorted list is shown
		// from its start again.
		containerGO.FindCom("offset/ScrollView").GetComponent<UIScrollView>().ResetPosition();
	}

	public void UpdateWhenDataChange(IActivityItem item) {
		UpdateView(item);
	}

	private void UpdateSubItems() {
		// With no sub item list, an error is logged and the rows already shown are left as they
		// are.
		if (baseItem.SubItemList == null) {
			GameDebug.LogError("子活动列表为空");
			return;
		}

		ActivityUtil.PartItemInCacheListToPool(subItemGOCacheList); // 所有的子活动item放进缓存池
		// Rows not yet taken come before taken ones. Within each group, claimable rows come first,
		// and ties fall to Cfg.Sort ascending. For example, an untaken claimable row, an untaken
		// unclaimable row with sort 1 and a taken row with sort 0 are listed in that order.
		Comparison<ActivityDailyTypeSubItem> sorter = delegate(ActivityDailyTypeSubItem arg1,
			ActivityDailyTypeSubItem arg2) {
			if (arg1.Taken && !arg2.Taken) return 1;
			if (!arg1.Taken && arg2.Taken) return -1;
			if (arg1.CanTake && !arg2.CanTake) return -1;
			if (!arg1.CanTake && arg2.CanTake) return 1;
			return SortUtil.CompareAscending(arg1.Cfg.Sort,
				arg2.Cfg.Sort);
		};

		// The sort reorders the item's own list in place, so SubItemList keeps this order
		// afterwards.
		baseItem.SubItemList.Sort(sorter);
		for (var i = 0; i < baseItem.SubItemList.Count; ++i) {
			UpdateSubItem(baseItem.SubItemList[i], i);
		}
	}

	private void UpdateSubItem(ActivityDailyTypeSubItem anItem, int index) {
		var subItemGO = ActivityUtil.GetSubItemGOFromCache(index, subItemGOCacheList, containerGrid,
			"Assets/UIPrefab/MainCity/Activity/Part_CommondItem.prefab");
		SetSubItemTitle(anItem, subItemGO);
		SetSubItemBtnDelegate(anItem, subItemGO);
		// A non-empty server reward override for the activity cfg id, the row cfg id and the
		// version replaces the table's GiftId.
		var result = ActivityModifyDataHolder.Instance.GetActivityReward(baseItem.CfgId, anItem.CfgId,
			baseItem.Cfg.Version);
		if (string.IsNullOrEmpty(result)) {
			ActivityUtil.SetSubItemReward(anItem.Cfg.GiftId,
				subItemGO);
		}
		else {
			ActivityUtil.SetSubItemReward(result,
				subItemGO);
		}
	}

	private void SetSubItemTitle(ActivityDailyTypeSubItem subItem, GameObject subItemGO) {
		var detailLabel = subItemGO.FindCom("Label_Details").GetComponent<UILabel>();
		detailLabel.text = string.Format(subItem.Cfg.Title, subItem.Cfg.Count);
	}

	private void SetSubItemBtnDelegate(ActivityDailyTypeSubItem subItem, GameObject subItemGO) {
		var btnSprite = subItemGO.FindCom("btn_duihuan").GetComponent<UIButton>();
		var finishBg = subItemGO.FindCom("btn_duihuan/bg_finish");
		var unfinishedBg = subItemGO.FindCom("btn_duihuan/bg_unfinished");
		var btnLabel = subItemGO.FindCom("btn_duihuan/Label").GetComponent<UILabel>();
		var hasReceiveSp = subItemGO.FindCom("HasReceive");
		var finishCounts = subItemGO.FindCom("finish_counts").GetComponent<UILabel>();

		// A row is claimable once progress reaches the target: 3 of 3 is claimable, while 2 of 3
		// is not.
		var canReceive = subItem.Count >= subItem.Cfg.Count;
		EventDelegate.Callback receive = delegate() {
			ActivityMainLogic.Instance.SendGainReqDaily(baseItem.CfgId, subItem.Cfg.Id.ToString(),
				subItem.Cfg.GiftId);
		};

		EventDelegate.Callback goTo = delegate() { GotoUtil.GoToView(subItem.Cfg.GoToType); };

		// The button has one action. A claimable row sends the gain request with the activity cfg
		// id, the row id and the gift id; any other row jumps via its GoToType.
		var clickDele = canReceive ? receive : goTo;
		var goToStr = CodeChineseHelper.instance.GetCfg("255").Text;
		var receiveStr = CodeChineseHelper.instance.GetCfg("256").Text;
		// The button is grayed and unclickable only when the row can't be claimed and has no jump
		// target. In that case the label still shows the claim text.
		var shouldGray = subItem.Cfg.GoToType == GoToType.NONE && !canReceive;

		GameUtil.GrayTexOrSprite(finishBg, shouldGray);
		btnSprite.GetComponent<BoxCollider>().enabled = (!shouldGray);
		GameUtil.GrayTexOrSprite(unfinishedBg, shouldGray);
		finishBg.SetActive(canReceive);
		unfinishedBg.SetActive(!canReceive);

		if (shouldGray) {
			btnLabel.text = receiveStr;
		}
		else {
			btnLabel.text = canReceive ? receiveStr : goToStr;
		}

		// Progress is capped at the target, so 7 done out of 5 reads 5/5.
		finishCounts.text = string.Format("{0}/{1}",
			subItem.Count > subItem.Cfg.Count ? subItem.Cfg.Count : subItem.Count, subItem.Cfg.Count);

		// Taken rows hide the progress and the button, and show the received mark instead.
		finishCounts.gameObject.SetActive(!subItem.Taken);
		btnSprite.gameObject.SetActive(!subItem.Taken);

		hasReceiveSp.SetActive(subItem.Taken);

		// A handler is bound only to a button that is active in the hierarchy, so taken rows and
		// rows under an inactive parent get none.
		if (btnSprite.gameObject.activeInHierarchy)
			GameFramework.UIUtility.SetButtonEventDelegate(btnSprite, clickDele, true);
	}

	public void UpdateTitle() {
		headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
		activityDesc.text = baseItem.Cfg.TitleBG;
		activityTitle.text = baseItem.Cfg.BgTitle;
		titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);
		topBG.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.BgTitle));
		// A server time override for this cfg id and version wins over the table times, which
		// matches Open().
		long start, end;
		if (ActivityModifyDataHolder.Instance.GetActivityTime(baseItem.CfgId, baseItem.Cfg.Version, out start,
			    out end)) {
			ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(),
				start, end);
		}
		else {
			ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(),
				baseItem.Cfg.StartTime, baseItem.Cfg.EndTime);
		}
	}
}
