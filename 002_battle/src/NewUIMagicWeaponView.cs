/*
 * Hosts the magic window: an item grid, three tab buttons with toggles, and three right-side
 * sub-views attached as components at bind time. Callers install tab handlers through the
 * Set...ClickAction methods, which return the matching sub-view, and fill the grid with
 * RefreshMagicView. Clicking a grid row calls the magic click action and fires
 * ClickMagicNotification; SetItemSelect fires it too. Grid rows are pooled in items, grow as
 * needed and are hidden rather than removed. Hiding the view closes the notification stream and
 * creates a new one, so earlier subscribers must subscribe again.
 */
using System;
using System.Collections.Generic;
using FRP;
using GameFramework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Description:UI法宝界面
/// </summary>
public class NewUIMagicWeaponView : UIBaseView
{

    private UIScrollView scrollView;
    private UIGrid grid;
    private UIButton listBtn;
    private UIButton fragmentBtn; //碎片
    private UIButton decomposeBtn; //分解
    private UIMagicListView listView;  //列表
    private UIMagicFragmentView fragmentView;//碎片
    private UIMagicDecomposeView decomposeView; //分解

    private GameObject rightContainer;
    private TweenPosition tweenPosition;
    private string prefabPath;
    private List<PartRewardItem> items = new List<PartRewardItem>();
    private Action<tagItemData> magicClickAction;

    private UILabel labelNoGoodTip; //法宝列表没有法宝的文本提示;

    private FRP.EventStreamPower<PartRewardItem> magicClickNotification = FRP.EventStream.Create<PartRewardItem>(1, null, null);
    /// <summary>
    /// A new stream is created on every hide, so a reference stored before OnHideView no longer
    /// receives clicks.
    /// </summary>
    public FRP.IEventStream<PartRewardItem> ClickMagicNotification
    {
        get { return magicClickNotification; }
    }
    private UIButton closeBtn;

    private UIToggle listtoggle;
    private UIToggle fragmentToggle;
    private UIToggle decomposeToggle;

    public static NewUIMagicWeaponView Show(UIActiveEvent activeEvent = null)
    {
        return UIManager.Instance.ShowView<NewUIMagicWeaponView>(ViewID.New_UI_MagicWeapon, activeEvent);

    }

    protected override void OnBindViewElements()
    {
        labelNoGoodTip = gameObject.FindThenScript<UILabel>("offset/Label");
        listBtn = gameObject.FindThenScript<UIButton>("offset/AnNiu/Liebiao");
        fragmentBtn = gameObject.FindThenScript<UIButton>("offset/AnNiu/Suipian");
        decomposeBtn = gameObject.FindThenScript<UIButton>("offset/AnNiu/Fenjie");
        grid = gameObject.FindThenScript<UIGrid>("offset/Scroll View/Grid");
        scrollView = gameObject.FindThenScript<UIScrollView>("offset/Scroll View");
        prefabPath = PartRewardItem.GetPartItemPrefab();
        rightContainer = gameObject.FindCom("offset/RightContainer");
        tweenPosition = rightContainer.FindThenScript<TweenPosition>(string.Empty);
        // The sub-views are added here as new components on existing children.
        listView = rightContainer.FindCom("Wupinxinxi").AddComponent<UIMagicListView>();
        fragmentView = rightContainer.FindCom("Suipian").AddComponent<UIMagicFragmentView>();
        decomposeView = rightContainer.FindCom("Fenjie").AddComponent<UIMagicDecomposeView>();
        closeBtn = gameObject.FindThenScript<UIButton>("offset/ButtonBack");
        listtoggle = gameObject.FindThenScript<UIToggle>("offset/AnNiu/Liebiao");
        fragmentToggle = gameObject.FindThenScript<UIToggle>("offset/AnNiu/Suipian");
        decomposeToggle = gameObject.FindThenScript<UIToggle>("offset/AnNiu/Fenjie");
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // Closed first, then replaced, so the view can fire notifications again after it is
        // hidden.
        magicClickNotification = magicClickNotification.CloseOnceNull();
        magicClickNotification = FRP.EventStream.Create<PartRewardItem>(1, null, null);
        base.OnHideView(callbackAction);
    }

    /// <summary>
    /// A null or empty array shows both buttons; the list button is never affected.
    /// </summary>
    public void hideButtons(eMagicSelectType[] hideButtons)
    {
        var showFragment = true;
        var showDecompose = true;

        if (hideButtons != null)
        {
            foreach (var type in hideButtons)
            {
                if (type == eMagicSelectType.FRAGMENT) showFragment = false;
                if (type == eMagicSelectType.DECOMPOSE) showDecompose = false;
            }
        }

        fragmentBtn.gameObject.FastVisible(showFragment);
        decomposeBtn.gameObject.FastVisible(showDecompose);
    }

