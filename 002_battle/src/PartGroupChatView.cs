/*
 * Group (guild) channel part view for the main chat window. Init sets up the shared chat view: the
 * input appears only when the player belongs to a group, and otherwise the no-group panel shows.
 * Only the group tab arrow is highlighted. The list methods read and refresh Group-channel
 * messages from ChatData through ChatUtils. The personal name-list members are empty, because this
 * channel has no contact list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ChatService;

/// <summary>
/// 公会聊天
/// </summary>
class PartGroupChatView : IMainChatView
{
    private ChatService.eChatType chatType = ChatService.eChatType.Group;

    /// <summary>
    /// Called by UIMainChatView.InitView when this channel is selected; it resets the input first
    /// so text typed in another channel is not carried over.
    /// </summary>
    public void Init(UIMainChatView view)
    {
        view.ResetInputDefaultText();
        // An empty group id means the player has no group, so the input is hidden and the no-group
        // panel is shown instead.
        if (string.IsNullOrEmpty(UserGroupDataHolder.Instance.GetGroupId()))
        {
            view.ShowInputField(false);
            view.ShowNoGroup(true);
        }
        else
        {
            view.ShowInputField(true);
            view.ShowNoGroup(false);
            // Cost, free-times and similar widgets are turned off only in the in-group branch.
            view.ShowCostInfo(false, string.Empty);
            view.ShowFreeTimes(false, string.Empty);
            view.ShowSendLabel(true);
        }
        // Group messages are shown in the world chat list area; the personal and interaction areas
        // are hidden.
        view.ShowWorldChatView(true);
        view.ShowGroupBtnArrow(true);
        view.ShowTeamBtnArrow(false);
        view.ShowWorldBtnArrow(false);
        view.ShowSystemBtnArrow(false);
        view.ShowPersonalBtnArrow(false);
        view.ShowInteractionBtnArrow(false);
        view.ShowInterChatBtnArrow(false);
        view.ShowNonSpeak(false);
        view.ShowPersonChatView(false);
        view.ShowInteractionChatView(false);
    }

    public bool ShowPersonalNameList()
    {
        return false;
    }

    public List<PartNameInfo> GetPersonalNameList()
    {
        return null;
    }


    public List<ChatMessageData> GetViewData(string userId = null)
    {
        return ChatData.Instance.GetMsgDataList(chatType);
    }

    public void InitView(UIScrollView scrollView, UITable table, UILabel timeLabel)
    {
        // Builds the full list from all stored Group messages.
        ChatUtils.InitPartChatView(ChatData.Instance.GetChatList(chatType), scrollView, table, timeLabel, chatType, ChatPrefabType.OTHER);
    }

    public void UpdateView(UIScrollView scrollView, UITable table, PartNameInfo info = null)
    {
        // Appends only the updated message list; the name info argument is ignored.
        ChatUtils.UpdatePartChatView(ChatData.Instance.GetUpdateChatList(chatType), scrollView, table, chatType, ChatPrefabType.OTHER);
    }

    public void InitNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
    {
    }

    public void UpdateNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
    {
    }
}
