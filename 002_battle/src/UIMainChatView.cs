/*
 * Holds every widget of the chat panel, found once by path when the view is bound, and exposes
 * small setters that a controller calls to show or hide parts and to attach handlers. The current
 * list is decided by which panel object is active: GetChatList and GetNameList check the private
 * panel, then the interaction panel, and otherwise fall back to the world list. A channel part
 * must therefore switch panels before any list is requested. Channel switches, new messages,
 * contact changes and contact picks all hand those chosen widgets to the part kept in partView.
 * One position tween drives the enter and quit animations.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;

/// <summary>
/// The main chat panel (ViewID.UIChat). MainChatLogic binds its buttons and channel toggles; the
/// shown channel is an IMainChatView part, which sets up the panel in its Init and fills one of the
/// three message lists: the shared world list, the private list with its contact grid, or the
/// interaction list with its sub-channel grid.
/// </summary>
class UIMainChatView : UIBaseView, IViewAnimation
{
    /// <summary>
    /// The tween on the offset root. Each animation method returns early when it is missing;
    /// Unity's bool test also treats a destroyed component as missing.
    /// </summary>
    private TweenPosition tweenPosition;

    private UIToggle systemToggle;
    private UIToggle worldToggle;
    private UIToggle groupToggle;
    private UIToggle personalToggle;
    private UIToggle interactionToggle;
    private UIToggle teamToggle;
    private UIToggle interChatToggle;

    private GameObject systemArrow;
    private GameObject worldArrow;
    private GameObject groupArrow;
    private GameObject personalArrow;
    private GameObject interactionArrow;
    private GameObject teamArrow;
    private GameObject interChatArrow;

    /// <summary>
    /// Only UpdateRedPointInfo toggles this, from the unread private count.
    /// </summary>
    private GameObject personalRedPoint;

    /// <summary>
    /// The world, private and interaction panels share the Scroll View, Table and Time layout. Only
    /// the private and interaction panels also have a name scroll and grid, which is why
    /// GetNameList reports false when the world panel is the one shown.
    /// </summary>
    private GameObject worldChatObj;
    private UIScrollView worldScrollView;
    private UITable worldTable;
    private UILabel worldTimeLabel;

    private GameObject personChatObj;
    private UIScrollView personScrollView;
    private UITable personTable;
    private UILabel personTimeLabel;
    private UIScrollView personNameScrollView;
    private UIGrid personNameGrid;

    private GameObject interactionChatObj;
    private UIScrollView interactionScrollView;
    private UITable interactionTable;
    private UILabel interactionTimeLabel;
    private UIScrollView interactionNameScrollView;
    private UIGrid interactionNameGrid;

    private UIInput input;
    private UIButton sendBtn;
    private GameObject sendLabel;
    private UILabel costLabel;
    private UILabel freeTimesLabel;
    private GameObject noGroupObj;
    private UIButton joinGroupBtn;
    private GameObject nonSpeakObj;

    private UIButton arrowBtn;
    private UIButton emoBtn;
    private UIButton voiceBtn;
    private UIButton openLockBtn;
    private UIButton closeLockBtn;
    private GameObject lockOnBg;
    private GameObject lockOffBg;

    /// <summary>
    /// Stands in for any callback passed to OnHideView. It is null until SetOnHideViewAction is
    /// called.
    /// </summary>
    private Action onHideViewAct;

    /// <summary>
    /// Set by SetOnHideViewAction's sibling SetOnDragStartAction and run by OnDragStarted on each
    /// drag start.
    /// </summary>
    private Action onDragStartAct;

    /// <summary>
    /// The channel part now shown; null until the first InitView.
    /// </summary>
    private IMainChatView partView;

    /// <summary>
    /// Runs once when the view is bound. Every path below is expected to exist in the prefab,
    /// because the rest of the class uses these references directly.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        tweenPosition = gameObject.FindThenScript<TweenPosition>("offset");

        systemToggle = gameObject.FindThenScript<UIToggle>("offset/Channel/BtnSystem");
        worldToggle = gameObject.FindThenScript<UIToggle>("offset/Channel/BtnWorld");
        groupToggle = gameObject.FindThenScript<UIToggle>("offset/Channel/BtnGroup");
        personalToggle = gameObject.FindThenScript<UIToggle>("offset/Channel/BtnPersonal");
        interactionToggle = gameObject.FindThenScript<UIToggle>("offset/Channel/BtnInteraction");
        teamToggle = gameObject.FindThenScript<UIToggle>("offset/Channel/BtnTeam");
        interChatToggle = gameObject.FindThenScript<UIToggle>("offset/Channel/BtnInterChat");

        systemArrow = gameObject.FindCom("offset/Channel/BtnSystem/Arrow");
        worldArrow = gameObject.FindCom("offset/Channel/BtnWorld/Arrow");
        groupArrow = gameObject.FindCom("offset/Channel/BtnGroup/Arrow");
        personalArrow = gameObject.FindCom("offset/Channel/BtnPersonal/Arrow");
        interactionArrow = gameObject.FindCom("offset/Channel/BtnInteraction/Arrow");
        teamArrow = gameObject.FindCom("offset/Channel/BtnTeam/Arrow");
        interChatArrow = gameObject.FindCom("offset/Channel/BtnInterChat/Arrow");

        personalRedPoint = gameObject.FindCom("offset/Channel/BtnPersonal/RedPoint");

        worldChatObj = gameObject.FindCom("offset/WorldChat");
        worldScrollView = worldChatObj.FindThenScript<UIScrollView>("Scroll View");
        worldTable = worldChatObj.FindThenScript<UITable>("Scroll View/Table");
        worldTimeLabel = worldChatObj.FindThenScript<UILabel>("Scroll View/Time");

        personChatObj = gameObject.FindCom("offset/PersonChat");
        personScrollView = personChatObj.FindThenScript<UIScrollView>("Scroll View");
        personTable = personChatObj.FindThenScript<UITable>("Scroll View/Table");
        personTimeLabel = personChatObj.FindThenScript<UILabel>("Scroll View/Time");
        personNameScrollView = personChatObj.FindThenScript<UIScrollView>("NameScroll View");
        personNameGrid = personChatObj.FindThenScript<UIGrid>("NameScroll View/Grid");

        interactionChatObj = gameObject.FindCom("offset/InteractionChat");
        interactionScrollView = interactionChatObj.FindThenScript<UIScrollView>("Scroll View");
        interactionTable = interactionChatObj.FindThenScript<UITable>("Scroll View/Table");
        interactionTimeLabel = interactionChatObj.FindThenScript<UILabel>("Scroll View/Time");
        interactionNameScrollView = interactionChatObj.FindThenScript<UIScrollView>("NameScroll View");
        interactionNameGrid = interactionChatObj.FindThenScript<UIGrid>("NameScroll View/Grid");

        input = gameObject.FindThenScript<UIInput>("offset/Bottom/Input");
        sendBtn = gameObject.FindThenScript<UIButton>("offset/Bottom/BtnSend");
        sendLabel = gameObject.FindCom("offset/Bottom/BtnSend/Label");
        costLabel = gameObject.FindThenScript<UILabel>("offset/Bottom/Cost");
        freeTimesLabel = gameObject.FindThenScript<UILabel>("offset/Bottom/FreeTimes");
        noGroupObj = gameObject.FindCom("offset/Bottom/NoGroup");
        joinGroupBtn = gameObject.FindThenScript<UIButton>("offset/Bottom/NoGroup/BtnJoin");
        nonSpeakObj = gameObject.FindCom("offset/Bottom/NonSpeak");

        arrowBtn = gameObject.FindThenScript<UIButton>("offset/BtnArrow");
        emoBtn = gameObject.FindThenScript<UIButton>("offset/Bottom/BtnEmo");
        voiceBtn = gameObject.FindThenScript<UIButton>("offset/Bottom/BtnVoice");
        openLockBtn = gameObject.FindThenScript<UIButton>("offset/Lock/BtnOpen");
        closeLockBtn = gameObject.FindThenScript<UIButton>("offset/Lock/BtnClose");
        lockOnBg = gameObject.FindCom("offset/Lock/On");
        lockOffBg = gameObject.FindCom("offset/Lock/Off");

        // The player's text is weighed as it is typed; InputHandler refuses a character past the
        // limit.
        input.onValidate = InputHandler.Instance.ValidateInput;

        // Dragging any of the lists stops the chat from following new messages.
        worldScrollView.onDragStarted = OnDragStarted;
        personScrollView.onDragStarted = OnDragStarted;
        interactionScrollView.onDragStarted = OnDragStarted;
    }

    /// <summary>
    /// Opens as a pop-up shown standalone with a normal collider. The base class reads these three
    /// settings.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.Normal;
    }

    /// <summary>
    /// The caller's callback is ignored; the action from SetOnHideViewAction is passed on instead.
    /// </summary>
    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(onHideViewAct);
    }

    /// <summary>
    /// Registered on all three scroll views, so a drag on any list runs the same stored action.
    /// </summary>
    private void OnDragStarted()
    {
        onDragStartAct.DoOnceNull();
    }

    #region channel parts

    /// <summary>
    /// Shows a channel: the part sets up the panel, then fills the list that it left showing and,
    /// if it has one, its contact grid.
    /// </summary>
    public void InitView(IMainChatView view)
    {
        // partView is stored before the null check, so passing null clears the current part. After
        // that, UpdateView, UpdateNameView and OnNameSelect do nothing.
        partView = view;
        if (view == null)
        {
            return;
        }
        // Init must run first because it switches which panel is active, and GetChatList reads
        // that state. In the other order the part would be handed the previous channel's list.
        view.Init(this);

        UIScrollView scrollView;
        UITable table;
        UILabel timeLabel;
        GetChatList(out scrollView, out table, out timeLabel);
        view.InitView(scrollView, table, timeLabel);

        UIScrollView nameScrollView;
        UIGrid nameGrid;
        // ShowPersonalNameList is asked first and short-circuits, so a part without contacts never
        // gets a grid, even while a name panel is active.
        if (view.ShowPersonalNameList() && GetNameList(out nameScrollView, out nameGrid))
        {
            view.InitNameInfoView(nameScrollView, nameGrid, OnNameSelect);
        }
        UpdateRedPointInfo();
    }

    /// <summary>
    /// New messages of the shown channel.
    /// </summary>
    public void UpdateView()
    {
        if (partView == null)
        {
            return;
        }
        UIScrollView scrollView;
        UITable table;
        UILabel timeLabel;
        GetChatList(out scrollView, out table, out timeLabel);
        // Only the scroll view and table are passed here. The time label is fetched but used only
        // on a full init.
        partView.UpdateView(scrollView, table);
    }

    /// <summary>
    /// The contact list of the shown channel changed.
    /// </summary>
    public void UpdateNameView()
    {
        // Parts without a contact list return here, so only channels that own one rebuild a grid.
        if (partView == null || !partView.ShowPersonalNameList())
        {
            return;
        }
        UIScrollView nameScrollView;
        UIGrid nameGrid;
        if (GetNameList(out nameScrollView, out nameGrid))
        {
            partView.UpdateNameInfoView(nameScrollView, nameGrid, OnNameSelect);
        }
    }

    /// <summary>
    /// The private channel's button shows a red point while any private message is unread.
    /// </summary>
    public void UpdateRedPointInfo()
    {
        personalRedPoint.SetActive(PrivateChatData.Instance.GetUnreadMsgCount() > 0);
    }

    public bool IsInPrivateChatView()
    {
        // A type test, so a subclass of PartPersonalChatView also counts as the private view.
        return partView is PartPersonalChatView;
    }

    /// <summary>
    /// A contact (or sub-channel) was picked: the part already points its data at it, so the list
    /// is filled again.
    /// </summary>
    private void OnNameSelect(string key)
    {
        if (partView == null)
        {
            return;
        }
        UIScrollView scrollView;
        UITable table;
        UILabel timeLabel;
        GetChatList(out scrollView, out table, out timeLabel);
        // InitView is called, not UpdateView: the same call a channel switch makes, now with the
        // part already pointed at the picked key.
        partView.InitView(scrollView, table, timeLabel);
        UpdateRedPointInfo();
    }

    private void GetChatList(out UIScrollView scrollView, out UITable table, out UILabel timeLabel)
    {
        // The private panel wins when both it and the interaction panel are active. The world
        // widgets are returned whenever neither is active, so they also serve every channel that
        // shows the shared list.
        if (personChatObj.activeSelf)
        {
            scrollView = personScrollView;
            table = personTable;
            timeLabel = personTimeLabel;
        }
        else if (interactionChatObj.activeSelf)
        {
            scrollView = interactionScrollView;
            table = interactionTable;
            timeLabel = interactionTimeLabel;
        }
        else
        {
            scrollView = worldScrollView;
            table = worldTable;
            timeLabel = worldTimeLabel;
        }
    }

    /// <summary>
    /// Checks the panels in the same order as GetChatList. For the world list both outs are null
    /// and the result is false, so callers must check the result before using them.
    /// </summary>
    private bool GetNameList(out UIScrollView scrollView, out UIGrid grid)
    {
        if (personChatObj.activeSelf)
        {
            scrollView = personNameScrollView;
            grid = personNameGrid;
            return true;
        }
        if (interactionChatObj.activeSelf)
        {
            scrollView = interactionNameScrollView;
            grid = interactionNameGrid;
            return true;
        }
        scrollView = null;
        grid = null;
        return false;
    }

    /// <summary>
    /// Turns on the saved channel's toggle without raising its handler, then lets the caller set up
    /// that channel.
    /// </summary>
    public void InitPartViewToggleShow(ChatService.eChatType chatType, Action onReady)
    {
        // In NGUI, UIToggle.Set with a false second argument skips onChange, so the lambda built
        // by SetToggleAction does not fire here.
        GetToggle(chatType).Set(true, false);
        onReady.DoOnceNull();
    }

    /// <summary>
    /// For example, eChatType.Team returns teamToggle. A value matching none of the tests falls
    /// through to the last return.
    /// </summary>
    private UIToggle GetToggle(ChatService.eChatType chatType)
    {
        if (chatType == ChatService.eChatType.System)
        {
            return systemToggle;
        }
        else if (chatType == ChatService.eChatType.World)
        {
            return worldToggle;
        }
        else if (chatType == ChatService.eChatType.Group)
        {
            return groupToggle;
        }
        else if (chatType == ChatService.eChatType.Personal)
        {
            return personalToggle;
        }
        else if (chatType == ChatService.eChatType.Team)
        {
            return teamToggle;
        }
        else if (chatType == ChatService.eChatType.Inter)
        {
            return interChatToggle;
        }
        // As in MainChatLogic.GetPartView, any other type is the interaction channel.
        return interactionToggle;
    }

    #endregion

    #region panel parts

    public void ShowWorldChatView(bool show)
    {
        worldChatObj.SetActive(show);
    }

    public void ShowPersonChatView(bool show)
    {
        personChatObj.SetActive(show);
    }

    public void ShowInteractionChatView(bool show)
    {
        interactionChatObj.SetActive(show);
    }

    /// <summary>
    /// The input box, send button and emoji button are shown or hidden together. The voice button
    /// is not touched here.
    /// </summary>
    public void ShowInputField(bool show)
    {
        input.gameObject.SetActive(show);
        sendBtn.gameObject.SetActive(show);
        emoBtn.gameObject.SetActive(show);
    }

    public void ShowSendLabel(bool show)
    {
        sendLabel.SetActive(show);
    }

    /// <summary>
    /// The text is set even when the label is hidden, so it is already in place the next time the
    /// label is shown.
    /// </summary>
    public void ShowCostInfo(bool show, string text)
    {
        costLabel.gameObject.SetActive(show);
        costLabel.text = text;
    }

    public void ShowFreeTimes(bool show, string text)
    {
        freeTimesLabel.gameObject.SetActive(show);
        freeTimesLabel.text = text;
    }

    public void ShowNoGroup(bool show)
    {
        noGroupObj.SetActive(show);
    }

    public void ShowNonSpeak(bool show)
    {
        nonSpeakObj.SetActive(show);
    }

    public void ShowSystemBtnArrow(bool show)
    {
        systemArrow.SetActive(show);
    }

    public void ShowWorldBtnArrow(bool show)
    {
        worldArrow.SetActive(show);
    }

    public void ShowGroupBtnArrow(bool show)
    {
        groupArrow.SetActive(show);
    }

    public void ShowPersonalBtnArrow(bool show)
    {
        personalArrow.SetActive(show);
    }

    public void ShowInteractionBtnArrow(bool show)
    {
        interactionArrow.SetActive(show);
    }

    public void ShowTeamBtnArrow(bool show)
    {
        teamArrow.SetActive(show);
    }

    public void ShowInterChatBtnArrow(bool show)
    {
        interChatArrow.SetActive(show);
    }

    /// <summary>
    /// Locked, the lists stay where the player left them; the two backgrounds show which state
    /// holds.
    /// </summary>
    public void ChangeChatLockBg(bool chatLock)
    {
        lockOnBg.SetActive(chatLock);
        lockOffBg.SetActive(!chatLock);
    }

    #endregion

    #region input

    public void ResetInputDefaultText()
    {
        // With an empty value, UIInput shows its default text again.
        input.value = string.Empty;
    }

    /// <summary>
    /// Appends a link or emoji text made by InputHandler to what the player typed.
    /// </summary>
    public void ChangeInput(string insertValue)
    {
        if (string.IsNullOrEmpty(insertValue))
        {
            return;
        }
        // Appends at the end of the text, not at the caret: typed "hi" plus an emoji text gives
        // "hi" followed by that text.
        input.value = input.value + insertValue;
    }

    /// <summary>
    /// The typed text as it is sent (links replaced by marks) and the links' attachments.
    /// </summary>
    public List<ChatService.ChatAttachItem> GetAttachItemList(out string chatStr)
    {
        // InputHandler does the conversion; this view only supplies the current text.
        return InputHandler.Instance.GetAttachItemList_(input.value, out chatStr);
    }

    #endregion

    #region actions

    private static void SetToggleAction(UIToggle toggle, Action act)
    {
        // The check skips the change event a toggle raises when it turns off.
        EventDelegate.Set(toggle.onChange, () =>
        {
            if (toggle.value)
            {
                act.DoOnceNull();
            }
        });
    }

    private static void SetClickAction(UIButton btn, Action act)
    {
        // Assigning onClick likewise replaces any earlier click handler on the button's listener.
        btn.gameObject.GetEvtListener().onClick = (go) =>
        {
            act.DoOnceNull();
        };
    }

    public void SetSystemBtnAction(Action act)
    {
        SetToggleAction(systemToggle, act);
    }

    public void SetWorldBtnAction(Action act)
    {
        SetToggleAction(worldToggle, act);
    }

    public void SetGroupBtnAction(Action act)
    {
        SetToggleAction(groupToggle, act);
    }

    public void SetPersonalBtnAction(Action act)
    {
        SetToggleAction(personalToggle, act);
    }

    public void SetInteractionBtnAction(Action act)
    {
        SetToggleAction(interactionToggle, act);
    }

    public void SetTeamBtnAction(Action act)
    {
        SetToggleAction(teamToggle, act);
    }

    public void SetInterChatBtnAction(Action act)
    {
        SetToggleAction(interChatToggle, act);
    }

    public void SetArrowBtnAction(Action act)
    {
        SetClickAction(arrowBtn, act);
    }

    public void SetEmoBtnAction(Action act)
    {
        SetClickAction(emoBtn, act);
    }

    public void setVoiceBtnAction(Action act)
    {
        SetClickAction(voiceBtn, act);
    }

    public void SetSendBtnClickAction(Action act)
    {
        SetClickAction(sendBtn, act);
    }

    public void SetJoinGroupAction(Action act)
    {
        SetClickAction(joinGroupBtn, act);
    }

    public void OpenChatLock(Action<bool> act)
    {
        // Open passes true and Close passes false, so one handler taking a bool can serve both
        // buttons. With a null callback the click does nothing.
        openLockBtn.gameObject.GetEvtListener().onClick = (go) =>
        {
            if (act != null)
            {
                act(true);
            }
        };
    }

    public void CloseChatLock(Action<bool> act)
    {
        closeLockBtn.gameObject.GetEvtListener().onClick = (go) =>
        {
            if (act != null)
            {
                act(false);
            }
        };
    }

    public void SetOnDragStartAction(Action act)
    {
        // Only stored here; OnDragStarted reads it when a drag begins, so a later call takes
        // effect on the next drag.
        onDragStartAct = act;
    }

    public void SetOnHideViewAction(Action act)
    {
        // OnHideView reads this each time the view hides.
        onHideViewAct = act;
    }

    #endregion

    #region animation

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (!tweenPosition)
        {
            return;
        }
        // onFinished is cleared before adding, so only the latest caller's callback runs when the
        // tween ends. With no tween, onComplete is never called.
        tweenPosition.onFinished.Clear();
        if (null != onComplete)
        {
            EventDelegate.Add(tweenPosition.onFinished, onComplete);
        }
        tweenPosition.PlayForward();
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (!tweenPosition)
        {
            return;
        }
        tweenPosition.onFinished.Clear();
        if (null != onComplete)
        {
            EventDelegate.Add(tweenPosition.onFinished, onComplete);
        }
        // Plays the same tween backwards, toward its start position, with the same callback
        // handling.
        tweenPosition.PlayReverse();
    }

    public void ResetAnimation()
    {
        if (!tweenPosition)
        {
            return;
        }
        // Snaps the tween to its start without playing it and leaves onFinished unchanged.
        tweenPosition.ResetToBeginning();
    }

    #endregion
}
