/*
 * Shows a sell dialog for one item: icon, quality, name, count, unit price, chosen amount and gold
 * to be received. The sub, add, max and sell buttons run callbacks supplied by a controller. While
 * the dialog is shown it listens for the SellItem UI event and closes itself with the stored close
 * callback when the event fires; the subscription is cancelled on hide. A TweenScale on the root
 * plays on show and is rewound on hide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using GameFramework;

class UISellItemView : UIBaseView, IViewAnimation
{
    //item
    private GameObject ds_ItemIcon;

    private UISprite ds_ItemQualityIcon;
    private UILabel ds_ItemName;
    private UILabel ds_ItemNum;
    private UISprite dh_ItemMark;
    private UILabel ds_ItemSellPrice;

    private UIButton ds_SubNumBtn;

    private UIButton ds_AddNumBtn;

    private UIButton ds_MaxNumBtn;

    private UILabel ds_SellNum;
    private UILabel ds_GetGold;

    private UIButton ds_SellBtn;
    private UIButton ds_CloseBtn;

    private TweenScale ds_TweenScale;
    private Action onCloseAction;

    /// <summary>
    /// Holds the cancel delegates returned by Register. OnHideView runs each one and clears the
    /// list, so registrations do not pile up across repeated shows.
    /// </summary>
    private List<Action> cancelEventCallback = new List<Action>();

    protected override void OnBindViewElements()
    {
        ds_ItemIcon = base.transform.Find("offset/WuPin_01/icon").gameObject;
        ds_ItemQualityIcon = base.gameObject.FindThenScript<UISprite>("offset/WuPin_01/GeZi");
        ds_ItemName = base.gameObject.FindThenScript<UILabel>("offset/WuPin_01/ItemName");
        ds_ItemNum = base.gameObject.FindThenScript<UILabel>("offset/WuPin_01/ItemNum");
        dh_ItemMark = base.gameObject.FindThenScript<UISprite>("offset/WuPin_01/SuiPian");
        ds_ItemSellPrice = base.gameObject.FindThenScript<UILabel>("offset/SingleSellPrice");

        ds_SubNumBtn = base.gameObject.FindThenScript<UIButton>("offset/SubBtn");

        ds_AddNumBtn = base.gameObject.FindThenScript<UIButton>("offset/AddBtn");

        ds_MaxNumBtn = base.gameObject.FindThenScript<UIButton>("offset/MaxBtn");

        ds_SellNum = base.gameObject.FindThenScript<UILabel>("offset/SellNum");
        ds_GetGold = base.gameObject.FindThenScript<UILabel>("offset/GetGold");

        ds_SellBtn = base.gameObject.FindThenScript<UIButton>("offset/SellBtn");
        ds_CloseBtn = base.gameObject.FindThenScript<UIButton>("offset/CloseBtn");

        ds_TweenScale = base.gameObject.GetComponent<TweenScale>();
    }

    /// <summary>
    /// 设置当前界面属性和view的位置
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ShowMode = UIViewShowMode.NeedBackgroundView; ;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // A completed sale closes the dialog with onCloseAction, which is null unless
        // SetCloseBtnAction was called before the event fired.
        var cancelEvent = UIEventSystem.UIEventMgr.Register(SellItemEvent.SellItem.ToString(), (a, b) =>
        {
            uiManager.CloseView(ID, onCloseAction);
        });
        cancelEventCallback.Add(cancelEvent);

        this.EnterAnimation(delegate {

        });
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);

        this.ResetAnimation();

        foreach (var eveCancel in cancelEventCallback)
        {
            DelegateExtension.DoOnceNull(eveCancel);
        }
        cancelEventCallback.Clear();
    }

    public void SetItemMarkShow(bool show)
    {
        this.dh_ItemMark.gameObject.SetActive(show);
    }

    public void SetItemMark(string itemMark)
    {
        this.dh_ItemMark.spriteName = itemMark;
    }

    /// <summary>
    /// Loads the icon by name through GameUtil.LoadHeadIcon onto the icon object.
    /// </summary>
    public void SetItemIcon(UIAtlas atlas, string itemIcon)
    {
		GameUtil.LoadHeadIcon(ds_ItemIcon.gameObject, itemIcon, ViewID.Invaild);
    }

    public void SetItemQualityIcon(string itemQualityIcon)
    {
        this.ds_ItemQualityIcon.spriteName = itemQualityIcon;
    }

    public void SetItemName(string itemName)
    {
        this.ds_ItemName.text = itemName;
    }

    public void SetItemNum(string itemNum)
    {
        this.ds_ItemNum.text = itemNum;
    }

    public void SetSellPrice(string sellPrice)
    {
        this.ds_ItemSellPrice.text = sellPrice;
    }

    public void SetSellNum(string sellNum)
    {
        this.ds_SellNum.text = sellNum;
    }

    public void SetGetGold(string getGold)
    {
        this.ds_GetGold.text = getGold;
    }

    public void SetSubBtnDis(bool dis)
    {
    }

    public void SetAddBtnDis(bool dis)
    {
    }

    public void SetMaxNumBtnDis(bool dis)
    {
    }

    public void SetSellBtnDis(bool dis)
    {
    }

    public void SetSubNumBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_SubNumBtn, callback);
    }

    public void SetAddNumBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_AddNumBtn, callback);
    }

    public void SetMaxNumBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_MaxNumBtn, callback);
    }

    public void SetSellBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_SellBtn, callback);
    }

    /// <summary>
    /// The action is also stored for the sell-event close path, so both ways of closing run the
    /// same callback.
    /// </summary>
    public void SetCloseBtnAction(System.Action action)
    {
        onCloseAction = action;
        UIUtility.SetButtonEventDelegate(this.ds_CloseBtn, () =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    /// <summary>
    /// EventDelegate.Set replaces earlier finish callbacks on the tween, so only this onComplete
    /// fires. Without a tween it runs at once.
    /// </summary>
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (ds_TweenScale)
        {
            EventDelegate.Set(ds_TweenScale.onFinished, onComplete);

            ds_TweenScale.PlayForward();
        }
        else if (onComplete != null)
            onComplete();
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (ds_TweenScale)
        {
            EventDelegate.Set(ds_TweenScale.onFinished, onComplete);

            ds_TweenScale.PlayReverse();
        }
        else if (onComplete != null)
            onComplete();
    }

    /// <summary>
    /// Rewinds the tween so the next enter animation starts from its beginning.
    /// </summary>
    public void ResetAnimation()
    {
        if (ds_TweenScale)
        {
            ds_TweenScale.ResetToBeginning();
        }
    }
}