    /// <summary>
    /// Each setter binds the tab button's click and returns its sub-view so the caller can
    /// configure it.
    /// </summary>
    public UIMagicListView SetListClickAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(listBtn, callback);
        return listView;
    }
    public UIMagicFragmentView SetFragmentClickAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(fragmentBtn, callback);
        return fragmentView;
    }
    public UIMagicDecomposeView SetDecomposeClickAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(decomposeBtn, callback);
        return decomposeView;
    }

    public void SetMagicClickAction(Action<tagItemData> action)
    {
        magicClickAction = action;
    }

    public void SetCloseClickAction(Action onComplete)
    {
        // Resetting the toggles to the list tab means the window reopens on the list.
        UIUtility.SetButtonEventDelegate(closeBtn, () =>
        {
            //传给UIMagicWeaponView的关闭按钮，重置按钮状态
            listtoggle.value = true;
            fragmentToggle.value = false;
            decomposeToggle.value = false;

            uiManager.CloseView(ID, () => onComplete.DoOnceNull());
        });
    }

    /// <summary>
    /// 刷新法宝view
    /// </summary>
    /// <param name="list"></param>
    /// <param name="onSetData"></param>
    public void RefreshMagicView(List<tagItemData> list, eMagicSelectType selectType, Action<tagItemData, PartRewardItem> onSetData)
    {
        // All pooled rows are hidden first; the loop below re-shows one for each list entry.
        resetItem();
        var tipText = string.Empty;

        if (list.Count <= 0)
        {
            tipText = ChineseCfgHelper.instance.GetString("N0_GOODS_TIP");
            labelNoGoodTip.text = tipText;
            labelNoGoodTip.gameObject.SetActive(true);
        }
        else
        {
            labelNoGoodTip.gameObject.SetActive(false);
        }

        var listCount = list.Count;
        // Example: with 5 pooled rows and 8 entries, 3 rows are added; with 8 pooled rows and 3
        // entries, none are added and 5 stay hidden.
        var needGrow = listCount - items.Count;
        if (needGrow > 0)
        {
            for (int i = 0; i < needGrow; i++)
            {
                var go = UIPoolManager.Instance.GetUIPrefab(prefabPath, ViewID.New_UI_MagicWeapon);
                UIUtility.AddChildToTarget(grid.gameObject, go, false, ViewID.Invaild);
                var refitem = go.AddComponent<PartRewardItem>();
                items.Add(refitem);
            }
        }

        for (int i = 0; i < listCount; i++)
        {
            var itemData = list[i];
            var tempItem = items[i];
            // A null entry leaves its row hidden.
            if (itemData != null && tempItem != null)
            {
                tempItem.gameObject.SetActive(true);
                // The row is named after the item ID; SetItemSelect matches rows by this name.
                tempItem.name = itemData.id.ToString();
                tempItem.SetData(itemData, false, false, false, true);

                if (onSetData != null)
                {
                    onSetData(itemData, tempItem);
                }
                // The handler captures this iteration's data and row. It calls the action set by
                // SetMagicClickAction, then fires the notification with the clicked row.
                tempItem.SetItemClickHandler(() =>
                {
                    magicClickAction(itemData);
                    magicClickNotification.Fire(tempItem);
                });
            }
        }
        grid.repositionNow = true;


        // The scroll is reset to its start after the grid is flagged for reposition.
        scrollView.ResetPosition();
    }


	/// <summary>
	/// Ticks the row whose name equals id and clears the tick on every other row, then fires the
	/// notification with that row, or with null when none matches. Hidden rows are included and
	/// keep the names from earlier refreshes.
	/// </summary>
	public PartRewardItem SetItemSelect(string id)
	{
		PartRewardItem selectedItem = null;
		for (int i = 0, itemCount = items.Count; i < itemCount; i++)
		{
			var item = items[i];

			if (item == null)
			{
				continue;
			}

			var itemObj = item.gameObject;
			bool selected = itemObj.name.Equals(id);
			item.SetSeletGouShow(selected);

			if (selected)
			{
				selectedItem = item;
			}

		}
		magicClickNotification.Fire(selectedItem);
		return selectedItem;
	}

    /// <summary>
    /// Hiding rewinds the slide tween, so the next show plays it forward from the start.
    /// </summary>
    public void SetRightInfoShow(bool show)
    {
        rightContainer.SetActive(show);
        if (!show)
        {
            tweenPosition.ResetToBeginning();
        }
        else
        {
            tweenPosition.PlayForward();
        }
    }

    private void resetItem()
    {
        var count = items.Count;
        for (int i = 0; i < count; i++)
        {
            var item = items[i];
            // The Unity object check skips pooled rows whose objects were destroyed.
            if (item)
            {
                item.gameObject.SetActive(false);
            }

        }
    }
}
