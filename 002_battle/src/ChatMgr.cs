/*
 * A lazily created singleton whose PrivateChat opens the main chat view on the person channel for
 * a given user. Before the view is shown, it marks that user as the current private-chat target
 * and adds a one-entry record with the user's id and name.
 */
using GameFramework;

    public class ChatMgr
    {
        private static ChatMgr m_Instance;
        public ChatMgr()
        {

        }
        public void PrivateChat(string userId, string userName)
        {
            PrivateChatData.Instance.CurPersonalChatUserId = userId;
            ChatService.MsgPersonChatUserInfo personChatUserInfo = new ChatService.MsgPersonChatUserInfo();
            personChatUserInfo.userId = userId;
            personChatUserInfo.name = userName;
            PrivateChatData.Instance.UpdatePersonalNameList(new System.Collections.Generic.List<ChatService.MsgPersonChatUserInfo> { personChatUserInfo },false);
            MainChatLogic.ShowMainChatView(ChatService.eChatType.ChatType_Person);
        }
        public static ChatMgr instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ChatMgr();
                } 
                return m_Instance;
            }
        }
    }
