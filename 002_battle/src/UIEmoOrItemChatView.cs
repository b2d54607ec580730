/*
 * Popup with emoji, hero, goods and magic tabs whose list contents come from a supplier object.
 * UpdateView stores the supplier and runs the loader for its view type. Emojis and heroes each
 * fill their own list; items and magic share the goods panel, whose left and right sub-tabs reload
 * one list with the supplier's left or right button type. The panel manages whichever list it
 * shows and forwards row count, cells and spacing to the supplier. Tab, close and hide callbacks
 * come from outside, and a position tween plays the enter and quit animations.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameFramework;

class UIEmoOrItemChatView : UIBaseView,IViewAnimation, ListViewInterface
{
    /// <summary>
    /// Maps each view type to the loader that shows its panel. It is built in OnBindViewElements,
    /// so UpdateView depends on binding having run.
    /// </summary>
    private Dictionary<ChatHyperLinkViewType, Action> viewLoaderAction;
    private UIToggle emoToggle;
    private UIToggle itemToggle;
    private UIToggle magicToggle;
    private UIToggle heroToggle;
    private GameObject emoObj;

    private ListView emoListView;

    private GameObject heroObj;

    private ListView heroListView;

    private GameObject itemObj;

    private ListView itemListView;

    private UIToggle topLeftToggle;

    private UIToggle topRightToggle;

    private UILabel topLeftToggleLabel;

    private UILabel topRightToggleLabel;

    private TweenPosition tweenPosition;

    private UIWidget uiwidget;

    private UIButton closeBtn;

    private Action onHideViewAct;

    private Action<EmoOrItemTopBtnType> topBtnAct;

    /// <summary>
    /// True once the left goods sub-tab has loaded since the last UpdateView; Loader uses it to
    /// decide whether to load the left list itself.
    /// </summary>
    private bool isLeftTopToggle;
    
    /// <summary>
    /// Supplier of content and list rows, set by UpdateView; the ListView callbacks at the end
    /// forward to it.
    /// </summary>
    private IEmoOrItemChatView view;

    public UIEmoOrItemChatView()
    {
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        emoToggle = gameObject.FindThenScript<UIToggle>("offset/Content/ButtonList/BtnExpression");
        itemToggle = gameObject.FindThenScript<UIToggle>("offset/Content/ButtonList/BtnGoods");
        magicToggle = gameObject.FindThenScript<UIToggle>("offset/Content/ButtonList/BtnMagic");
        heroToggle = gameObject.FindThenScript<UIToggle>("offset/Content/ButtonList/BtnHero");
        emoObj = gameObject.FindCom("offset/Content/Expression");
        emoListView = emoObj.FindThenScript<ListView>("ScrollExpression");
        heroObj = gameObject.FindCom("offset/Content/Hero");
        // The hero list reuses the ScrollExpression node name under its own panel, so each lookup
        // is relative to its panel object.
        heroListView = heroObj.FindThenScript<ListView>("ScrollExpression");
        itemObj = gameObject.FindCom("offset/Content/Goods");
        itemListView = itemObj.FindThenScript<ListView>("Scroll View");
        topLeftToggle = itemObj.FindThenScript<UIToggle>("BtnLeft");
        topRightToggle = itemObj.FindThenScript<UIToggle>("BtnRight");
        topLeftToggleLabel = itemObj.FindThenScript<UILabel>("BtnLeft/Label");
        topRightToggleLabel = itemObj.FindThenScript<UILabel>("BtnRight/Label");
        tweenPosition = gameObject.FindThenScript<TweenPosition>("offset/Content");
        closeBtn = gameObject.FindThenScript<UIButton>("offset/Content/BtnClose");
        uiwidget = gameObject.FindThenScript<UIWidget>("offset");
        InitViewLoaderAction();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.Normal;
    }
    
    protected override void OnViewFirstStartFinish()
    {
        base.OnViewFirstStartFinish();
    }

    private void InitViewLoaderAction()
    {
        viewLoaderAction = new Dictionary<ChatHyperLinkViewType, Action>();
        viewLoaderAction.Add(ChatHyperLinkViewType.Emo,EmoLoader);
        viewLoaderAction.Add(ChatHyperLinkViewType.Hero,HeroLoader);
        viewLoaderAction.Add(ChatHyperLinkViewType.Item,Loader);
        viewLoaderAction.Add(ChatHyperLinkViewType.Magic,Loader);
    }

    /// <summary>
    /// Each loader activates exactly one of the three panels and becomes the list's manager. It
    /// lets the supplier initialise the list, then refreshes it and scrolls to the start.
    /// </summary>
    private void EmoLoader()
    {
        emoObj.SetActive(true);
        itemObj.SetActive(false);
        heroObj.SetActive(false);
        emoListView.manager = this;
        view.InitView(emoListView,view.GetLeftBtnType());
        emoListView.Init();
        emoListView.Refresh(false);
        emoListView.ResetPosition();
    }

    private void HeroLoader()
    {
        emoObj.SetActive(false);
        itemObj.SetActive(false);
        heroObj.SetActive(true);
        heroListView.manager = this;
        view.InitView(heroListView,view.GetLeftBtnType());
        heroListView.Init();
        heroListView.Refresh(false);
        heroListView.ResetPosition();
    }

    /// <summary>
    /// Shared by items and magic. Sub-tab labels and button types come from the supplier, so the
    /// same list shows different content for each view type.
    /// </summary>
    private void Loader()
    {
        emoObj.SetActive(false);
        itemObj.SetActive(true);
        heroObj.SetActive(false);
        topLeftToggleLabel.text = view.LeftBtnShowName();
        topRightToggleLabel.text = view.RightBtnShowName();
        // EventDelegate.Set replaces any earlier handler, so calling Loader again rebinds the
        // sub-tabs to the current supplier instead of stacking callbacks.
        SetLeftBtnAction(()=>{
            itemListView.manager = this;
            view.InitView(itemListView,view.GetLeftBtnType());
            itemListView.Init();
            itemListView.Refresh(false);
            itemListView.ResetPosition();
            isLeftTopToggle = true;
        });
        SetRightBtnAction(()=>{
            itemListView.manager = this;
            view.InitView(itemListView,view.GetRightBtnType());
            itemListView.Init();
            itemListView.Refresh(false);
            itemListView.ResetPosition();
        });
        // If the left sub-tab has not loaded since UpdateView, it is switched on and its list
        // loaded directly. This also covers the case where the toggle was already on and no change
        // event fires.
        if (!isLeftTopToggle)
        {
            topLeftToggle.value = true;
            itemListView.manager = this;
            view.InitView(itemListView,view.GetLeftBtnType());
            itemListView.Init();
            itemListView.Refresh(false);
            itemListView.ResetPosition();
        }
    }

    /// <summary>
    /// Tab callbacks here and below run only when their toggle turns on, so switching tabs fires
    /// the new tab's action but not the old one's.
    /// </summary>
    public void SetEmoBtnAction(Action act)
    {
        EventDelegate.Set(emoToggle.onChange,() =>{
            if (emoToggle.value)
            {
                act.DoOnceNull();
            }
        });
    }

    public void SetItemBtnAction(Action act)
    {
        EventDelegate.Set(itemToggle.onChange,() =>
        {
            if (itemToggle.value)
            {
                act.DoOnceNull();
            }
        });
    }

    public void SetMagicBtnAction(Action act)
    {
        EventDelegate.Set(magicToggle.onChange, () =>{
            if (magicToggle.value)
            {
                act.DoOnceNull();
            }
        });
    }
    
    public void SetHeroBtnAction(Action act)
    {
        EventDelegate.Set(heroToggle.onChange, () =>{
            if (heroToggle.value)
            {
                act.DoOnceNull();
            }
        });
    }
    
    private void SetLeftBtnAction(Action act)
    {
        EventDelegate.Set(topLeftToggle.onChange,() =>
        {
            if (topLeftToggle.value)
            {
                act.DoOnceNull();
            }
        });
    }

    private void SetRightBtnAction(Action act)
    {
        EventDelegate.Set(topRightToggle.onChange, () =>
        {
            if (topRightToggle.value)
            {
                act.DoOnceNull();
            }
        });
    }

    public void UpdateView(IEmoOrItemChatView view)
    {
        this.view = view;
        // Clearing the flag makes the next goods panel load start from the left sub-tab's list.
        isLeftTopToggle = false;
        // A null supplier is stored, but no panel is loaded.
        if (view == null)
        {
            return;
        }
        ChatHyperLinkViewType type = view.GetViewType();
        // View types without a loader leave the panels unchanged.
        if (viewLoaderAction.ContainsKey(type))
        {
            viewLoaderAction[type].DoOnceNull();
        }
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // The callback argument is not used; the action from SetOnHideViewAction is passed to the
        // base instead.
        base.OnHideView(onHideViewAct);
    }

    public void SetCloseBtnAction(Action act)
    {
        // Assigning onClick replaces any previous close handler.
        closeBtn.gameObject.GetEvtListener().onClick = (c) =>
        {
            act.DoOnceNull();
        };
    }

    public void SetOnHideViewAction(Action act)
    {
        onHideViewAct = act;
    }
    
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        // Entering runs through the UI task runner, while QuitAnimation plays at once. Clearing
        // onFinished first stops callbacks from an earlier play from firing again.
        MultiTasks.AsynUITask.Run(()=>{
                if (tweenPosition)
                {
                    tweenPosition.onFinished.Clear();
                    if (null != onComplete)
                    {
                        EventDelegate.Add(tweenPosition.onFinished, onComplete);
                    }
                    tweenPosition.PlayForward();
                }
            }
       );
       
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (tweenPosition)
        {
            tweenPosition.onFinished.Clear();
            if (null != onComplete)
            {
                EventDelegate.Add(tweenPosition.onFinished, onComplete);
            }
            // Playing in reverse returns the panel to the tween's start position.
            tweenPosition.PlayReverse();
        }
    }

    /// <summary>
    /// 重置动画
    /// </summary>
    public void ResetAnimation()
    {
        if (!tweenPosition)
        {
            return;
        }

        tweenPosition.ResetToBeginning();
    }
    
    /// <summary>
    /// ListView row callbacks forward to the current supplier.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        return view.CellForRow(listView, row);
    }

    public float SpacingForRow(ListView listView, int row)
    {
        return view.SpacingForRow(listView, row);
    }

    public uint CountOfRows(ListView listView)
    {
        return view.CountOfRows(listView);
    }
}
