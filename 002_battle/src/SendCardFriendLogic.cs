/*
 * Starts the flow for giving a time card to a friend. Show first checks for a Lua function of the
 * same name and hands the call over if one exists. Otherwise it stores the item in the singleton
 * and requests the friend list. When the reply arrives, it calls SendGetFriendList, and only that
 * call's callback opens SendCardFriendView with the reply's friend list.
 */
using System;
using GameFramework;
using UnityEngine;

public class SendCardFriendLogic
{
    /// <summary>
    /// Read by SendCardFriendPartItem when a gift button is clicked, to get the tier charge types.
    /// The Lua branch leaves this field untouched.
    /// </summary>
    public ActivityTimeCardTypeItem m_CurData;
    public static SendCardFriendLogic Instance()
    {
        return SingletonPool.Get<SendCardFriendLogic>();
    }


    public static void Show(ActivityTimeCardTypeItem item)
    {
        if (CSharpFunctionToLua.Check("SendCardFriendLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("SendCardFriendLogic", "Show", new object[] { item });
            return;
        }

        Instance().m_CurData = item;
        FriendService.FriendRequest request = new FriendService.FriendRequest();
        request.requestType = FriendService.EFriendRequestType.FRIEND_LIST;
        Action<int, int, FriendService.FriendResponse> action = delegate(int arg1, int arg2, FriendService.FriendResponse recvMsg)
        {
            NetMsg_SendCard.SendGetFriendList(delegate(){
                // recvMsg is captured from the friend data reply, so the list shown is that
                // reply's list.
                SendCardFriendView.show(new Action<SendCardFriendView>(Instance().InitViewEvent),recvMsg.list);
            });
        };
        RequestSender.SendMessage<FriendService.FriendRequest, FriendService.FriendResponse>(MsgDef.Command.MSG_FRIEND_DATA, request, action, null, false);
    }
    void InitViewEvent(SendCardFriendView view)
    {
        if (view)
        { 
            
        }
    }
}
