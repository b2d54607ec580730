/*
 * Presents world chat in the main chat window. Init turns on the shared message panel, the input
 * field, the send label and the world tab arrow, and hides the other panels and arrows. InitView
 * and UpdateView draw World messages from ChatData with the OTHER prefab type. The view has no
 * partner list, so the name-list methods do nothing or return null.
 */
using System;
using System.Collections.Generic;

internal class PartWorldChatView : IMainChatView
{
	private ChatService.eChatType chatType = ChatService.eChatType.World;

	public void Init(UIMainChatView view)
	{
		// Input field and send label are shown, while free-times and cost text are hidden and
		// given empty strings.
		view.ResetInputDefaultText();
		view.ShowWorldBtnArrow(true);
		view.ShowInputField(true);
		view.ShowWorldChatView(true);
		view.ShowSendLabel(true);
		view.ShowFreeTimes(false, string.Empty);
		view.ShowCostInfo(false, string.Empty);
		view.ShowTeamBtnArrow(false);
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
		// InitView draws the full channel list from GetChatList, while UpdateView passes only
		// GetUpdateChatList's result to UpdatePartChatView.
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
