/*
 * Presents the system message channel in the main chat window as a log without input. Init shows
 * the shared message panel with the no-speaking notice and hides the input field. InitView and
 * UpdateView draw SystemMsg messages from ChatData with the SYSTEM prefab type. The view has no
 * partner list, so the name-list methods do nothing or return null.
 */
using System;
using System.Collections.Generic;

internal class PartSystemChatView : IMainChatView
{
	private ChatService.eChatType chatType = ChatService.eChatType.SystemMsg;

	public void Init(UIMainChatView view)
	{
		// Send label, cost info and free-times text are not set here, so they keep whatever state
		// the previously shown view gave them.
		view.ResetInputDefaultText();
		view.ShowSystemBtnArrow(true);
		view.ShowNonSpeak(true);
		view.ShowWorldChatView(true);
		view.ShowTeamBtnArrow(false);
		view.ShowWorldBtnArrow(false);
		view.ShowGroupBtnArrow(false);
		view.ShowPersonalBtnArrow(false);
		view.ShowInteractionBtnArrow(false);
		view.ShowInterChatBtnArrow(false);
		view.ShowNoGroup(false);
		view.ShowInputField(false);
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

	public List<ChatService.ChatMessageData> GetViewData(string userId = null)
	{
		return ChatData.Instance.GetMsgDataList(this.chatType, null);
	}

	public void InitView(UIScrollView scrollView, UITable table, UILabel timeLabel)
	{
		ChatUtils.InitPartChatView(ChatData.Instance.GetChatList(this.chatType), scrollView, table, timeLabel, this.chatType, ChatPrefabType.SYSTEM);
	}

	public void UpdateView(UIScrollView scrollView, UITable table, PartNameInfo info = null)
	{
		ChatUtils.UpdatePartChatView(ChatData.Instance.GetUpdateChatList(this.chatType), scrollView, table, this.chatType, ChatPrefabType.SYSTEM);
	}

	public void InitNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
	}

	public void UpdateNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
	}
}
