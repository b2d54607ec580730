/*
 * Drives the main chat window: it opens the view and wires each channel button to its part view.
 * It routes the send button by channel and tracks shown, lock and cooling state. Every public
 * static entry first checks for a Lua override and, if one exists, delegates to it and skips the
 * C# path. Show must run before the handlers that use the view field. Show registers the UI events
 * whose handles are kept in acList, and hiding the view clears them. The updator stream reports
 * the view state: false once the view has opened and true when it hides or the layer closes.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using FRP;
using static Main;
using GameFramework;
using NSGameData;

/// <summary>
/// Eager singleton; the static entry points forward to the private logic instance.
/// </summary>
class MainChatLogic
{
    private ChatService.eChatType chatType = ChatService.eChatType.World;

    private const int chatCoolingTime = 10;

    private string costTip;

    private string freeTip;

    private int chatNeedGold;

    private int maxCostTipTimes;

    private UIMainChatView view;

    private bool isShow = false;

    private bool isWorldInCooling = false;

    private bool isGroupInCooling = false;

    private bool isPersonCooling = false;

    private bool isTeamInCooling = false;

    private int showTipTimes = 0;

    private bool chatLock = false;

    private EventStream<bool> updator;

    /// <summary>
    /// 好友事件列表
    /// </summary>
    List<Action> acList = new List<Action>();

    /// <summary>
    /// With a Lua override present, the constructor returns before creating updator or loading the
    /// config values, so the C# paths that use them rely on the override staying in place.
    /// </summary>
    private MainChatLogic()
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "MainChatLogic"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "MainChatLogic");
            return;
        }
        updator = EventStream<bool>.Create(EventChannelName.ChatViewChange, null, null);
        // The stream starts holding true, the value fired when the view is hidden, which matches
        // the view not being open yet.
        updator.Hold(true);
        costTip = ChineseCfgHelper.instance.GetString("CHAT_COST_TIPS");
        freeTip = ChineseCfgHelper.instance.GetString("CHAT_FREE");
        // Gold cost and maximum cost-tip count come from public config entries 1 and 2.
        chatNeedGold = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(1);
        maxCostTipTimes = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(2);
    }

    #region interface

    /// <summary>
    /// The part views are shared static instances, so each channel keeps one view object across
    /// openings.
    /// </summary>
    private static readonly MainChatLogic logic = new MainChatLogic();

    private static readonly PartSystemChatView systemChatView = new PartSystemChatView();

    private static readonly PartWorldChatView worldChatView = new PartWorldChatView();

    private static readonly PartGroupChatView groupChatView = new PartGroupChatView();

    private static readonly PartPersonalChatView personalChatView = new PartPersonalChatView();

    private static readonly PartInteractionChatView interactionChatView = new PartInteractionChatView();

    private static readonly PartTeamChatView teamChatView = new PartTeamChatView();

    private static readonly PartInterChatView interChatView = new PartInterChatView();

    /// <summary>
    /// 显示主聊天窗口
    /// </summary>
    public static void ShowMainChatView(ChatService.eChatType chatType = ChatService.eChatType.World)
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "ShowMainChatView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "ShowMainChatView", chatType);
            return;
        }
        logic.Show(chatType);
    }

    /// <summary>
    /// 在输入框中插入物品
    /// </summary>
    /// <param name="insertValue"></param>
    public static void InsertInputValue(string insertValue)
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "InsertInputValue"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "InsertInputValue", insertValue);
            return;
        }
        logic.ChangeInput(insertValue);
    }

    /// <summary>
    /// 切换频道类型
    /// </summary>
    /// <param name="type"></param>
    public static void UpdateChannelType(ChatService.eChatType type)
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "UpdateChannelType"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "UpdateChannelType", type);
            return;
        }
        logic.chatType = type;
    }

    public static IEventStream<bool> updateState
    {
        get { return logic.updator; }
    }

    #endregion

    /// <summary>
    /// Sets the channel first, so GetPartView and the toggle callback below initialise the
    /// requested channel.
    /// </summary>
    private void Show(ChatService.eChatType chatType)
    {
        this.chatType = chatType;
        UIManager.Instance.ShowView<UIMainChatView>(ViewID.UIChat);
        view = UIManager.Instance.GetView(ViewID.UIChat) as UIMainChatView;
        // If the view could not be obtained, nothing is wired and no events are registered.
        if (!view)
        {
            return;
        }

        // Fold state and updator false are raised only after the enter animation completes, not
        // when the view opens.
        view.EnterAnimation(() =>
        {
            isShow = true;
            updator.Fire(false);
            UIEventSystem.UIEventMgr.Raise(GameMainEvent.ChatViewChangeState.ToString(), ChatViewState.Fold);
        });
        view.SetArrowBtnAction(OnArrowBtnHandler);
        view.SetOnHideViewAction(OnHideViewHandler);
        view.SetEmoBtnAction(EmoOrItemChatLogic.ShowEmoOrItemView);
        // Each channel button updates chatType before initialising its part view, so the send
        // handler routes by the channel on screen.
        view.SetSystemBtnAction(() =>
        {
            this.chatType = ChatService.eChatType.System;
            view.InitView(systemChatView);
        });
        view.SetWorldBtnAction(() =>
        {
            this.chatType = ChatService.eChatType.World;
            view.InitView(worldChatView);
        });
        view.SetGroupBtnAction(() =>
        {
            this.chatType = ChatService.eChatType.Group;
            view.InitView(groupChatView);
        });
        view.SetPersonalBtnAction(() =>
        {
            this.chatType = ChatService.eChatType.Personal;
            view.InitView(personalChatView);
        });
        view.SetInteractionBtnAction(() =>
        {
            this.chatType = ChatService.eChatType.Interact;
            view.InitView(interactionChatView);
        });
        view.SetTeamBtnAction(() =>
        {
            this.chatType = ChatService.eChatType.Team;
            view.InitView(teamChatView);
        });
        view.SetInterChatBtnAction(() =>
        {
            this.chatType = ChatService.eChatType.Inter;
            view.InitView(interChatView);
        });
        view.setVoiceBtnAction(() => { UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("390").Text); });
        // Initialises the part view for the starting channel and re-applies the stored lock,
        // because the view's lock background does not otherwise reflect chatLock when it opens.
        view.InitPartViewToggleShow(this.chatType, () =>
        {
            view.InitView(GetPartView(this.chatType));
            ChangeChatLock(chatLock);
        });
        view.SetSendBtnClickAction(OnSendBtnClickHandler);
        view.SetJoinGroupAction(OnJoinGroupBtnClick);
        view.OpenChatLock(ChangeChatLock);
        view.CloseChatLock(ChangeChatLock);
        // Starting a drag locks the chat.
        view.SetOnDragStartAction(() =>
        {
            ChangeChatLock(true);
        });
        InitViewAndEvent();
    }

    private void InitViewAndEvent()
    {
        // Each Register call returns an Action that is kept in acList for ClearAllEvent.
        Action action1 = UIEventSystem.UIEventMgr.Register(ChatEvent.MESSGAE_UPDATE.ToString(), (string eve, object param) =>
        {
            if (param == null)
            {
                return;
            }
            if (!view)
            {
                return;
            }
            // The payload is the channel whose messages changed; only the channel on screen is
            // refreshed.
            ChatService.eChatType type = (ChatService.eChatType)param;
            if (type != chatType)
            {
                return;
            }
            view.UpdateView();
        });
        Action action2 = UIEventSystem.UIEventMgr.Register(ChatEvent.PRIVATE_UPDATE.ToString(), (string evt, object param) =>
        {
            if (!view)
            {
                return;
            }
            view.UpdateRedPointInfo();

        });

        Action action3 = UIEventSystem.UIEventMgr.Register(ChatEvent.PRIVATE_NAME_UPDATE.ToString(), (string eve, object param) =>
        {
            if (!view)
            {
                return;
            }
            view.UpdateNameView();
        });

        Action action4 = UIEventSystem.UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), (string a, object b) => { PrivateChatData.Instance.CurPersonalChatUserId = string.Empty; });

        // On a successful send, both the input text and the InputHandler attachment state are
        // reset. A failed send keeps the tokens so they can still be resolved on retry.
        Action action5 = UIEventSystem.UIEventMgr.Register(ChatEvent.CHAT_SEND_RESULT.ToString(), (string eve, object param) =>
        {
            if (!view)
            {
                return;
            }
            if (param == null)
            {
                return;
            }
            bool ret = (bool)param;
            if (ret)
            {
                view.ResetInputDefaultText();
                InputHandler.Instance.ResetInputValue();
            }
        });

        acList.Add(action1);
        acList.Add(action2);
        acList.Add(action3);
        acList.Add(action4);
        acList.Add(action5);
    }

    /// <summary>
    /// Passes each stored action to DoOnceNull and empties the list, so the next Show starts from
    /// an empty list.
    /// </summary>
    private void ClearAllEvent()
    {
        if (acList.Count <= 0)
        {
            return;
        }
        for (int i = 0, len = acList.Count; i < len; i++)
        {
            acList[i].DoOnceNull();
        }
        acList.Clear();
    }

    /// <summary>
    /// Any type not listed, including Interact, falls through to the interaction view.
    /// </summary>
    private IMainChatView GetPartView(ChatService.eChatType chatType)
    {
        if (chatType == ChatService.eChatType.System)
        {
            return systemChatView;
        }
        else if (chatType == ChatService.eChatType.World)
        {
            return worldChatView;
        }
        else if (chatType == ChatService.eChatType.Group)
        {
            return groupChatView;
        }
        else if (chatType == ChatService.eChatType.Personal)
        {
            return personalChatView;
        }
        else if (chatType == ChatService.eChatType.Team)
        {
            return teamChatView;
        }
        else if (chatType == ChatService.eChatType.Inter)
        {
            return interChatView;
        }

        return interactionChatView;
    }

    private void ChangeInput(string insertValue)
    {
        if (!view)
        {
            return;
        }
        view.ChangeInput(insertValue);
    }

    /// <summary>
    /// The view is closed only after the quit animation finishes; closing leads to
    /// OnHideViewHandler.
    /// </summary>
    private void OnArrowBtnHandler()
    {
        view.QuitAnimation(() =>
        {
            isShow = false;
            UIManager.Instance.CloseView(view);
        });
    }

    /// <summary>
    /// Fires true and the UnFold state, the counterparts of what Show raises after the enter
    /// animation.
    /// </summary>
    private void OnHideViewHandler()
    {
        if (isShow)
        {
            view.ResetAnimation();
        }
        ResetViewData();
        updator.Fire(true);
        UIEventSystem.UIEventMgr.Raise(GameMainEvent.ChatViewChangeState.ToString(), ChatViewState.UnFold);
    }

    /// <summary>
    /// Clears the world, group and personal cooling flags and drops the view reference; it must run
    /// after ResetAnimation above, which still needs view.
    /// </summary>
    private void ResetViewData()
    {
        isShow = false;
        isWorldInCooling = false;
        isGroupInCooling = false;
        isPersonCooling = false;
        ClearAllEvent();
        view.ResetInputDefaultText();
        view = null;
    }

    /// <summary>
    /// Channels listed here cannot send, so a tip is shown and nothing is built.
    /// </summary>
    private void OnSendBtnClickHandler()
    {
        if (chatType == ChatService.eChatType.Top ||
            chatType == ChatService.eChatType.TopUp ||
            chatType == ChatService.eChatType.F ||
            chatType == ChatService.eChatType.Interact ||
            chatType == ChatService.eChatType.System)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("391").Text);
            return;
        }
        string chatStr;
        // The view supplies the text with attachment tokens replaced by marks, plus the attachment
        // items.
        List<ChatService.ChatAttachItem> attachMsg = view.GetAttachItemList(out chatStr);

        // A message is rejected only when it has neither attachments nor text.
        if (attachMsg == null || attachMsg.Count <= 0)
        {
            if (string.IsNullOrEmpty(chatStr))
            {
                UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("CHAT_NO_MESSAGE"));
                return;
            }
        }

        ChatService.ChatMessageData chatMessageData = new ChatService.ChatMessageData();
        if (attachMsg != null && attachMsg.Count > 0)
        {
            chatMessageData.attachItem.AddRange(attachMsg);
        }

        chatMessageData.message = chatStr;

        if (chatType == ChatService.eChatType.World)
        {
            // In the world channel, text starting with "* " is a command, not chat. A local
            // command handled on the client only resets the input; otherwise the text is sent as a
            // GM command.
            if (chatStr.StartsWith("* "))
            {
                // 增加本地命令
                if (ChatLocalCommond.Instance.ExecuteCommond(chatStr))
                {
                    view.ResetInputDefaultText();
                    return;
                }
                // 充值gm命令 添加机型和系统版本信息
                if (chatStr.StartsWith("* charge"))
                {
                    PhoneInfoObject phoneInfoObject = LogService.getPhoneInfo();
                    chatStr = chatStr + " " + phoneInfoObject.Imei + " " + phoneInfoObject.SystemVersion;
                }
                NetMsg_GM.SendMsgGMCommand(chatStr);
                return;
            }

            if (isWorldInCooling)
            {
                UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("CHAT_SPEAK_FAST"));
                return;
            }

            SendMessage(ChatService.eChatType.World, chatMessageData, true);
        }
        else if (chatType == ChatService.eChatType.Group)
        {
            // Group chat requires the player to be in a group.
            if (string.IsNullOrEmpty(UserGroupDataHolder.Instance.GetGroupId()))
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("392").Text);
                return;
            }
            if (isGroupInCooling)
            {
                UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("CHAT_SPEAK_FAST"));
                return;
            }
            SendMessage(ChatService.eChatType.Group, chatMessageData, true);
        }
        else if (chatType == ChatService.eChatType.Personal)
        {
            // Private chat requires a selected target; both receiver and sender ids are filled in.
            if (string.IsNullOrEmpty(PrivateChatData.Instance.CurPersonalChatUserId))
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("393").Text);
                return;
            }
            if (isPersonCooling)
            {
                UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("CHAT_SPEAK_FAST"));
                return;
            }

            ChatService.MessageUserInfo receiveUserInfo = new ChatService.MessageUserInfo();
            receiveUserInfo.userId = PrivateChatData.Instance.CurPersonalChatUserId;
            chatMessageData.receiveMessageUserInfo = receiveUserInfo;


            ChatService.MessageUserInfo sendMessageUserInfo = new ChatService.MessageUserInfo();
            sendMessageUserInfo.userId = GameData.MainRole.UserId;
            chatMessageData.sendMessageUserInfo = sendMessageUserInfo;
            SendMessage(ChatService.eChatType.Personal, chatMessageData, false);
        }
        else if (chatType == ChatService.eChatType.Team)
        {
            if (isTeamInCooling)
            {
                UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("CHAT_SPEAK_FAST"));
                return;
            }
            SendMessage(ChatService.eChatType.Team, chatMessageData, false);
        }
        else if (chatType == ChatService.eChatType.Inter)
        {
            // The Inter channel has no cooling check.
            SendMessage(ChatService.eChatType.Inter, chatMessageData, true);
        }
    }

    private void ResetWorldTimeOutMark()
    {
        isWorldInCooling = false;
    }

    private void ResetGroupTimeOutMark()
    {
        isGroupInCooling = false;
    }

    private void ResetTeamTimeOutMark()
    {
        isTeamInCooling = false;
    }

    /// <summary>
    /// isUpdateFree is not used here; every channel sends through the same network call with its
    /// numeric channel type.
    /// </summary>
    private void SendMessage(ChatService.eChatType chatType, ChatService.ChatMessageData message, bool isUpdateFree = false)
    {
        NetMsg_Chat.SendChatMessage((int)chatType, message);
    }

    /// <summary>
    /// 加入公会按钮点击
    /// </summary>
    public void OnJoinGroupBtnClick()
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "OnJoinGroupBtnClick"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "OnJoinGroupBtnClick");
            return;
        }
        GroupMainLogic.ShowGuildEntry();
    }

    /// <summary>
    /// Looks the view up again instead of using the view field, which ResetViewData sets to null,
    /// so the lock is stored even while the view is closed.
    /// </summary>
    private void ChangeChatLock(bool status)
    {
        chatLock = status;
        UIMainChatView view = UIManager.Instance.GetView(ViewID.UIChat) as UIMainChatView;
        if (view)
        {
            view.ChangeChatLockBg(chatLock);
        }

    }

    public static bool GetChatLock()
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "GetChatLock"))
        {
            object luaResult = CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "GetChatLock");
            // The Lua return value is converted to bool before the cast.
            return (bool)CSharpFunctionToLua.ConvertReturnValue(luaResult, "bool" ) ;
        }
        return logic.chatLock;
    }

    public static bool IsInPrivateChatView()
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "IsInPrivateChatView"))
        {
            object luaResult = CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "IsInPrivateChatView");
            return (bool)CSharpFunctionToLua.ConvertReturnValue(luaResult, "bool" ) ;
        }
        UIMainChatView view = UIManager.Instance.GetView(ViewID.UIChat) as UIMainChatView;
        // False when the chat view is not open.
        return view && view.IsInPrivateChatView();
    }

    /// <summary>
    /// A layer opening hides chat updates only while the view is shown, but a layer closing always
    /// fires true.
    /// </summary>
    public static void FireEvt(FixLayer.OprationType type)
    {
        if (CSharpFunctionToLua.Check("MainChatLogic", "FireEvt"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainChatLogic", "FireEvt", type);
            return;
        }
        if (type == FixLayer.OprationType.Open && logic.isShow)
        {
            logic.updator.Fire(false);
        }

        if (type == FixLayer.OprationType.Close)
        {
            logic.updator.Fire(true);
        }
    }
}
