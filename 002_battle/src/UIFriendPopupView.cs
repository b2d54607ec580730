/*
 * Popup that shows a player's head, level, job icon, name, frame and union, plus action buttons
 * whose visibility depends on which friend list is current in FriendDataMgr. Show passes the
 * FriendInfo through ViewData, and InitData reads it back before the view is drawn.
 * OnBindViewElements caches the button objects, which AddDelegate later wires to the public Action
 * fields. OnShowView fills the labels and button states each time the popup appears.
 */
using GameFramework;
using System;
using UnityEngine;

public class UIFriendPopupView : UIBaseView
{
    public FriendService.FriendInfo friendInfo;
    private GameObject privateChatButton;
    private GameObject removeFriendButton;
    private GameObject addFriendButton;
    private GameObject addBlackButton;
    private GameObject removeBlackButton;
    private GameObject consentAddFriendButton;
    public Action<GameObject> OnPrivateChatButtonClick;
    public Action<GameObject> OnRemoveFriendButtonClick;
    public Action<GameObject> OnAddFriendButtonClick;
    public Action<GameObject> OnAddBlackButtonClick;
    public Action<GameObject> OnRemoveBlackButtonClick;
    public Action<GameObject> OnConsentAddFriendButtonClick;
    public Action<GameObject> OnCloseClick;

    /// <summary>
    /// Wraps the info in ViewData for InitData, then returns the instance UIManager holds under
    /// ViewID.FriendPopUp.
    /// </summary>
    public static UIFriendPopupView Show(FriendService.FriendInfo _friendInfo)
    {
        ViewData data = new ViewData();
        data.data = _friendInfo;
        UIManager.Instance.ShowView<UIFriendPopupView>(ViewID.FriendPopUp, data, null);
        return UIBaseView.uiManager.GetView(ViewID.FriendPopUp) as UIFriendPopupView;
    }

    protected override void InitData(ViewData viewData)
    {
        // Uses an as cast, so data of any other type leaves friendInfo null.
        this.friendInfo = viewData.data as FriendService.FriendInfo;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
        // ShowMode is set after SetPopupViewProperty, so this value is the one that stays.
        this.ShowMode = UIViewShowMode.DoNothing;
    }

    /// <summary>
    /// Needs OnBindViewElements to have run, since it reads the cached buttons. Each listener gets
    /// the delegate held by its Action field at this moment; assigning a field later has no effect
    /// until AddDelegate runs again. The close button is looked up here rather than cached.
    /// </summary>
    public void AddDelegate()
    {
        UIEventListener.Get(this.privateChatButton).onClick = this.OnPrivateChatButtonClick;
        UIEventListener.Get(this.removeFriendButton).onClick = this.OnRemoveFriendButtonClick;
        UIEventListener.Get(this.addFriendButton).onClick = this.OnAddFriendButtonClick;
        UIEventListener.Get(this.addBlackButton).onClick = this.OnAddBlackButtonClick;
        UIEventListener.Get(this.removeBlackButton).onClick = this.OnRemoveBlackButtonClick;
        UIEventListener.Get(this.consentAddFriendButton).onClick = this.OnConsentAddFriendButtonClick;
        UIEventListener.Get(base.transform.Find("closeButton").gameObject).onClick = this.OnCloseClick;
    }

    protected override void OnBindViewElements()
    {
        this.privateChatButton = base.transform.Find("privateChatButton").gameObject;
        this.removeFriendButton = base.transform.Find("removeFriendButton").gameObject;
        this.addFriendButton = base.transform.Find("addFriendButton").gameObject;
        this.addBlackButton = base.transform.Find("addBlackButton").gameObject;
        this.removeBlackButton = base.transform.Find("removeBlackButton").gameObject;
        this.consentAddFriendButton = base.transform.Find("consentAddFriendButton").gameObject;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        this.SetPlayerInfo();
        this.SetButtonState();
    }

    private void SetPlayerInfo()
    {
        base.transform.Find("head/head/head").GetComponent<UITexture>().mainTexture = SpriteUtil.GetHeadImageTexture(this.friendInfo.headImage);
        base.transform.Find("head/head/levelLabel").GetComponent<UILabel>().text = this.friendInfo.level.ToString();
        base.transform.Find("head/playerInfo/careerIcon").GetComponent<UISprite>().spriteName = RoleMgr.GetJobSpriteName(this.friendInfo.career);
        base.transform.Find("head/playerInfo/playerName").GetComponent<UILabel>().text = this.friendInfo.userName;
        UISprite component = base.transform.Find("head/head/Sprite1").GetComponent<UISprite>();
        SpriteUtil.SetHeadFrameImage(component, this.friendInfo.headbox);
        string unionName = this.friendInfo.unionName;
        // A null or empty union name shows the placeholder "无" instead of a blank label.
        if (unionName == string.Empty || unionName == null)
        {
            unionName = "无";
        }
        base.transform.Find("head/unionLabel").GetComponent<UILabel>().text = unionName;
    }

    /// <summary>
    /// Every button is hidden first, and then the current list type turns some back on. Friend
    /// shows chat, remove and block; Request shows chat, accept and block; Search shows chat, add
    /// and block; Black shows add and unblock. Any other list type leaves all six hidden.
    /// </summary>
    private void SetButtonState()
    {
        this.privateChatButton.SetActive(false);
        this.removeFriendButton.SetActive(false);
        this.addFriendButton.SetActive(false);
        this.addBlackButton.SetActive(false);
        this.removeBlackButton.SetActive(false);
        this.consentAddFriendButton.SetActive(false);
        switch (FriendDataMgr.instance.currentListType)
        {
            case eFriendListType.Friend:
                this.privateChatButton.SetActive(true);
                this.removeFriendButton.SetActive(true);
                this.addBlackButton.SetActive(true);
                break;

            case eFriendListType.Request:
                this.privateChatButton.SetActive(true);
                this.consentAddFriendButton.SetActive(true);
                this.addBlackButton.SetActive(true);
                break;

            case eFriendListType.Search:
                this.privateChatButton.SetActive(true);
                this.addFriendButton.SetActive(true);
                this.addBlackButton.SetActive(true);
                break;

            case eFriendListType.Black:
                this.addFriendButton.SetActive(true);
                this.removeBlackButton.SetActive(true);
                break;
        }
    }
}
