/*
 * Defines the match guess screen's UI. UpdateView gets the shared GCompMatchGuessViewData through
 * the injected getter, rebuilds the list for the selected tab, syncs the two toggles and sets the
 * title. List rows are cached GameObjects: each refresh hides them all, then reactivates or
 * creates the first N for the current data, so rows are reused in order and are never destroyed
 * here. Toggle changes are passed to the logic through the ToggleChange action, which must be set
 * with ToggleChangeAction before the first refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class GCompMatchGuessView : UIBaseView{
    #region 方法声明区 

    private Func<GCompMatchGuessViewData> GetViewData;
    private Action<GCompMatchGuessType,bool> ToggleChange;
    #endregion

    #region UI声明区

	UIButton btnClose;
	UIButton btnRule;
	UIGrid grid;
	UIScrollView scrollView;

    UIToggle toggleCurGuess;
    UIToggle toggleMyGuess;

	UILabel labelTitle;
    #endregion



    //--方法--

    public static void ShowView (UIActiveEvent  activeEvent)
    {

		uiManager.ShowView<GCompMatchGuessView> (ViewID.GCompMatchGuess, activeEvent);
		var view = uiManager.GetView(ViewID.GCompMatchGuess) as GCompMatchGuessView;
		if (view) 
		{
			activeEvent(view);
		}
	}

	//从服务器数据刷新
	public void UpdateView()
    {
		var viewData = GetViewData();

		InitGuessItem (viewData);
		InitToggleStatus (viewData);
		labelTitle.text = viewData.Title;
	}


	/// <summary>
	/// Makes sure the toggle handlers are attached on the first refresh only.
	/// </summary>
	bool initToggleStatus;
	private void InitToggleStatus(GCompMatchGuessViewData viewData)
    {
		// The toggles are set from the stored tab type on every refresh, so the screen always
		// matches viewData.GuessType.
		toggleCurGuess.value = (viewData.GuessType == GCompMatchGuessType.CurGuess);
		toggleMyGuess.value = (viewData.GuessType == GCompMatchGuessType.MyGuess);
		if(initToggleStatus == false)
        {
			// The handlers read toggle.value when they run, so the logic receives both the
			// turning-on and the turning-off of each toggle.
			EventDelegate.Set (toggleCurGuess.onChange, () => {
				ToggleChange(GCompMatchGuessType.CurGuess,toggleCurGuess.value);
			} );

			EventDelegate.Set (toggleMyGuess.onChange, () => {
				ToggleChange(GCompMatchGuessType.MyGuess,toggleMyGuess.value);
			} );
			initToggleStatus = true;
		}
	}

	List<GameObject> guessList = new List<GameObject>();
	private void InitGuessItem(GCompMatchGuessViewData viewData)
    {
		// Hiding everything first means rows past the new count stay hidden; for example, 5 cached
		// rows and 2 entries leave rows 2 to 4 inactive.
		HideAllCache ();
		GameObject itemGO = null;
		GCompMatchGuessItem guessItem = null;
		if(viewData.GuessType == GCompMatchGuessType.MyGuess)
        {
			List<GCompGuessTotalInfoSyn> myGuessList = viewData.GetAllMyGuessInfo ();
			for(int i=0;i< myGuessList.Count;i++)
            {
				itemGO = GetGuessItemFromCache (i);
				guessItem = itemGO.GetComponent<GCompMatchGuessItem> ();
				guessItem.UpdateView (myGuessList[i]);
			}
		}
		else if(viewData.GuessType == GCompMatchGuessType.CurGuess)
        {
			// If GuessType matches neither case, no row is filled and the list stays empty after
			// HideAllCache.
			List<GCompGuessBaseInfoSyn> curGuessList = viewData.GetAllCurGurssInfo ();
			for(int i=0;i< curGuessList.Count;i++)
            {
				itemGO = GetGuessItemFromCache (i);
				guessItem = itemGO.GetComponent<GCompMatchGuessItem> ();
				guessItem.UpdateView (curGuessList[i]);
			}
		}
        
        
		// The scroll position and grid layout are reset after rows are shown or hidden, so the
		// grid lays out only the active rows.
		scrollView.ResetPosition ();
		grid.Reposition ();
	}

	private GameObject GetGuessItemFromCache(int index)
    {
		GameObject itemGO = null;
		// Indexes are filled in order starting at 0, so a new row is only created when index
		// equals the cache size; for example, 3 cached rows and 5 entries reuse rows 0 to 2 and
		// create rows 3 and 4.
		if(index >= guessList.Count)
        {
			
			itemGO = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/GroupCompetition/Part_GuessItem.prefab", ViewID.GCompGroupMatching);
			UIUtility.AddChildToTarget (grid.gameObject, itemGO);

			// The row component is added and its Init run only once, when the row is created;
			// reused rows keep the widget lookups from that first time.
			var item = itemGO.AddComponent<GCompMatchGuessItem>();
			item.Init();
			guessList.Add (itemGO);
		}else{
			itemGO = guessList [index];
			itemGO.SetActive (true);
		}
		return itemGO;
	}

	private void HideAllCache()
    {
		for(int i = 0;i < guessList.Count;i++)
        {
			guessList [i].SetActive (false);
		}
	}

	protected override void InitViewProperty ()
	{
		base.InitViewProperty();
		SetNormalViewProperty();
	}

	protected override void OnBindViewElements ()
	{
		base.OnBindViewElements();
		btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
		btnRule = gameObject.FindCom("offset/TopPanel/BtnRule").GetComponent<UIButton>();
		grid = gameObject.FindCom("offset/Scroll View/Grid").GetComponent<UIGrid>();
		scrollView = gameObject.FindCom("offset/Scroll View").GetComponent<UIScrollView>();
		toggleCurGuess = gameObject.FindCom("offset/BtnCurrent").GetComponent<UIToggle>();
		toggleMyGuess = gameObject.FindCom("offset/BtnMyGC").GetComponent<UIToggle>();
		labelTitle = gameObject.FindCom("offset/TopPanel/CurrentTime").GetComponent<UILabel>();
	}

	public void BtnCloseClick()
    {
		UIUtility.SetButtonEventDelegate(btnClose, () => { uiManager.CloseView(this.ID); });
	}
	public void BtnRuleClick(EventDelegate.Callback callback)
    {
		UIUtility.SetButtonEventDelegate(btnRule, callback);
	}

	//方法设置
	public void SetViewData(Func<GCompMatchGuessViewData> aFunc)
    {
		GetViewData = aFunc;
	}

	/// <summary>
	/// This must be set before the first UpdateView, since the toggle handlers call ToggleChange.
	/// </summary>
	public void ToggleChangeAction(Action<GCompMatchGuessType,bool> anAction)
    {
		ToggleChange = anAction;
	}
}
