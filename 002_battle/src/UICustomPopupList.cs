using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// NGUI's drop-down list should work with both the UI Button as well as just a plain widget with a collider.
/// </summary>

public class UICustomPopupList : MonoBehaviour
{
	private const string BG_SPRITE_NAME    = "bg_Kuang_03";
	private const string ITEM_DEFAULT_SPRITE_NAME = "bg_Kuang_22";
	private const string ITEM_HOVER_SPRITE_NAME   = "";
	
	private const string FONT_NAME         = "FZZH";
	private const int    FONT_SIZE         = 30;
	private const int    MAX_SHOW_OPTION   = 15;
	
	private static readonly Color hoverColor     =  new Color32(57,195,195,255);
	private static readonly Color defaultColor   = Color.white;
	
	private static UICustomPopupList current;

	private object curSelectData;
	
	public object data {
		get{return curSelectData;}
	}
	/// <summary>
	/// Triggered when the drop-down is closed by activating an item.
	/// </summary>
	public List<EventDelegate> onChange = new List<EventDelegate>();
	
	/// <summary>
	/// Current value.
	/// </summary>
	private string curSelect;

	public string value { 
		get { return curSelect; } 
		set {
			// Re-assigning the same text is ignored only while this list is the open one;
			// otherwise onChange fires even when the value is unchanged.
			if (current != null && current == this){
				if(curSelect == value){
					return;
				}
			}
			
			curSelect = value;
			if (label != null) label.text = curSelect;
			// The text must already be in items, because its index picks the matching itemData
			// entry. An unknown string gives index -1, and reading itemData at -1 throws.
			curSelectData = itemData[items.IndexOf(curSelect)];
			
			if (EventDelegate.IsValid(onChange)){
				EventDelegate.Execute(onChange);
			}
		}
	}
	
	/// <summary>
	/// Padding around all the labels used by the list.
	/// </summary>
	private Vector2 padding	= new Vector3(10,4);
	
	/// <summary>
	/// Color of the drop-down label's text.
	/// </summary>
	private Color textColor	= Color.white;
	
	/// <summary>
	/// Background color of the drop-down's sprite.
	/// </summary>
	private Color backgroundColor = Color.white;
	
	
	/// <summary>
	/// All items are referenced via string, but you can make it return something else using an event callback.
	/// </summary>
	public List<string> items = new List<string>();
	public List<object> itemData = new List<object>();
	
	/// <summary>
	/// Text label used by the drop-down to show the current value.
	/// </summary>
	
	public UILabel label;
	
	// Atlas and font used by the list
	UIAtlas atlas;
	UIFont font;
	
	private UIPanel cachePanel;
	
	// Panel that holds the popup list
	UIPanel panel;
	
	// Background GameObject of the popup list
	GameObject bgObj;
	
	// UIScrollView that clips the drop down items
	GameObject scrollView;
	
	// Child added to hold the popup list
	GameObject mChild;

	// Child holding all the buttons managed by the grid
	GameObject grid;

	//ScroView component clip the grid
	UIScrollView sv;

	//UIGrid will control the grid's button item
	UIGrid       uiGrid;

	//sprite componnet add to the bg
	UISprite     sprite;

	/// <summary>
	/// The open/closed state is a swap of two delegates. state() returns true only when the list is
	/// closed, and that same call flips it to open.
	/// </summary>
	private System.Func<bool> openAction;
	private System.Func<bool> closeAction;
	private System.Func<bool> state;
	
	void Awake()
	{
		// This runs when ShowPopupList is called while already open. It closes the current list
		// through the static current, then returns false so the caller stops.
		openAction = () => {
			state = closeAction;
			current.CloseSelf();
			return false;
		};
		
		closeAction = () => {
			state = openAction;
			return true;
		};
		
		// The list starts closed, so the first ShowPopupList call goes ahead.
		state = closeAction;
	}
	
	/// <summary>
	/// items and itemData are parallel lists and must grow and shrink together. The value setter
	/// looks up itemData by the index of the text in items.
	/// </summary>
	public void AddItem(string info, object value)
	{
		items.Add(info);
		itemData.Add(value);
	}
	
	public void Clear()
	{
		items.Clear();
		itemData.Clear();
	}
	
