/*
 * Inter channel part view for the main chat window. Init resets the input and always shows the
 * input field, the send label and the shared world chat list. It highlights only the Inter tab
 * arrow and hides the cost, free-times, no-group, non-speak, personal and interaction widgets.
 * Message lists for the Inter channel come from ChatData and are built and refreshed through
 * ChatUtils. The personal name-list members do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ChatService;

/// <summary>
/// 部落聊天
/// </summary>
class PartInterChatView : IMainChatView
{
    private ChatService.eChatType chatType = ChatService.eChatType.Inter;

    /// <summary>
    /// Unlike the group view, there is no membership check, so input is always available.
    /// </summary>
    public void Init(UIMainChatView view)
    {
        view.ResetInputDefaultText();
        //部落聊天
        view.ShowInterChatBtnArrow(true);
        //input
        view.ShowInputField(true);
        view.ShowWorldChatView(true);
        view.ShowSendLabel(true);
        //免费次数
        view.ShowFreeTimes(false, string.Empty);
        //花费
        view.ShowCostInfo(false, string.Empty);
        //世界聊天
        view.ShowWorldBtnArrow(false);
        //组队聊天
        view.ShowTeamBtnArrow(false);
        //系统聊天
        view.ShowSystemBtnArrow(false);
        //公会聊天
        view.ShowGroupBtnArrow(false);
        //私聊
        view.ShowPersonalBtnArrow(false);

        view.ShowInteractionBtnArrow(false);

        view.ShowNoGroup(false);
        view.ShowNonSpeak(false);
        view.ShowPersonChatView(false);
        view.ShowInteractionChatView(false);

    }

    /// <summary>
    /// False, so no contact name list is shown for this channel.
    /// </summary>
    public bool ShowPersonalNameList()
    {
        return false;
    }

    public List<PartNameInfo> GetPersonalNameList()
    {
        return null;
    }

    public void InitView(UIScrollView scrollView, UITable table, UILabel timeLabel)
    {
        // Full rebuild from every stored Inter message, used when the channel is first shown.
        ChatUtils.InitPartChatView(ChatData.Instance.GetChatList(chatType), scrollView, table, timeLabel, chatType, ChatPrefabType.OTHER);
    }

    public void UpdateView(UIScrollView scrollView, UITable table, PartNameInfo info = null)
    {
        // Incremental refresh from the updated-message list only.
        ChatUtils.UpdatePartChatView(ChatData.Instance.GetUpdateChatList(chatType), scrollView, table, chatType, ChatPrefabType.OTHER);
    }

    public void InitNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
    {
    }

    public void UpdateNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
    {
    }
}
