/*
 * Presents team chat in the main chat window. Init turns on the shared message panel, the input
 * field, the send label and the team tab arrow, and hides the other panels and arrows. InitView
 * and UpdateView draw TeamChat messages from ChatData with the OTHER prefab type. The view has no
 * partner list, so the name-list methods do nothing or return null.
 */
using System;
using System.Collections.Generic;

internal class PartTeamChatView : IMainChatView
{
	private ChatService.eChatType chatType = ChatService.eChatType.TeamChat;

	public bool ShowPersonalNameList()
	{
		return false;
	}

	public List<PartNameInfo> GetPersonalNameList()
	{
		return null;
	}

	public void Init(UIMainChatView view)
	{
		view.ResetInputDefaultText();
		view.ShowWorldChatView(true);
		view.ShowTeamBtnArrow(true);
		view.ShowInputField(true);
		view.ShowSendLabel(true);
		view.ShowFreeTimes(false, string.Empty);
		view.ShowCostInfo(false, string.Empty);
		view.ShowWorldBtnArrow(false);
		view.ShowSystemBtnArrow(false);
		view.ShowGroupBtnArrow(false);
		view.ShowPersonalBtnArrow(false);
		view.ShowInteractionBtnArrow(false);
		view.ShowInterChatBtnArrow(false);
		view.ShowNoGroup(false);
		view.ShowNonSpeak(false);
		view.ShowPersonChatView(false);
		view.ShowInteractionChatView(false);
	}

	public void InitView(UIScrollView scrollView, UITable table, UILabel timeLabel)
	{
		// Team chat shares the world panel, shown by ShowWorldChatView in Init, and its OTHER
		// prefab type, so it differs from the world view only in channel and tab arrow.
		ChatUtils.InitPartChatView(ChatData.Instance.GetChatList(this.chatType), scrollView, table, timeLabel, this.chatType, ChatPrefabType.OTHER);
	}

	public void UpdateView(UIScrollView scrollView, UITable table, PartNameInfo info = null)
	{
		ChatUtils.UpdatePartChatView(ChatData.Instance.GetUpdateChatList(this.chatType), scrollView, table, this.chatType, ChatPrefabType.OTHER);
	}

	public void InitNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
	}

	public void UpdateNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
	}
}
