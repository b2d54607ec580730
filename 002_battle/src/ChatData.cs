/*
 * Keeps the latest chat messages for each channel in fixed-size windows and tracks which ones a
 * reader has already fetched. ChannelChatData holds up to CHAT_MESSAGE_MAX_SIZE messages per
 * channel, with an index that marks where the unread part starts. ChatData is obtained through
 * SingletonPool. Its UpdateMsgData sends each incoming batch to the matching channel store, or to
 * PrivateChatData for private chat, then into a small mini-panel buffer, and then raises UI
 * events. Handlers registered in the constructor clear the state on logout, load the player's
 * filtered channel list from PlayerPrefs on login, and turn PmdMsgUpdate events into
 * Public-channel messages. Reads return either the whole window or only the new part, and both
 * kinds of read mark everything as seen.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 频道聊天数据
/// </summary>
class ChannelChatData
{
    /// <summary>
    /// Index in msgList of the first message that GetMsgData has not yet returned. Everything from
    /// here to the end of the list counts as new.
    /// </summary>
    private int updateIndex = 0;
    /// <summary>
    /// Ordered oldest to newest and never longer than CHAT_MESSAGE_MAX_SIZE. It is compacted in
    /// place, so existing slots are reused before any are appended.
    /// </summary>
    private List<ChatService.ChatMessageData> msgList = new List<ChatService.ChatMessageData>(ChatData.CHAT_MESSAGE_MAX_SIZE);

	/// <summary>
	/// 添加聊天
	/// </summary>
	/// <param name="dataList">聊天列表</param>
	public void AddChatMessgae(List<ChatService.ChatMessageData> dataList)
    {
        if (dataList == null || dataList.Count <= 0)
        {
            return;
        }

        int count = dataList.Count;

        int preEnd = msgList.Count;
        int total = count + preEnd;

        // start is how many entries to drop from the front of the combined sequence (old messages
        // followed by the new batch) so that only the newest CHAT_MESSAGE_MAX_SIZE remain. For
        // example, 18 stored plus 5 new gives total 23 and start 3.
        int start = total - ChatData.CHAT_MESSAGE_MAX_SIZE;
        start = start <= 0 ? 0 : start;

        int end = start;
        // index walks the combined sequence from start, and iloop is the destination slot from 0.
        // Kept old messages slide down, and new ones fill the slots after them. Because iloop
        // never passes index, no slot is overwritten before it has been read.
        for (int index = end, iloop = 0; index < total; ++index, ++iloop)
        {
            if (index < preEnd)
            {
                msgList[iloop] = msgList[index];
            }
            else
            {
                // Slots below the old length already exist and are overwritten. Beyond that the
                // list has to grow. In the 18+5 example, slots 15–17 are overwritten and slots
                // 18–19 are appended, which leaves 20 entries. A batch larger than the cap on its
                // own keeps only its last CHAT_MESSAGE_MAX_SIZE messages.
                if (iloop >= preEnd)
                {
                    msgList.Add(dataList[index - preEnd]);
                }
                else
                {
                    msgList[iloop] = dataList[index - preEnd];
                }
            }
        }


        // 更新数据的下标
        int preInValid = updateIndex - start;
         // The first unread message moves down by start, as that many were dropped from the front. If
         // the previous messages were all pushed out, everything counts as new (index 0).
         updateIndex = preInValid > 0 ? preInValid : 0;

    }

    /// <summary>
    /// 获取聊天数据
    /// </summary>
    /// <param name="isUpdate">是否存在更新值</param>
    /// <returns>聊天数据</returns>
    public List<ChatService.ChatMessageData> GetMsgData(bool isUpdate = false)
    {
        int count = msgList.Count;
        List<ChatService.ChatMessageData> msgResult = new List<ChatService.ChatMessageData>(count);
        // With isUpdate, only messages from updateIndex onward are returned; otherwise the whole
        // window is.
        if (isUpdate)
        {
            for (int index = updateIndex; index < count; ++index)
            {
                msgResult.Add(msgList[index]);
            }
        }
        else
        {
            msgResult.AddRange(msgList);
        }
        // This is set in both modes, so a full read also marks every stored message as seen for
        // the next incremental read.
        this.updateIndex = count;

        return msgResult;
    }
}

/// <summary>
/// 聊天数据
/// </summary>
class ChatData
{
    /// <summary>
    /// This caps each channel's history in ChannelChatData. ChatUtils.UpdatePartChatView uses it as
    /// the limit on displayed rows.
    /// </summary>
    public const int CHAT_MESSAGE_MAX_SIZE = 20;
    /// <summary>
    /// This caps the mini chat panel buffer, minChatMessageData.
    /// </summary>
    public const int MIN_CHAT_VIEW_MAX_SIZE = 7;

    /// <summary>
    /// 玩家已经的频道
    /// </summary>
    private const string ChannelSaveKey = "{0}_chat_channel";

    /// <summary>
    /// 将频道数据过滤
    /// </summary>
    private List<int> channelValue = new List<int>();

    /// <summary>
    /// 聊天数据
    /// </summary>
    private Dictionary<int, List<ChatService.ChatMessageData>> chatData;

    /// <summary>
    /// 频道聊天数据Map
    /// </summary>
    private Dictionary<string, ChannelChatData> chatDataMap = new Dictionary<string, ChannelChatData> ();

    /// <summary>
    /// 记录各个频道数据的更新下标
    /// </summary>
    private Dictionary<int, List<ChatService.ChatMessageData>> updateInfo;

    /// <summary>
    /// 未读取的私聊消息
    /// </summary>
    private int unreadPrivateCount = 0;

    /// <summary>
    /// 小聊天面板数据
    /// </summary>
    private List<ChatService.ChatMessageData> minChatViewData = new List<ChatService.ChatMessageData>(MIN_CHAT_VIEW_MAX_SIZE);

    /// <summary>
    /// 初始化构造函数
    /// </summary>
    public ChatData ()
    {
        chatData = new Dictionary<int, List<ChatService.ChatMessageData>> ();
        updateInfo = new Dictionary<int, List<ChatService.ChatMessageData>> ();

        // 注册登出事件
        UIEventSystem.UIEventMgr.Register (Main.GameMainEvent.OnLogout.ToString (), (string typ, object arg) =>
        {

            // On logout, the chatDataMap history and the mini panel buffer are cleared as well.
            if (typ.Equals (Main.GameMainEvent.OnLogout.ToString ()))
            {
                this.chatDataMap.Clear ();
                this.minChatMessageData.Clear ();
                this.minChatOffSize = 0;
                this.chatData.Clear ();
                this.updateInfo.Clear ();
                this.channelValue.Clear ();
            }
        });

        // On login, the filtered channel list saved for this role is restored. If the stored JSON
        // maps to null, an empty filter is used.
        UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogin.ToString(), (string typ, object arg) =>
        {

            if (!typ.Equals(Main.GameMainEvent.OnLogin.ToString()))
                return;

            // The key contains the main role's UUID, so each role keeps its own filter list.
            string keyStr = string.Format(ChannelSaveKey, NSGameData.GameData.MainRole.UUID);
            var oldS = UnityEngine.PlayerPrefs.GetString(keyStr);
            var oldCLs = LitJson.JsonMapper.ToObject<List<int>>(oldS);

            this.channelValue = oldCLs == null ? new List<int>() : oldCLs;
        });

        // A PmdMsgUpdate payload is converted into a single Public-channel message and fed through
        // the normal update path.
        UIEventSystem.UIEventMgr.Register(PmdMsgEvent.PmdMsgUpdate.ToString(), (type, arg) =>
        {
            MainMsg.MainMsgResponse stMainMsg = arg as MainMsg.MainMsgResponse;
            if (stMainMsg == null)
            {
                return;
            }

            string pmdMsg = MainMsgHelper.Instance.getPmdInfo(stMainMsg, string.Empty);
            ChatService.eClickEvent clickEvent = ChatService.eClickEvent.Hyperlink;
            List<string> clickEventData = new List<string>();
            // The click behaviour and its arguments are read from the same response. They are
            // copied onto the message below.
            MainMsgHelper.Instance.GetPmdClickEvent(stMainMsg, out clickEvent, out clickEventData);

            if (string.IsNullOrEmpty(pmdMsg))
            {
                return;
            }
            List<ChatService.ChatMessageData> chatList = new List<ChatService.ChatMessageData>(1);
            ChatService.ChatMessageData chatData = new ChatService.ChatMessageData();
            chatData.message = pmdMsg;
            chatData.clickEvent = clickEvent;
            for (int i = 0; i < clickEventData.Count; i++)
            {
                chatData.clickEventData.Add(clickEventData[i]);
            }
            
            chatData.time = TimeUtil.GetServerTime();
            // The message gets an empty sender record rather than none.
            chatData.sendMessageUserInfo = new ChatService.MessageUserInfo();
            chatList.Add(chatData);

            // onLogic is false here. Public is not Team, so this only influences nothing beyond
            // the shared storage and events.
            UpdateMsgData(false, ChatService.eChatType.Public, chatList);
        });
    }

    /// <summary>
    /// 获取实例
    /// </summary>
    public static ChatData Instance
    {
        // This is shared through SingletonPool. The event handlers registered in the constructor
        // write to the same instance that readers use.
        get { return SingletonPool.Get<ChatData> (); }
    }

    /// <summary>
    /// 私聊未读信息个数
    /// </summary>
    /// <value>The unread private count.</value>
    public int UnreadPrivateCount
    {
        set { this.unreadPrivateCount = value; }
        get { return this.unreadPrivateCount; }
    }

    /// <summary>
    /// 更新聊天列表
    /// </summary>
    /// <param name="chatType">聊天频道</param>
    /// <param name="chatList">聊天列表</param>
    public void UpdateMsgData(bool onLogic, ChatService.eChatType chatType, List<ChatService.ChatMessageData> chatList)
    {
        // A null or empty batch changes nothing and raises no events.
        if (chatList == null || chatList.Count <= 0)
        {
            return;
        }

        if (chatType != ChatService.eChatType.Private)
        {
			// Channel stores are keyed by the enum's integer value as a string. GetUpdateChatList
			// and GetChatList build the same key.
			string channelKey = ((int)chatType).ToString ();

			ChannelChatData channelData = null;
			if (!this.chatDataMap.ContainsKey (channelKey))
			{
				channelData = new ChannelChatData ();
				this.chatDataMap.Add (channelKey, channelData);
			}
			else
			{
				channelData = this.chatDataMap [channelKey];
			}

            channelData.AddChatMessgae(chatList);
        }
        else
        {
            // Private messages are kept by PrivateChatData instead of a ChannelChatData window.
            PrivateChatData.Instance.NewChatsCome(chatList);
        }
		
        // Every channel type, private included, goes to the mini panel unless it is in
        // channelValue. The filtering happens only there.
        InitMinChatViewData(chatList, chatType);

        // Listeners are told which channel changed and pull the data themselves, through
        // GetUpdateChatList or GetChatList.
        UIEventSystem.UIEventMgr.Raise(ChatEvent.MESSGAE_UPDATE.ToString(), chatType);


        // Faction and World messages are also sent one by one as pop-say events, keyed by the
        // sender's userId.
        if (chatType == ChatService.eChatType.Faction)
        {
            GroupMsgToGCompPrepareScene(chatList);
        }

        else if (chatType == ChatService.eChatType.World)
        {
            WorldBossChatMsg2ReadySence(chatList);

        }

        // TEAM_UPDATE carries the batch itself and is raised only when onLogic is false.
        if (!onLogic && chatType == ChatService.eChatType.Team)
        {
            UIEventSystem.UIEventMgr.Raise(ChatEvent.TEAM_UPDATE.ToString(), chatList);
        }


    }

    /// <summary>
    /// Raises AddPopSayContent once for each message, with a (sender userId, message) pair. It
    /// reads sendMessageUserInfo directly.
    /// </summary>
    private void GroupMsgToGCompPrepareScene(List<ChatService.ChatMessageData> chatList)
    {
        for (int i = 0; i < chatList.Count; i++)
        {
            ChatService.ChatMessageData savedMsg = chatList[i];
            KeyValuePair<string, ChatService.ChatMessageData> keyValuePair = new KeyValuePair<string, ChatService.ChatMessageData>(savedMsg.sendMessageUserInfo.userId, savedMsg);
            UIEventSystem.UIEventMgr.Raise(SceneGroupPreparEnum.AddPopSayContent.ToString(), keyValuePair);
        }
    }

    /// <summary>
    /// Same as GroupMsgToGCompPrepareScene, but it raises SaloonChatEnum.ShowPopSayContent.
    /// </summary>
    private void WorldBossChatMsg2ReadySence(List<ChatService.ChatMessageData> chatList)
    {
        for (int i = 0; i < chatList.Count; i++)
        {
            ChatService.ChatMessageData savedMsg = chatList[i];
            KeyValuePair<string, ChatService.ChatMessageData> keyValuePair = new KeyValuePair<string, ChatService.ChatMessageData>(savedMsg.sendMessageUserInfo.userId, savedMsg);
            UIEventSystem.UIEventMgr.Raise(SaloonChatEnum.ShowPopSayContent.ToString(), keyValuePair);
        }
    }

    /// <summary>
    /// Mini-panel window, oldest first, at most MIN_CHAT_VIEW_MAX_SIZE entries, each tagged with
    /// its channel.
    /// </summary>
    private List<MinChatMessageData> minChatMessageData = new List<MinChatMessageData>(MIN_CHAT_VIEW_MAX_SIZE);
    /// <summary>
    /// Index of the first mini-panel entry not yet returned by GetMinChatViewData. It is shifted
    /// down when entries drop off the front.
    /// </summary>
    private int minChatOffSize = 0;

    /// <summary>
    /// 初始化小的聊天面板数据
    /// </summary>
    private void InitMinChatViewData(List<ChatService.ChatMessageData> msgDataList, ChatService.eChatType chatType)
    {
        // 判断是否是过滤频道
        if (this.channelValue.Contains((int)chatType))
        {
            // Filtered channels never reach the mini panel, but UpdateMsgData has already stored
            // them in their own channel history.
            return;
        }

        if (msgDataList == null || msgDataList.Count <= 0)
        {
            return;
        }
        int count = msgDataList.Count;

        int preEnd = minChatMessageData.Count;
        int total = count + preEnd;

        // This is the same windowing as ChannelChatData.AddChatMessgae with a cap of 7. For
        // example, 6 stored plus 3 new gives total 9, start 2, and keeps entries 2–5 followed by
        // the 3 new ones.
        int start = total - MIN_CHAT_VIEW_MAX_SIZE;
        start = start <= 0 ? 0 : start;

        int end = start;
        for (int index = end, iloop = 0; index < total; ++index, ++iloop)
        {
            if (index < preEnd)
            {
                minChatMessageData[iloop] = minChatMessageData[index];
            }
            else
            {
                if (iloop >= preEnd)
                {
                    // Each new message is wrapped with the channel of the whole batch, so a single
                    // call always tags every entry the same way.
                    var minMsgInMax = new MinChatMessageData();
                    minMsgInMax.ChatType = chatType;
                    minMsgInMax.MsgData = msgDataList[index - preEnd];
                    minChatMessageData.Add(minMsgInMax);
                }
                else
                {
                    var newData = new MinChatMessageData();
                    newData.ChatType = chatType;
                    newData.MsgData = msgDataList[index - preEnd];
                    minChatMessageData[iloop] = newData;
                }
            }
        }


        // 更新数据的下标
        int preInValid = minChatOffSize - start;
        // If the unread marker falls inside the dropped prefix, everything left is treated as
        // unread.
        minChatOffSize = preInValid > 0 ? preInValid : 0;
    }

    /// <summary>
    /// 获取小聊天面板数据
    /// </summary>
    /// <returns></returns>
    public List<MinChatMessageData> GetMinChatViewData(bool isAll = false)
    {
        int maxSize = minChatMessageData.Count;

        List<MinChatMessageData> minViewChatMsgData = new List<MinChatMessageData>(maxSize);


        // Without isAll, only entries added since the last call are returned.
        if (!isAll)
        {
            for (int index = minChatOffSize; index < maxSize; ++index)
            {
                var curItemData = minChatMessageData[index];

                // 添加数据
                minViewChatMsgData.Add(curItemData);
            }
        }
        else
        {
            minViewChatMsgData.AddRange(minChatMessageData);
        }

        // Both modes advance the marker to the end, so the next incremental call returns only
        // later arrivals.
        minChatOffSize = maxSize;

        return minViewChatMsgData;
    }

    /// <summary>
    /// 获取指定聊天频道最新数据
    /// </summary>
    /// <param name="chatType">聊天频道类型</param>
    /// <returns>最新数据</returns>
    public List<ChatService.ChatMessageData> GetUpdateChatList(ChatService.eChatType chatType)
    {
		string channelKey = ((int)chatType).ToString ();

		if (!this.chatDataMap.ContainsKey (channelKey))
		{
			// Returns null rather than an empty list for a channel that has never received a
			// message.
			return null;
		}

        // Returns only the messages added since the last read of this channel, in either mode, and
        // marks them read.
        return this.chatDataMap [channelKey].GetMsgData (true);
    }

    /// <summary>
    /// 获取更新的聊天列表
    /// </summary>
    /// <param name="chatType">频道类型</param>
    /// <returns></returns>
    private List<ChatService.ChatMessageData> GetCacheUpdateChatList(ChatService.eChatType chatType)
    {
        int intChatType = (int)chatType;
        if (updateInfo.ContainsKey(intChatType))
        {
            // Returns the cached list itself, so changes made by the caller affect updateInfo.
            return updateInfo[intChatType];
        }
        else
        {
            return new List<ChatService.ChatMessageData>();
        }
    }

    /// <summary>
    /// 库表更新数据
    /// </summary>
    /// <param name="type">数据类型</param>
    private void RemoveUpdateChat(int type)
    {
        // Removes the channel's entry from updateInfo if present. A missing key is ignored.
        if (this.updateInfo.ContainsKey(type))
        {
            this.updateInfo.Remove(type);
        }
    }

    private void RemoveReadChat(int type)
    {
        if (this.chatData.ContainsKey(type))
        {
            this.chatData.Remove(type);
        }
    }

    /// <summary>
    /// 获取指定聊天频道全部数据
    /// </summary>
    /// <param name="chatType">聊天频道类型</param>
    /// <returns>全部数据</returns>
    public List<ChatService.ChatMessageData> GetChatList(ChatService.eChatType chatType)
    {
		string channelKey = ((int)chatType).ToString ();

		if (!this.chatDataMap.ContainsKey (channelKey))
		{
			return null;
		}

        return this.chatDataMap [channelKey].GetMsgData ();
    }

    /// <summary>
    /// Drops the entries keyed 2 and 4 from both updateInfo and chatData. It does not touch
    /// chatDataMap.
    /// </summary>
    public void RemoveGroupChatMsgData()
    {
        if (this.updateInfo != null)
        {
            this.RemoveUpdateChat(2);
            this.RemoveUpdateChat(4);

        }
        if (this.chatData != null)
        {
            this.RemoveReadChat(2);
            this.RemoveReadChat(4);

        }
    }

    /// <summary>
    /// 更新频道数据
    /// </summary>
    public void UpdateChannelList (List<int> channelList)
    {
		// Replaces the filter list in memory. It affects only mini-panel entries added after this
		// call.
		this.channelValue.Clear ();
		this.channelValue.AddRange (channelList);
    }

    /// <summary>
    /// 获取指定频道的数据
    /// </summary>
    public List<ChatService.ChatMessageData> GetMsgDataList(ChatService.eChatType chatType, string userId = null)
    {
        // Returns the full history of chatType through GetChatList, which also marks it read.
        return GetChatList(chatType);
    }

    /// <summary>
    /// 初始化私聊界面清空缓存
    /// </summary>
    /// <param name="userId">私聊伙伴uuid</param>
    public void ClearUpdateCacheAfterInitPrivateChat(string userId)
    {
        // Works on the private-chat entry of updateInfo. If there is none, nothing happens.
        int curType = (int)ChatService.eChatType.Private;
        if (!this.updateInfo.ContainsKey(curType))
        {
            return;
        }
        List<ChatService.ChatMessageData> cacheList = this.updateInfo[curType];
        int listCount = cacheList.Count;

        // The loop walks backwards, so removing an item never shifts one that has not been visited
        // yet.
        for (int index = listCount - 1; index >= 0; --index)
        {
            var curMsgData = cacheList[index];
            // Messages with no sender record are kept. Only those whose sender userId matches are
            // removed.
            if (curMsgData.sendMessageUserInfo != null && curMsgData.sendMessageUserInfo.userId == userId)
            {
                cacheList.Remove(curMsgData);
            }
        }
    }
}
