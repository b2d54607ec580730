using System;
using System.Collections.Generic;
using UIEventSystem;
using ChatService;

public class PrivateChatData
{
    /* PARTS
     * ChatPersonalComparator 类
	 */
     
    /* 
	 * field list 领域列表
	 */
	private string          lastMsgSendId;          //有人发送消息过来的通讯记录，暂不知道是什么情况
    private string          curPersonalChatUserId;  //当前用户
    
	private IComparer<PartNameInfo> comparator = new ChatPersonalComparator();
    private Dictionary<string, ChannelChatData>		chatDataMap    = new Dictionary<string, ChannelChatData>();
    private Dictionary<string, PersonalChatInfo>	personalNameInfo = new Dictionary<string, PersonalChatInfo>();

    public PrivateChatData()
    {
		
    }

    public static  PrivateChatData Instance	{ get{ return SingletonPool.Get<PrivateChatData>();	} }

    public string CurPersonalChatUserId
    {
        get { return curPersonalChatUserId; }
        set
        {
            if (string.IsNullOrEmpty(curPersonalChatUserId) && string.IsNullOrEmpty(value))
            {
                return;
            }
            if (curPersonalChatUserId == value)
            {
                return;
            }
            curPersonalChatUserId = value;
            NetMsg_Chat.ChangePersonalChatTarget(value);
            ReadPersonalMsg(value);
        }
    }

    public List<PartNameInfo> GetPersonalNameList()
    {
        if (personalNameInfo.Count <= 0)
        {
            return null;
        }
        var list = new List<PartNameInfo>();
        foreach (var info in personalNameInfo)
        {
            string userId = info.Key;
            PersonalChatInfo chatInfo = info.Value;
            PartNameInfo name = new PartNameInfo();
            name.Name = chatInfo.Name;
            name.UserId = userId;
            name.UnreadMsgCount = chatInfo.UnreadCount;
            name.UpdateTime = chatInfo.UpdateTime;
            list.Add(name);
        }
        list.Sort(comparator);
        if (list.Count > 0)
        {
            lastMsgSendId = list[0].UserId;
        }
        return list;
    }

    public void UpdatePersonalNameList(List<MsgPersonChatUserInfo> chatUserInfoList, bool isInit = true)
    {
        if (isInit)
        {
            personalNameInfo.Clear();
        }
        if (chatUserInfoList == null || chatUserInfoList.Count <= 0)
        {
            return;
        }
        bool needUpdate = false;
        for (int i = 0, size = chatUserInfoList.Count; i < size; i++)
        {
            var info = chatUserInfoList[i];
            string userId = info.userId;
            string name = info.name;
            if (!personalNameInfo.ContainsKey(userId))
            {
                PersonalChatInfo chatInfo = new PersonalChatInfo();
                chatInfo.Name = name;
                chatInfo.UnreadCount = info.unReadCount;
                chatInfo.UpdateTime = TimeUtil.GetServerTime();
                personalNameInfo.Add(userId, chatInfo);
                needUpdate = true;
            }
            else
            {
                var chatInfo = personalNameInfo[userId];
                chatInfo.UnreadCount++;
                chatInfo.UpdateTime = TimeUtil.GetServerTime();
                if (!userId.Equals(lastMsgSendId))
                {
                    needUpdate = true;
                }
            }
        }

        if (needUpdate)
        {
            UIEventMgr.Raise(ChatEvent.PRIVATE_NAME_UPDATE.ToString(), null);
        }
    }

    public int GetUnreadMsgCount()
    {
        int count = 0;
        foreach (var info in personalNameInfo)
        {
            count += info.Value.UnreadCount;
        }
        return count;
    }

    public int GetUnreadMsgCount(string userId)
    {
        int count = 0;
        foreach (var info in personalNameInfo)
        {
            if (info.Key == userId)
            {
                count += info.Value.UnreadCount;
            }
        }
        return count;
    }
    
    public void ReadPersonalMsg(string userId)
    {
        if (!personalNameInfo.ContainsKey(userId))
        {
            return;
        }
        personalNameInfo[userId].UnreadCount = 0;
        UIEventMgr.Raise(ChatEvent.PRIVATE_UPDATE.ToString(), null);
    }

