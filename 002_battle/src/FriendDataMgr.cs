/*
 * Keeps the client's friend, request, search and black lists and pushes every change to the friend
 * UI. Whole lists arrive through UpdateAllList or the UpdateXxxList methods. Incremental server
 * results go through addUpdateList, which inserts or replaces users by userId, and through
 * removeUser, which deletes one user from the list chosen by the request type. Each change ends in
 * UpdateCurrentList, which redraws only while UIFriendLogic is showing. GetCurrentList and
 * GetPageList give the UI the active list and a 10-item page of it. FriendRequestMgr sends the
 * add, block and remove requests to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FriendDataMgr
{
	private static FriendDataMgr m_Instance ;
	/// <summary>
	/// Page size used by GetPageList.
	/// </summary>
	public static int PAGE_COUNT = 10;
	public static FriendDataMgr instance {
		get {
			if(m_Instance == null){
				m_Instance = new FriendDataMgr();
			}
			return m_Instance;
		}
	}

	private List<FriendService.FriendInfo> _friendList = new List<FriendService.FriendInfo>();
	private List<FriendService.FriendInfo> _requestList = new List<FriendService.FriendInfo>();
	private List<FriendService.FriendInfo> _searchList = new List<FriendService.FriendInfo>();
	private List<FriendService.FriendInfo> _blackList = new List<FriendService.FriendInfo>();
	private List<FriendService.FriendInfo> _recommendList = new List<FriendService.FriendInfo>();
	private List<FriendService.FriendInfo> _searchListAfterRequestAdd = new List<FriendService.FriendInfo>();
	private eFriendListType _currentListType = eFriendListType.Friend;
	private bool _isSearchValue = false;
	//--------
	private FriendService.EFriendRequestType _curRequestType;
	private List<FriendService.FriendInfo> _curPageList;

	/// <summary>
	/// The incoming recommend list is stored as the search list. The lists are assigned by
	/// reference, and any of them may be null here; the property getters below turn a null into an
	/// empty list.
	/// </summary>
	public void UpdateAllList(FriendService.AllList allList){
		if(allList != null){
			_friendList = allList.friendList;
			_requestList = allList.requestList;
			_blackList = allList.blackList;
			_searchList = allList.recommandList;
			UIFriendLogic.instance.InitShow();
		}
	}

	public void UpdateFriendList(List<FriendService.FriendInfo> list){
		if(list == null){
			return;
		}
		_friendList = list;


		UpdateCurrentList();
	}
	
	public void UpdateRequestList(List<FriendService.FriendInfo> list){
		if(list == null){
			return;
		}
		_requestList = list;




		UpdateCurrentList();
	}
	
	public void UpdateSearchList(List<FriendService.FriendInfo> list, bool mIsSearchvalue){
		if(list == null){
			return;
		}
		_searchList = list;
		this._isSearchValue = mIsSearchvalue;



		
		UpdateCurrentList();
	}
	
	public void UpdateBlackList(List<FriendService.FriendInfo> list){
		if(list == null){
			return;
		}
		_blackList = list;




		UpdateCurrentList();
	}

	public void UpdateCurrentList(){
		if(UIFriendLogic.instance.IsShow){
			UIFriendLogic.instance.UpdateCurrentList ();
		}
	}

	/// <summary>
	/// list must not be null, since its Count is read in every branch that merges. Request types
	/// not listed here leave curList null, so they only trigger a refresh.
	/// </summary>
	public void addUpdateList(FriendService.EFriendRequestType requestType, List<FriendService.FriendInfo> list){
		List<FriendService.FriendInfo> curList = null;
		switch(requestType){
		case FriendService.EFriendRequestType.FRIEND_LIST:
		case FriendService.EFriendRequestType.FriendOnline:
		case FriendService.EFriendRequestType.FriendOffline:
		case FriendService.EFriendRequestType.UpdateFriendInfo:
		case FriendService.EFriendRequestType.CONSENT_ADD_FRIEND:
		case FriendService.EFriendRequestType.SyncFriend:
			curList = friendList;
			break;
		case FriendService.EFriendRequestType.REQUEST_ADD_FRIEND:
			curList = requestList;
			break;
		case FriendService.EFriendRequestType.ADD_BLACK:
			curList = blackList;
			break;			
		// Each accepted user is removed from the request list (only the first entry with that
		// userId), and then the whole list is merged into the friend list below.
		case FriendService.EFriendRequestType.CONSENT_ADD_FRIEND_ALL:
			curList = friendList;

			for(int j = 0;j<list.Count;j++){
				for(int i = 0;i<requestList.Count;i++){
					if(list[j].userId == requestList[i].userId){
						requestList.RemoveAt(i);
						break;
					}
				}

			}
			break;			
		case FriendService.EFriendRequestType.REFUSED_ADD_FRIEND_ALL:
			// The request list is replaced with an empty list; curList stays null, so nothing is
			// merged.
			this._requestList = new List<FriendService.FriendInfo>();
			break;
		}
		
		// Upsert by userId: a user already present is replaced in place and keeps its position,
		// and a new user is appended. For example, merging [B', D] into [A, B, C] gives [A, B', C,
		// D].
		if(curList != null) {
			for(int i=0;i<list.Count;i++)
			{
				FriendService.FriendInfo info = list[i];
				bool isExist=false;
				int index=0;
				for(int j=0;j<curList.Count;j++)
				{
					if(curList[j].userId == info.userId){
						isExist = true;
						index = j;
						break;
					}

				}
				
				if(isExist){
					curList[index] = info;
				}else{
					curList.Add(info);
				}
				
			}
		}
		UpdateCurrentList();
	}

	public void removeUser(FriendService.EFriendRequestType requestType, string userId){
		switch(requestType){
		// Per the case below, a REQUEST_ADD_FRIEND removal deletes the user from the black list.
		case FriendService.EFriendRequestType.REQUEST_ADD_FRIEND:
			removeListUser(blackList, userId);
			break;
		case FriendService.EFriendRequestType.REMOVE_FRIEND:
			removeListUser(friendList, userId);
			break;
		case FriendService.EFriendRequestType.ADD_BLACK:
			// For ADD_BLACK, the user is removed from whichever list is currently displayed; the
			// Black view has no case here, so nothing is removed while it is shown.
			switch(currentListType){
			case eFriendListType.Friend:
				removeListUser(friendList, userId);
				break;
			case eFriendListType.Request:
				removeListUser(requestList, userId);
				break;
			case eFriendListType.Search:
				removeListUser(searchList, userId);
				break;
			}
			break;
		case FriendService.EFriendRequestType.REMOVE_BLACK:
			removeListUser(blackList, userId);
			break;
		case FriendService.EFriendRequestType.CONSENT_ADD_FRIEND:
			removeListUser(requestList, userId);
			removeListUser(blackList, userId);
			break;
		case FriendService.EFriendRequestType.REFUSED_ADD_FRIEND:
			removeListUser(requestList, userId);
			break;
		}

		UpdateCurrentList();
	}

	/// <summary>
	/// Removes only the first entry whose userId matches, and does nothing for a null list or an id
	/// that is not present.
	/// </summary>
	private void removeListUser(List<FriendService.FriendInfo> list, string userId){
		if(list != null){
			for(int i=0;i<list.Count;i++){
				if(list[i].userId == userId){
					list.RemoveAt(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// A list of 10 or fewer items is returned as the same instance. Otherwise a page past the end
	/// is clamped to the last page. With 25 items: page 2 gives index 10 and ceil(2.5)=3≠2, so
	/// items 10–19; page 3 (or page 9, clamped to 3) gives the last 5 items, 20–24. page is
	/// expected to be 1 or more; with 0, index becomes -10 and GetRange throws.
	/// </summary>
	public List<FriendService.FriendInfo> GetPageList(List<FriendService.FriendInfo> list,int page){
		List<FriendService.FriendInfo> showList = list;
		if(list == null){
			return new List<FriendService.FriendInfo>();
		}
		if(showList.Count <= PAGE_COUNT){
			return list;
		}else{
			int pages = 1;
			if((page - 1) * PAGE_COUNT >= list.Count){
				pages = (int)Mathf.Ceil((float)list.Count/(float)PAGE_COUNT);
			}else{
				pages = page;
			}

			int index = (pages - 1) * PAGE_COUNT;
			if(pages == Mathf.Ceil((float)list.Count/(float)PAGE_COUNT)){
				showList = list.GetRange(index, list.Count - index);
			}else{
				showList = list.GetRange(index, PAGE_COUNT);
			}
		}
		return showList;
	}


	public FriendService.EFriendRequestType curRequestType{
		get{ return _curRequestType;}
		set{ _curRequestType = value;}
	}
	
	public List<FriendService.FriendInfo> curPageList{
		get{ return _curPageList;}
		set{ _curPageList = value;}
	}

	/// <summary>
	/// Returns the list that matches currentListType; any other type gets a new empty list that is
	/// not stored.
	/// </summary>
	public List<FriendService.FriendInfo> GetCurrentList(){
		switch(currentListType){
		case eFriendListType.Friend:
			return friendList;
		case eFriendListType.Request:
			return requestList;
		case eFriendListType.Search:
			return searchList;
		case eFriendListType.Black:
			return blackList;
		}
		return new List<FriendService.FriendInfo>();
	}

	public void ClearSearchList(){
		this._searchList = new List<FriendService.FriendInfo>();
		ClearSearchListAfterRequestAdd();
	}

	/// <summary>
	/// Setting the type also refreshes the UI, so changing tabs redraws at once.
	/// </summary>
	public eFriendListType currentListType{
		get{return _currentListType;}
		set{ 
			_currentListType=value;
			UpdateCurrentList();
		}
	}

	public List<FriendService.FriendInfo> friendList{
		get{
			if(_friendList == null){
				_friendList = new List<FriendService.FriendInfo>();
			}
			return _friendList;
		}
	}
	
	public List<FriendService.FriendInfo> requestList{
		get{
			if(_requestList == null){
				_requestList = new List<FriendService.FriendInfo>();
			}
			return _requestList;
		}
	}
	
	public List<FriendService.FriendInfo> searchList{
		get{
			if(_searchList == null){
				_searchList = new List<FriendService.FriendInfo>();
			}
			return _searchList;
		}
	}
	public List<FriendService.FriendInfo> blackList{
		get{
			if(_blackList == null){
				_blackList = new List<FriendService.FriendInfo>();
			}
			return _blackList;
		}
	}	
	public List<FriendService.FriendInfo> recommendList{
		get{
			if(_recommendList == null){
				_recommendList = new List<FriendService.FriendInfo>();
			}
			return _recommendList;
		}
	}

	public List<FriendService.FriendInfo> SearchListAfterRequestAdd{
		get{
			return _searchListAfterRequestAdd;
		}
	}
	public void ClearSearchListAfterRequestAdd(){
		_searchListAfterRequestAdd.Clear();
	}



	/// <summary>
	/// Set only by UpdateSearchList, together with the search results.
	/// </summary>
	public bool isSearchValue{
		get{return _isSearchValue;}
	}
}


public class FriendRequestMgr{
	private static FriendRequestMgr m_Instance;

	public static FriendRequestMgr instance{
		get{
			if(m_Instance == null){
				m_Instance = new FriendRequestMgr();
			}
			return m_Instance;
		}
	}
	
	/// <summary>
	/// Each method sends one request type for userId, with an empty string and null for the other
	/// two arguments; the local lists change only when results come back through FriendDataMgr.
	/// </summary>
	public void AddFriend(string userId){
		NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REQUEST_ADD_FRIEND, userId, string.Empty,null);
	}
	
	public void AddBlack(string userId){
		NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.ADD_BLACK, userId, string.Empty,null);
	}
	
	public void RemoveFriend(string userId){
		NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REMOVE_FRIEND, userId, string.Empty,null);
	}
}
