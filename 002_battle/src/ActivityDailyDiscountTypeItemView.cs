/*
 * Draws one daily-discount activity: a title block with a countdown under the toggle node, and a
 * goods grid under the content node. InitView must run before UpdateView, because the prefab roots
 * and label bindings it creates are used without null checks. UpdateView stores the item,
 * refreshes the title and then redraws the goods rows. HideAllSubItem deactivates the cached rows
 * and both roots but keeps them for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityDailyDiscountTypeItemView : IActivityItemView {
	private ActivityDailyDiscountTypeItem baseItem;

	private bool hasLoadedPrefabs;
	private List<GameObject> subItemGOCacheList = new List<GameObject>();

	private GameObject containerGO;
	private GameObject titleGO;

	private UILabel activityTitle;
	private UILabel activityDesc;
	private UILabel activityTimeCD;
	private UITexture titleBg;
	private GameObject headDescGO;
	private GameObject topBg;

	public void InitView(GameObject toggleTitleNode, GameObject contentNode) {
		InitGameObjects(toggleTitleNode, contentNode);
		containerGO.SetActive(true);
		titleGO.SetActive(true);
	}

	public void ShowAllSubItem() {
		titleGO.gameObject.SetActive(true);
		containerGO.gameObject.SetActive(true);
	}

	public void InitGameObjects(GameObject toggleTitleNode, GameObject contentNode) {
		// Prefabs load only once, so later InitView calls just reactivate the existing roots.
		if (hasLoadedPrefabs) return;
		var containerAsset =
			AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/UI_HappyBuy.prefab",
				typeof(GameObject), false) as GameObject;
		var titleAsset =
			AssetManager.Instance.LoadRes(
				"Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject),
				false) as GameObject;
		containerGO = ActivityUtil.AddPrefabToTarget(contentNode, containerAsset);
		titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titleAsset);
		// UpdateTitle later reads this component from titleGO to drive the countdown.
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
		topBg = titleGO.FindCom("bg_Title/TitleBg");
	}

	/// <summary>
	/// The null checks let this run before InitView. Cached rows are only hidden, so UpdateSubItems
	/// can reuse them.
	/// </summary>
	public void HideAllSubItem() {
		foreach (var subITemGO in subItemGOCacheList) {
			subITemGO.SetActive(false);
		}

		if (containerGO != null) containerGO.SetActive(false);
		if (titleGO != null) titleGO.SetActive(false);
	}

	public void UpdateView(IActivityItem countTypeItem) {
		baseItem = countTypeItem as ActivityDailyDiscountTypeItem;
		UpdateTitle();
		UpdateSubItems();
	}

	public void UpdateWhenDataChange(IActivityItem item) {
		UpdateView(item);
	}

	public string Icon {
		get {
			return string.Empty;
		}
	}

	private void UpdateTitle() {
		// The description line and the title backing are hidden when their table text is empty.
		headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
		activityDesc.text = baseItem.Cfg.TitleBG;
		activityTitle.text = baseItem.Cfg.BgTitle;
		titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);
		topBg.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.BgTitle));
		long start, end;
		// A server time override for this cfg id and version wins over the table times, which
		// matches Open().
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

	private void UpdateSubItems() {
		// Every cached row is hidden first, so rows left over from a longer list stay hidden.
		for (var i = 0; i < subItemGOCacheList.Count; ++i) {
			subItemGOCacheList[i].SetActive(false);
		}

		var subItemList = baseItem.SubItemList;

		// With no sub item list, an error is logged and all rows stay hidden.
		if (subItemList == null) {
			GameDebug.LogError("子活动列表为空");
			return;
		}

		for (var i = 0; i < subItemList.Count; ++i) {
			var subItem = subItemList[i];
			UpdateAnItem(i, subItem);
		}
	}

	private void UpdateAnItem(int index, ActivityDailyDiscountTypeSubItem subItem) {
		var containerTrans = containerGO.FindCom("offset/Scroll View/Grid");
		var tipLabel = containerGO.FindCom("offset/Tips").GetComponent<UILabel>();
		var tipsText = string.Empty;
		// An IsRefresh of 0 selects the not-refresh tip, and any other value selects the refresh
		// tip. The tip is rewritten for each row.
		if (baseItem.Cfg.IsRefresh == 0) {
			tipsText = ChineseCfgHelper.instance.GetString("DiscountNotRefreshTips");
		}
		else {
			tipsText = ChineseCfgHelper.instance.GetString("DiscountRefreshTips");
		}

		tipLabel.text = tipsText;
		// Row i is fetched through the cache list, using the grid as parent and the goods-row
		// prefab path.
		var subItemGO = ActivityUtil.GetSubItemGOFromCache(index, subItemGOCacheList, containerTrans,
			"Assets/UIPrefab/MainCity/Activity/Part_HappyBuyItem.prefab");
		var component = subItemGO.ReuseOrAdd<ActivityDailyDiscountComponent>();
		component.UpdateData(baseItem, subItem);
		// The grid is repositioned after each row, so the layout is redone once per row.
		containerTrans.GetComponent<UIGrid>().Reposition();
	}
}