    public bool AddUnreadMsgCount(ChatMessageData msg, out bool needUpdateName)
    {
        needUpdateName = false;
        if (msg.sendMessageUserInfo == null)
        {
            return false;
        }
        string userId = msg.sendMessageUserInfo.userId;
        string name = msg.sendMessageUserInfo.userName;
        bool isPrivateChatView = MainChatLogic.IsInPrivateChatView();
        bool isInNow = isPrivateChatView && userId == this.curPersonalChatUserId;
        PersonalChatInfo chatInfo = null;
        if (!personalNameInfo.ContainsKey(userId))
        {
            chatInfo = new PersonalChatInfo();
            chatInfo.Name = name;
            if (!isInNow)
            {
                chatInfo.UnreadCount = 1;
            }
            chatInfo.UpdateTime = TimeUtil.GetServerTime();
            personalNameInfo[userId] = chatInfo;
            needUpdateName = true;
        }
        else
        {
            chatInfo = personalNameInfo[userId];
            if (!isInNow)
            {
                chatInfo.UnreadCount++;
            }
            chatInfo.UpdateTime = TimeUtil.GetServerTime();
            if (!userId.Equals(lastMsgSendId))
            {
                needUpdateName = true;
            }
        }
        return !isInNow;
    }

    public List<ChatMessageData> GetChatLog(string userId, bool isUpdate = false)
    {
        if (string.IsNullOrEmpty(userId) || !chatDataMap.ContainsKey(userId))
        {
            return new List<ChatMessageData>();
        }
        ChannelChatData chats = chatDataMap[userId];
        return chats == null ? new List<ChatMessageData>() : chats.GetMsgData(isUpdate);
    }

    public void InitChatLog(string userId, List<ChatMessageData> chats)
    {
        if (chatDataMap.ContainsKey(userId))
        {
            return;
        }
        ChannelChatData chatMsg = new ChannelChatData();
        chatMsg.AddChatMessgae(chats);
        chatDataMap.Add(userId, chatMsg);
    }

    public bool HasChatLog(string userId)
    {
        return chatDataMap.ContainsKey(userId);
    }
    
    public void NewChatsCome(List<ChatMessageData> chats)
    {
        bool needUpdate = false;
        bool needUpdateName = false;
        var groupByUser = new Dictionary<string, List<ChatMessageData>>();
        for (int i = 0; i < chats.Count; i++)
        {
            ChatMessageData aChat = chats[i];
            bool needUpdateNameInner = false;
            bool hintUpdate = AddUnreadMsgCount(aChat, out needUpdateNameInner);
            if (hintUpdate)
            {
                needUpdate = hintUpdate;
            }
            if (!needUpdateName)
            {
                if (needUpdateNameInner)
                {
                    needUpdateName = true;
                }
            }
            string key = RelativeUserId(aChat);
            List<ChatMessageData> chatMessages;
            if (groupByUser.ContainsKey(key))
            {
                chatMessages = groupByUser[key];
            }
            else
            {
                chatMessages = new List<ChatMessageData>();
                groupByUser.Add(key, chatMessages);
            }
            chatMessages.Add(aChat);
        }

        foreach (var keyValuePair in groupByUser)
        {
            string key = keyValuePair.Key;
            List<ChatMessageData> chatMessages = keyValuePair.Value;
            ChannelChatData chatMsg;
            if (chatDataMap.ContainsKey(key))
            {
                chatMsg = chatDataMap[key];
            }
            else
            {
                chatMsg = new ChannelChatData();
                chatDataMap.Add(key, chatMsg);
            }
            chatMsg.AddChatMessgae(chatMessages);
        }
       
        UIEventMgr.Raise(ChatEvent.PRIVATE_UPDATE.ToString(), null);
        if (needUpdateName)
        {
            UIEventMgr.Raise(ChatEvent.PRIVATE_NAME_UPDATE.ToString(), null);
        }
    }
    
    private string RelativeUserId(ChatMessageData aChat)
    {
        string myUserId = NSGameData.GameData.MainRole.UserId;
        if (aChat.sendMessageUserInfo != null)
        {
            if (aChat.sendMessageUserInfo.userId != myUserId)
            {
                return aChat.sendMessageUserInfo.userId;
            }
        }
        if (aChat.receiveMessageUserInfo != null)
        {
            if (aChat.receiveMessageUserInfo.userId != myUserId)
            {
                return aChat.receiveMessageUserInfo.userId;
            }
        }
        return "hehe";
    }
    
    #region Comparator
    class ChatPersonalComparator : IComparer<PartNameInfo>
    {
        public int Compare(PartNameInfo x, PartNameInfo y)
        {
            long xTime = x.UpdateTime;
            long yTime = y.UpdateTime;
            if (xTime > yTime)
            {
                return -1;
            }
            if (xTime < yTime)
            {
                return 1;
            }
            return 0;
        }
    }
    #endregion
}