	public void ShowPopupList(GameObject triggerBtn)
	{
		// Skip this call if current state is open
		if (!state())
			return;

		// Can't trigger list when no items are present

		if (items == null || items.Count <= 0)
		{
			state = closeAction;
			return;
		}

		// Make sure the atlas and font is valid
		if (atlas == null)
			atlas = UIAtlasUtil.Create("Assets/UIPrefab/Textures/Common.prefab"); // Must have a valid atlas

		if (font == null)
		{
			font = AssetManager.Instance.LoadRes("Assets/Fonts/FZZH.prefab", typeof(UIFont), false) as UIFont;
		}

		// Now create the popup list
		cachePanel = UIPanel.Find(transform);
		
		if(cachePanel == null)
		{
			state = closeAction;
			return;
		}
		
		// Only one list may be open at once. Another open list is hidden, and its child object is
		// destroyed before this one takes over.
		if (current != null && current != this){
			ChangePopupList();
		}
		
		current = this;
		
		int width = 0;
		
		//find the max word count
		foreach (var item in items) {
			int len = item.Length;
			if (len > width) {
				width = len;
			}
		}
		
		//so the default width will be: wordCount * FONT_SIZE + padding.x * 2
		int pWidth = ((int)(width*FONT_SIZE + padding.x * 2f));
		
		// If the child doesn't exist yet, create it.
		mChild = (mChild == null) ? new GameObject("Drop-down List") : mChild;
		mChild.SetActive(true);
		mChild.layer = gameObject.layer;

		// Find the panel we're going to put this item on, then find its child.
		panel = (panel == null) ? mChild.AddComponent<UIPanel>() : panel;
		panel.sortingOrder = GameFramework.UIUtility.GetTopViewSortOrder();
		panel.depth = 100000;
		Transform t = mChild.transform;
		t.parent = cachePanel.cachedTransform;
		
		// Find the bounds of the label within the panel
		Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(cachePanel.cachedTransform, transform, false, false);
		
		Vector3 vMin = bound.min;
		Vector3 vMax = bound.max;
		
		//set child's position is same as current Transform
		t.localPosition = vMin;
		
		Vector3 p = t.position;
		
		int w = (int)(Mathf.Abs(vMax.x - vMin.x));
		// The list is never narrower than the widget it drops from. It takes the wider of the
		// text-based width and the widget bounds.
		int listWidth = pWidth <= w ? w:pWidth;
		
		// Set child's direction is same as current Transform
		t.localRotation = Quaternion.identity;
		t.localScale    = Vector3.one;
		
		// At most MAX_SHOW_OPTION rows are visible. Longer lists scroll inside the clipped panel.
		int showCount = MAX_SHOW_OPTION <= items.Count ? MAX_SHOW_OPTION : items.Count;
		
		// Each row is 30 + 4*2 = 38 pixels high, so 15 visible rows make a 570-pixel list.
		float  height = 30f + padding.y * 2f;
		
		int  listHeight  = (int)(height * showCount);
		
		// Create the ScrollView that clips the drop down items
		scrollView = (scrollView == null) ? new GameObject("popupScrollView") : scrollView;
		scrollView.layer = mChild.layer;
		Transform tScroll = scrollView.transform;
		tScroll.parent = mChild.transform;
		tScroll.localPosition = Vector3.zero;
		tScroll.localRotation = Quaternion.identity;
		tScroll.localScale = Vector3.one;
		
		
		sv = (sv == null)        ?  scrollView.AddComponent<UIScrollView>():sv;
		
		sv.movement     = UIScrollView.Movement.Vertical;
		sv.disableDragIfFits = true;
		
		// Set max showCount items for scrollView, set clipping region for scroll View
		UIPanel p1 = sv.panel;
		p1.clipOffset = Vector3.zero;
		p1.clipping = UIDrawCall.Clipping.SoftClip;
		p1.depth = panel.depth + 1;
		// The clipping panel sits one depth and one sorting order above the host panel, so the
		// items draw over it.
		p1.sortingOrder = panel.sortingOrder + 1;
	
		grid = (grid == null) ? new GameObject("popupGrid"):grid;
		grid.layer = scrollView.layer;
		Transform tGrid = grid.transform;
		tGrid.parent = tScroll;
		tGrid.localPosition = Vector3.zero;
		tGrid.localRotation = Quaternion.identity;
		tGrid.localScale = Vector3.one;
		
		
		uiGrid = (uiGrid == null)     ? grid.AddComponent<UIGrid>():uiGrid;
		uiGrid.arrangement = UIGrid.Arrangement.Horizontal;
		uiGrid.hideInactive = true;
		uiGrid.pivot = UIWidget.Pivot.TopLeft;
		uiGrid.maxPerLine = 1;
		uiGrid.cellWidth = listWidth;
		uiGrid.cellHeight = (int)height;

		//add all the pop up items
		for(int i=0,remain=items.Count; i<remain;i++) {
			// Every itemData entry must be a boxed int. Any other type makes this cast throw while
			// the list is being built.
			int key    = (int)itemData[i];
			string v   = items[i];

			//create itemObj as parent of the ui
			GameObject itemObj = new GameObject(key.ToString());
			itemObj.layer = grid.layer;
			Transform item = itemObj.transform;
			item.parent = (grid == null)?t:grid.transform;
			item.localPosition = Vector3.zero;
			item.localRotation = Quaternion.identity;
			item.localScale = Vector3.one;

			//add a label to display the item name
			UILabel lb = itemObj.AddComponent<UILabel>();
			lb.bitmapFont = font;
			lb.fontSize  = FONT_SIZE;
			lb.color     = Color.red;
			lb.alignment = NGUIText.Alignment.Center;
			lb.text      = v;
			lb.pivot     = UIWidget.Pivot.TopLeft;
			lb.width     = listWidth;
			lb.height    = (int)height;
			lb.depth     = 1;
		
			//add a dragView to pass scrollView's drag event
			itemObj.AddComponent<UIDragScrollView>();

			//add a boxColider on the item
			BoxCollider boxCollider = itemObj.AddComponent<BoxCollider>();
			boxCollider.size = new Vector3(listWidth,(int)height);
			// The row grows downward from a top-left pivot, so the collider center is at half the
			// width and minus half the height.
			boxCollider.center  = new Vector3(listWidth / 2,-1 * (int)(height)/2,0);

			
			GameObject bokGb = new GameObject("bg");
			bokGb.layer = itemObj.layer;
			Transform bgT = bokGb.transform;
			bgT.parent = item;
			
			UISprite s = bokGb.AddComponent<UISprite>();
			
			s.pivot = UIWidget.Pivot.TopLeft;
			s.type   = UIBasicSprite.Type.Sliced;
			s.atlas = atlas;
			s.spriteName = ITEM_DEFAULT_SPRITE_NAME;
			s.width  = listWidth;
			s.height = (int)height;
			
			TweenColor tweenColor = bokGb.AddComponent<TweenColor>();
			
			tweenColor.from     = defaultColor;
			tweenColor.to       = hoverColor;
			// A zero duration makes the hover colour change happen at once instead of fading.
			tweenColor.duration = 0;
			
			bgT.localPosition = Vector3.zero;
			bgT.localRotation = Quaternion.identity;
			bgT.localScale = Vector3.one;
			
			UIEventListener ls = itemObj.GetEvtListener(null);
			if(ls == null)
				ls = itemObj.AddComponent<UIEventListener> ();
		
			ls.onHover    = (GameObject obj, bool isHover)=>{
				if(isHover){
					tweenColor.PlayReverse();
				}
				else{
					tweenColor.ResetToBeginning();
				}
			};
			
			ls.onClick    = (GameObject a)=>{
				// The list closes first and onClickAction gets the key. Setting value then updates
				// the label and fires onChange.
				CloseSelf();
				if(onClickAction != null){
					onClickAction(key);
				}
				
				curSelectData = key;
				value = v;

			};
		}

		uiGrid.repositionNow = true;
		sv.UpdatePosition();
		
		bgObj      = (bgObj == null)    ?  new GameObject("cunstomBg"):bgObj;
		bgObj.layer = mChild.layer;
		Transform tbg = bgObj.transform;
		tbg.parent = mChild.transform;

		sprite			= (sprite == null)			? bgObj.AddComponent<UISprite>():sprite;
		sprite.pivot = UIWidget.Pivot.TopLeft;
		sprite.type   = UIBasicSprite.Type.Sliced;
		sprite.atlas = atlas;
		sprite.spriteName = BG_SPRITE_NAME;
		sprite.width  = listWidth;
		sprite.height = listHeight;


		tbg.localPosition = Vector3.zero;
		tbg.localRotation = Quaternion.identity;
		tbg.localScale = Vector3.one;
		
		
		BoxCollider newBox = bgObj.GetComponent<BoxCollider>();

		// The size is applied only when the collider is first added. If the list is reopened with
		// a different width, the old collider size stays.
		if(newBox == null){
			newBox      = bgObj.AddComponent<BoxCollider>();
			newBox.size = new Vector3(listWidth,listHeight);
			newBox.center  = new Vector3(listWidth / 2,-1 * listHeight/2,0);
		}
		
		// The clip rect is centred at half width and minus half height, which covers the
		// top-left-anchored rows.
		p1.SetRect(listWidth / 2,-listHeight / 2,listWidth,listHeight);
	}
	
	
	private System.Action<int> onClickAction;
	
	public void SetItemCellClickAction(System.Action<int> clickAction)
	{
		onClickAction = clickAction;
	}
	
	/// <summary>
	/// The list is hidden and all rows are deleted. ShowPopupList rebuilds every row each time it
	/// opens.
	/// </summary>
	public void CloseSelf()
	{
		mChild.SetActive(false);
		state = closeAction;
		
		//remove all child item
		GameUtil.DeleteAllChild(uiGrid.transform);
	}
	
	/// <summary>
	/// After this the other popup's mChild is destroyed. That popup's references to the objects
	/// under it are then gone, and it rebuilds them on its next open.
	/// </summary>
	static void ChangePopupList()
	{
		current.state  = current.closeAction;
		current.mChild.SetActive(false);
		GameObject.Destroy(current.mChild);

		current 	 = null;
	}
}
