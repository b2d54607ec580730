/*
 * Presents private chat in the main chat window: a list of conversation partners from
 * PrivateChatData beside the message log of the selected partner.
 * PrivateChatData.Instance.CurPersonalChatUserId is the shared selection; InitView, UpdateView,
 * the cell highlights and the callbacks all read it rather than a local field. Selecting a partner
 * goes through NameInfoClickAction, which sets that id and then makes sure the partner's log is
 * loaded before reporting the selection to the caller. When PrivateChatData has no log for the
 * partner, it fetches one through NetMsg_Chat.
 */
using System;
using System.Collections.Generic;
using GameFramework;

internal class PartPersonalChatView : IMainChatView
{
	private ChatService.eChatType chatType = ChatService.eChatType.PersonalChat;

	/// <summary>
	/// Shows the input field, send label, private chat panel and personal tab arrow. Hides cost and
	/// free-times text, the no-speaking notice, and other channels' panels and arrows.
	/// </summary>
	public void Init(UIMainChatView view)
	{
		view.ResetInputDefaultText();
		view.ShowPersonalBtnArrow(true);
		view.ShowInputField(true);
		view.ShowPersonChatView(true);
		view.ShowWorldChatView(false);
		view.ShowSendLabel(true);
		view.ShowCostInfo(false, string.Empty);
		view.ShowFreeTimes(false, string.Empty);
		view.ShowTeamBtnArrow(false);
		view.ShowSystemBtnArrow(false);
		view.ShowWorldBtnArrow(false);
		view.ShowGroupBtnArrow(false);
		view.ShowInteractionBtnArrow(false);
		view.ShowInterChatBtnArrow(false);
		view.ShowNoGroup(false);
		view.ShowNonSpeak(false);
		view.ShowInteractionChatView(false);
	}

	public bool ShowPersonalNameList()
	{
		return true;
	}

	public List<PartNameInfo> GetPersonalNameList()
	{
		return PrivateChatData.Instance.GetPersonalNameList();
	}

	public List<ChatService.ChatMessageData> GetViewData(string userId = null)
	{
		return PrivateChatData.Instance.GetChatLog(userId, false);
	}

	public void InitView(UIScrollView scrollView, UITable table, UILabel timeLabel)
	{
		ChatUtils.InitPartChatView(PrivateChatData.Instance.GetChatLog(PrivateChatData.Instance.CurPersonalChatUserId, false), scrollView, table, timeLabel, this.chatType, ChatPrefabType.PRIVATE);
	}

	public void UpdateView(UIScrollView scrollView, UITable table, PartNameInfo info = null)
	{
		// Same as InitView except for the true passed as GetChatLog's second argument.
		ChatUtils.UpdatePartChatView(PrivateChatData.Instance.GetChatLog(PrivateChatData.Instance.CurPersonalChatUserId, true), scrollView, table, this.chatType, ChatPrefabType.PRIVATE);
	}

	public void InitNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
		List<PartNameInfo> personalNameList = this.GetPersonalNameList();
		// With no partners the grid is emptied and onNameSelect receives null, so the caller
		// learns that nothing is selected.
		if (CollectionExtension.IsNullOrEmpty<PartNameInfo>(personalNameList))
		{
			UITableExtension.UpdateContainer<PartNameInfo, PartPersonalNameInfo>(privateChatGrid, null, 0, UIPoolManager.Instance.GetUIPrefab(PartPersonalNameInfo.GetPrefab(), ViewID.UIChat), (Action<PartNameInfo, PartPersonalNameInfo>)null, true);
			onNameSelect.Invoke(null);
			return;
		}
		string userId = PrivateChatData.Instance.CurPersonalChatUserId;
		// Without a current partner the first list entry is selected. An existing selection is
		// kept and its messages are marked read through ReadPersonalMsg, which the fallback path
		// does not do.
		if (string.IsNullOrEmpty(userId))
		{
			userId = personalNameList[0].UserId;
		}
		else
		{
			PrivateChatData.Instance.ReadPersonalMsg(userId);
		}
		this.NameInfoClickAction(userId, onNameSelect);
		UITableExtension.UpdateContainer<PartNameInfo, PartPersonalNameInfo>(privateChatGrid, personalNameList, personalNameList.Count, UIPoolManager.Instance.GetUIPrefab(PartPersonalNameInfo.GetPrefab(), ViewID.UIChat), delegate(PartNameInfo data, PartPersonalNameInfo cell)
		{
			cell.OnBindViewElement();
			cell.SetToggleAction(delegate(string key)
			{
				this.NameInfoClickAction(key, onNameSelect);
			});
			// The highlight is read when each cell is bound, after NameInfoClickAction above has
			// already set the current id.
			cell.InitData(data, data.UserId == PrivateChatData.Instance.CurPersonalChatUserId);
		}, true);
	}

	public void UpdateNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
		List<PartNameInfo> personalNameList = this.GetPersonalNameList();
		if (CollectionExtension.IsNullOrEmpty<PartNameInfo>(personalNameList))
		{
			UITableExtension.UpdateContainer<PartNameInfo, PartPersonalNameInfo>(privateChatGrid, null, 0, UIPoolManager.Instance.GetUIPrefab(PartPersonalNameInfo.GetPrefab(), ViewID.UIChat), (Action<PartNameInfo, PartPersonalNameInfo>)null, true);
			onNameSelect.Invoke(null);
			return;
		}
		string curUserId = PrivateChatData.Instance.CurPersonalChatUserId;
		// An existing selection is left alone here, unlike in InitNameInfoView: there is no
		// reselection, no log load and no onNameSelect call.
		if (string.IsNullOrEmpty(curUserId))
		{
			curUserId = personalNameList[0].UserId;
			this.NameInfoClickAction(curUserId, onNameSelect);
		}
		UITableExtension.UpdateContainer<PartNameInfo, PartPersonalNameInfo>(privateChatGrid, personalNameList, personalNameList.Count, UIPoolManager.Instance.GetUIPrefab(PartPersonalNameInfo.GetPrefab(), ViewID.UIChat), delegate(PartNameInfo data, PartPersonalNameInfo cell)
		{
			cell.OnBindViewElement();
			cell.SetToggleAction(delegate(string userId)
			{
				this.NameInfoClickAction(userId, onNameSelect);
			});
			cell.InitData(data, data.UserId == PrivateChatData.Instance.CurPersonalChatUserId);
		}, true);
	}

	/// <summary>
	/// The callback reads CurPersonalChatUserId when it runs rather than capturing userId. If the
	/// log must be fetched and the selection changes meanwhile, the newer id is reported.
	/// </summary>
	private void NameInfoClickAction(string userId, Action<string> act)
	{
		PrivateChatData.Instance.CurPersonalChatUserId = userId;
		this.InitPersonalChatLog(PrivateChatData.Instance.CurPersonalChatUserId, delegate
		{
			if (act == null)
			{
				return;
			}
			act.Invoke(PrivateChatData.Instance.CurPersonalChatUserId);
		});
	}

	/// <summary>
	/// A cached log runs the continuation at once. Otherwise the continuation is passed to
	/// NetMsg_Chat.GetPersonalChatList, and when it runs depends on that call.
	/// </summary>
	private void InitPersonalChatLog(string userId, Action afterInitPersonalChatLogAction)
	{
		if (PrivateChatData.Instance.HasChatLog(userId))
		{
			afterInitPersonalChatLogAction.Invoke();
		}
		else
		{
			NetMsg_Chat.GetPersonalChatList(userId, afterInitPersonalChatLogAction);
		}
	}
}
