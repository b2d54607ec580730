/*
 * Sends friend requests and applies friend responses to FriendDataMgr. Replies to this client's
 * requests and MSG_FRIEND_DATA pushes both go through HandleResponse. A response first shows any
 * non-empty result message. Then, on SUCCESS or EFRT_NORAML, it records the request type and
 * dispatches on it: list requests replace a whole list, while changes merge updateList, drop
 * otherUserId, or do both.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NetMsg_Friend
{
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.MSG_FRIEND_DATA, OnMsgFriendData);
    }

    /// <summary>
    /// Public entry point; each reply goes to HandleResponse.
    /// </summary>
    public static void sendFriendMsg(FriendService.EFriendRequestType requestType, string userId = "", string searchKey = "", List<string> userIdList = null)
    {
        System.Action<int, int, FriendService.FriendResponse> onSuccess = (int arg1, int arg2, FriendService.FriendResponse recvMsg) =>
        {
            HandleResponse(recvMsg);
        };

        sendFriendMsg(requestType, onSuccess, userId, searchKey, userIdList);
    }

    /// <summary>
    /// Optional fields are set only when given: empty or null ids and keys are left unset on the
    /// request.
    /// </summary>
    private static void sendFriendMsg(FriendService.EFriendRequestType requestType, System.Action<int, int, FriendService.FriendResponse> onSuccess, string userId = "",  string searchKey = "", List<string> userIdList = null)
    {
        FriendService.FriendRequest requestInfo = new FriendService.FriendRequest();
        requestInfo.requestType = requestType;
        if(userId != string.Empty && userId != null)
        {
           requestInfo.otherUserId = userId;
        }
        if (searchKey != string.Empty && searchKey != null)
        {
            requestInfo.searchKey = searchKey;
        }
        if (userIdList != null)
        {
            for (int i = 0; i < userIdList.Count; i++)
            {
                // Each id is added to the request's userIdList one by one.
                requestInfo.userIdList.Add(userIdList[i]);
            }
        }

        RequestSender.SendMessage<FriendService.FriendRequest, FriendService.FriendResponse>(MsgDef.Command.MSG_FRIEND_DATA
            , requestInfo
            , onSuccess);
    }

    /// <summary>
    /// Server pushes are deserialized and handled exactly like replies.
    /// </summary>
    static void OnMsgFriendData(int nMsgId, byte[] MsgData)
    {
		FriendService.FriendResponse recvMsg = ProtobufHelper.DeSerialize<FriendService.FriendResponse>(MsgData);

        HandleResponse(recvMsg);
    }

    /// <summary>
    /// A null response is ignored.
    /// </summary>
    static void HandleResponse(FriendService.FriendResponse recvMsg)
    {
        if (recvMsg == null)
            return;

        // Shown for every result type, before the switch.
        if (recvMsg.resultMsg != null && recvMsg.resultMsg != string.Empty)
        {
            UIMsgTips.Show(recvMsg.resultMsg);
        }

        FriendDataMgr friendDataMgr = FriendDataMgr.instance;

        switch (recvMsg.resultType)
        {
            case FriendService.EFriendResultType.FAIL:
                if (!string.IsNullOrEmpty(recvMsg.resultMsg))
                {
                    UIMsgTips.Show(recvMsg.resultMsg);
                }
                break;
            case FriendService.EFriendResultType.SUCCESS:
            case FriendService.EFriendResultType.EFRT_NORAML:
                {
                    // Recorded before the list update, so FriendDataMgr knows which request the
                    // update belongs to.
                    friendDataMgr.curRequestType = recvMsg.requestType;
                    switch (recvMsg.requestType)
                    {
                        case FriendService.EFriendRequestType.ALL_LIST:
                            {
                                friendDataMgr.UpdateAllList(recvMsg.allList);
                            }
                            break;
                        case FriendService.EFriendRequestType.FRIEND_LIST:
                            {
                                friendDataMgr.UpdateFriendList(recvMsg.list);
                            }
                            break;
                        case FriendService.EFriendRequestType.BLACK_LIST:
                            {
                                friendDataMgr.UpdateBlackList(recvMsg.list);
                            }
                            break;
                        case FriendService.EFriendRequestType.REQUEST_LIST:
                            {
                                friendDataMgr.UpdateRequestList(recvMsg.list);
                            }
                            break;
                        case FriendService.EFriendRequestType.SEARCH_FRIEND:
                            {
                                // isSearchValue is passed along with the found users.
                                friendDataMgr.UpdateSearchList(recvMsg.list,recvMsg.isSearchValue);                            
                            }
                            break;
                        // Requests that change single entries hand updateList to addUpdateList,
                        // tagged with the request type.
                        case FriendService.EFriendRequestType.REQUEST_ADD_FRIEND:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.CONSENT_ADD_FRIEND:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.EFRT_REFUSETFRIEND:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.REMOVE_FRIEND:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.EFRT_UPDATEFRIEND:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        // Adding to the blacklist removes otherUserId from FriendDataMgr without
                        // merging any list.
                        case FriendService.EFriendRequestType.ADD_BLACK:
                            {
                                friendDataMgr.removeUser(recvMsg.requestType, recvMsg.otherUserId);
                            }
                            break;
                        case FriendService.EFriendRequestType.REMOVE_BLACK:
                            {
                                // Removal comes first, then updateList is merged, so the user can
                                // reappear from the update.
                                friendDataMgr.removeUser(recvMsg.requestType, recvMsg.otherUserId);
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.REFUSED_ADD_FRIEND:
                            {
                                friendDataMgr.removeUser(recvMsg.requestType, recvMsg.otherUserId);
                            }
                            break;
                        // Same remove-then-merge order as REMOVE_BLACK.
                        case FriendService.EFriendRequestType.CONSENT_ADD_FRIEND_ALL:
                            {
                                friendDataMgr.removeUser(recvMsg.requestType, recvMsg.otherUserId);
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.REFUSED_ADD_FRIEND_ALL:
                            {
                                friendDataMgr.removeUser(recvMsg.requestType, recvMsg.otherUserId);
                            }
                            break;
                        case FriendService.EFriendRequestType.EFRT_SENDFLOWER:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.EFRT_BLESSFLOWER:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                        case FriendService.EFriendRequestType.EFRT_FLOWERRANK:
                            {
                                friendDataMgr.addUpdateList(recvMsg.requestType, recvMsg.updateList);
                            }
                            break;
                    }
                }
                break;
        }

       
    }
}
