/*
 * Presents the interaction chat channel in the main chat window as a fixed list of three named
 * tabs, each standing for a chat channel. The constructor builds the tab entries, taking their
 * names from CodeChineseHelper config. Init arranges the window's panels, and InitView and
 * UpdateView draw messages from ChatData for whichever channel is current. Selecting a tab, either
 * the first one by default in InitNameInfoView or any one through a cell toggle, parses that
 * entry's UserId back into a channel value. It stores the value in chatType and passes it to
 * MainChatLogic.UpdateChannelType, so later view calls read that channel.
 */
using System;
using System.Collections.Generic;
using GameFramework;

internal class PartInteractionChatView : IMainChatView
{
	/// <summary>
	/// Current channel. It starts at InteractionChat and is replaced whenever a tab is selected, so
	/// InitView and UpdateView follow the last selection.
	/// </summary>
	private ChatService.eChatType chatType = ChatService.eChatType.InteractionChat;

	private List<PartNameInfo> nameInfoList = new List<PartNameInfo>(4);

	public PartInteractionChatView()
	{
		// Each entry's UserId holds a channel value as a decimal string, not a user. The first
		// entry is the starting channel, so InitNameInfoView selects it by default.
		PartNameInfo partNameInfo = new PartNameInfo();
		partNameInfo.UserId = ((int)this.chatType).ToString();
		partNameInfo.Name = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(394.ToString()).Text;
		this.nameInfoList.Add(partNameInfo);
		PartNameInfo partNameInfo2 = new PartNameInfo();
		partNameInfo2.UserId = 7.ToString();
		partNameInfo2.Name = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(395.ToString()).Text;
		this.nameInfoList.Add(partNameInfo2);
		PartNameInfo partNameInfo3 = new PartNameInfo();
		partNameInfo3.UserId = 4.ToString();
		partNameInfo3.Name = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(396.ToString()).Text;
		this.nameInfoList.Add(partNameInfo3);
	}

	/// <summary>
	/// Shows the interaction panel, its tab arrow and the no-speaking notice. Hides the input
	/// field, send label, cost and free-times text, and every other channel's panel and arrow.
	/// </summary>
	public void Init(UIMainChatView view)
	{
		view.ResetInputDefaultText();
		view.ShowInteractionChatView(true);
		view.ShowInteractionBtnArrow(true);
		view.ShowNonSpeak(true);
		view.ShowSendLabel(false);
		view.ShowInputField(false);
		view.ShowWorldChatView(false);
		view.ShowCostInfo(false, string.Empty);
		view.ShowFreeTimes(false, string.Empty);
		view.ShowTeamBtnArrow(false);
		view.ShowSystemBtnArrow(false);
		view.ShowWorldBtnArrow(false);
		view.ShowGroupBtnArrow(false);
		view.ShowPersonalBtnArrow(false);
		view.ShowInterChatBtnArrow(false);
		view.ShowNoGroup(false);
		view.ShowPersonChatView(false);
	}

	public bool ShowPersonalNameList()
	{
		return true;
	}

	public List<PartNameInfo> GetPersonalNameList()
	{
		return this.nameInfoList;
	}

	public List<ChatService.ChatMessageData> GetViewData(string userId = null)
	{
		return null;
	}

	public void InitView(UIScrollView scrollView, UITable table, UILabel timeLabel)
	{
		ChatUtils.InitPartChatView(ChatData.Instance.GetChatList(this.chatType), scrollView, table, timeLabel, this.chatType, ChatPrefabType.INTERACTION);
	}

	public void UpdateView(UIScrollView scrollView, UITable table, PartNameInfo info = null)
	{
		ChatUtils.UpdatePartChatView(ChatData.Instance.GetUpdateChatList(this.chatType), scrollView, table, this.chatType, ChatPrefabType.INTERACTION);
	}

	public void InitNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
		List<PartNameInfo> personalNameList = this.GetPersonalNameList();
		if (CollectionExtension.IsNullOrEmpty<PartNameInfo>(personalNameList))
		{
			UITableExtension.UpdateContainer<PartNameInfo, PartPersonalNameInfo>(privateChatGrid, null, 0, UIPoolManager.Instance.GetUIPrefab(PartPersonalNameInfo.GetPrefab(), ViewID.UIChat), (Action<PartNameInfo, PartPersonalNameInfo>)null, true);
			onNameSelect.Invoke(null);
		}
		else
		{
			int chatTypeValue = 0;
			// A UserId that fails to parse leaves chatTypeValue at 0, and the method then returns before
			// switching channel or filling the grid.
			int.TryParse(personalNameList[0].UserId, out chatTypeValue);
			if (chatTypeValue <= 0)
			{
				return;
			}
			this.chatType = ((ChatService.eChatType)chatTypeValue);
			MainChatLogic.UpdateChannelType(this.chatType);
			// curKey is taken after the switch, so it equals the first entry's UserId and only
			// that cell starts toggled on; onNameSelect hears of the selection before the grid is
			// filled.
			string curKey = ((int)this.chatType).ToString();
			onNameSelect.Invoke(curKey);
			UITableExtension.UpdateContainer<PartNameInfo, PartPersonalNameInfo>(privateChatGrid, personalNameList, personalNameList.Count, UIPoolManager.Instance.GetUIPrefab(PartPersonalNameInfo.GetPrefab(), ViewID.UIChat), delegate(PartNameInfo data, PartPersonalNameInfo cell)
			{
				cell.OnBindViewElement();
				cell.SetToggleAction(delegate(string key)
				{
					this.NameInfoClickAction(key, onNameSelect);
				});
				cell.InitData(data, data.UserId == curKey);
			}, true);
		}
	}

	public void UpdateNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect)
	{
	}

	/// <summary>
	/// A key that does not parse to a positive value leaves chatType unchanged and skips act. A
	/// null act still lets the channel switch happen.
	/// </summary>
	private void NameInfoClickAction(string key, Action<string> act)
	{
		int chatTypeValue = 0;
		int.TryParse(key, out chatTypeValue);
		if (chatTypeValue <= 0)
		{
			return;
		}
		this.chatType = ((ChatService.eChatType)chatTypeValue);
		MainChatLogic.UpdateChannelType(this.chatType);
		if (act == null)
		{
			return;
		}
		act.Invoke(key);
	}
}
