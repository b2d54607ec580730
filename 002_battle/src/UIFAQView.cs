/*
 * Popup FAQ panel that shows question-and-answer entries for one category at a time. When elements
 * are bound, it finds its buttons, table and scroll view by fixed child paths and routes each
 * category button to a handler. Each handler asks FAQLogic for the entries of one FAQType and
 * passes them to BindingData. BindingData fills the table's children in order, reusing existing
 * children or creating pooled prefab instances, then hides the leftovers and re-lays out the list.
 * Each time the view is shown it opens on the hot-question category.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class UIFAQView : UIBaseView {
	private Transform tFAQView;
	private GameObject btnHotQuestion;
	private GameObject btnHeroFeed;
	private GameObject btnGameSystemIntroduce;
	private GameObject btnEquipmentItem;
	private GameObject btnClose;

	private UITable FAQList;
	private UIScrollView FAQScrollView;

	private string faqItem = "Assets/UIPrefab/MainCity/ClientSetting/Part_FAQ.prefab";

	/// <summary>
	/// Rebuilt on every bind, holding the items currently shown in table order.
	/// </summary>
	private List<FAQItem> faqItems = new List<FAQItem>();


	public UIFAQView () {

	}

	public static UIFAQView Show() {
		//打开界面
		UIManager.Instance.ShowView<UIFAQView>(ViewID.UI_FAQ);
		return uiManager.GetView(ViewID.UI_FAQ) as UIFAQView;
	}

	protected override void InitViewProperty() {
		base.InitViewProperty();

		SetPopupViewProperty();

		ShowMode = UIViewShowMode.ExtenalStandalone;
	}

	protected override void OnBindViewElements() {
		base.OnBindViewElements();

		tFAQView = transform;
		btnHotQuestion = tFAQView.Find ("offset/Table/Hot").gameObject;
		btnHeroFeed = tFAQView.Find ("offset/Table/Hero").gameObject;
		btnGameSystemIntroduce = tFAQView.Find ("offset/Table/Play").gameObject;
		btnEquipmentItem = tFAQView.Find ("offset/Table/Equipment").gameObject;

		btnClose = tFAQView.Find("offset/Btn_Close").gameObject;


		FAQList = tFAQView.Find ("offset/Scroll View/Grid").GetComponent<UITable> ();
		FAQScrollView = tFAQView.Find ("offset/Scroll View").GetComponent<UIScrollView> ();

		btnClose.GetComponent<UIButton>().SetClickEvent(OnCloseClick);
		btnHotQuestion.GetEvtListener().onClick = SetHotQuestionClick;
		btnHeroFeed.GetEvtListener().onClick = SetHeroFeedClick;
		btnGameSystemIntroduce.GetEvtListener().onClick = SetGameSystemIntroduce;
		btnEquipmentItem.GetEvtListener().onClick = SetEquipmentItem;
	}

	protected override void OnShowView () {
		base.OnShowView ();

		// The click handlers ignore their argument, so null is passed to load the default
		// category.
		SetHotQuestionClick (null);
	}


	public void OnCloseClick() {
		//关闭界面
		uiManager.CloseView(ID);
		
	}

	public void SetHotQuestionClick(GameObject obj) {
		List<CONFIG_FAQ.faq> list =  FAQLogic.GetInstance().FilterFAQByType (FAQType.FAQ_HOT_QUESTION);
		BindingData (list);
	}

	public void SetHeroFeedClick(GameObject obj) {
		List<CONFIG_FAQ.faq> list =  FAQLogic.GetInstance().FilterFAQByType (FAQType.FAQ_HERO_FEED);
		BindingData (list);
	}

	public void SetGameSystemIntroduce(GameObject obj) {
		List<CONFIG_FAQ.faq> list =  FAQLogic.GetInstance().FilterFAQByType (FAQType.FAQ_GAME_SYSTEM_INTRODUCE);
		BindingData (list);
	}

	public void SetEquipmentItem(GameObject obj) {
		List<CONFIG_FAQ.faq> list =  FAQLogic.GetInstance().FilterFAQByType (FAQType.FAQ_EQUIPMENT_ITEM);
		BindingData (list);
	}

	public void BindingData(List<CONFIG_FAQ.faq> list) {
		Transform transform = FAQList.transform;
		// Child count is taken before any items are added, so only children that existed
		// beforehand can be hidden below.
		int childCount = FAQList.transform.childCount;

		faqItems.Clear ();
		int index = 0;
		// Each entry takes two consecutive slots, the question at an even index and the answer
		// right after it.
		foreach (var value in list) {
			addItem (value.Ask, transform, index, true);
			index++;
			addItem (value.Answer, transform, index, false);
			index++;
		}

		// For example, 3 entries fill slots 0 to 5, leaving index at 6; with 10 existing children,
		// children 6 to 9 are deactivated.
		if (index <= childCount) {
			for (int i = index; i < childCount; i++) {
				GameObject obj = transform.GetChild (i).gameObject;
				obj.SetActive (false);
			}
		}

		// Tells the UITable to lay out the children again, and the scroll view is reset to its
		// start.
		FAQList.repositionNow = true;
		FAQScrollView.ResetPosition ();
	}

	private void addItem(string value, Transform transform, int index, bool blnAsk) {
		FAQItem item;
		// When no child exists at this slot yet, a pooled prefab gets an FAQItem and is parented
		// under the table.
		if (index >= transform.childCount) {
			item = UIPoolManager.Instance.GetUIPrefab (faqItem, ViewID.UI_FAQ).AddComponent<FAQItem> ();
			UIUtility.AddChildToTarget (this.FAQList.gameObject, item.gameObject, false);
		} else {
			item = transform.GetChild (index).GetComponent<FAQItem> ();
			if (null == item) {
				item = UIPoolManager.Instance.GetUIPrefab (faqItem, ViewID.UI_FAQ).AddComponent<FAQItem> ();
				UIUtility.AddChildToTarget (this.FAQList.gameObject, item.gameObject, false);
			}
		}
		// Reactivated because an earlier, shorter list may have hidden this child.
		item.gameObject.SetActive (true);
		item.SetContent (value, blnAsk);
		this.faqItems.Add (item);
	}

}



class FAQItem: MonoBehaviour {
	private UILabel lblContent;

	public FAQItem() {

	}

	void Awake () {
		// The label must be found here before SetContent is called.
		lblContent = gameObject.FindThenScript<UILabel>("offset/Content");
	}

	public void SetContent(string value, bool ask) {
		lblContent.text = value;
		// Only answers are recolored to black; questions keep the label's current color.
		if (!ask)
			lblContent.color = new Color(0, 0, 0);
	}
}
