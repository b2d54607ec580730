/*
 * Runs the operation panel of the friend window. InitFriendList caches five sub-panels and wires
 * their buttons. ListChange shows the one panel that matches
 * FriendDataMgr.instance.currentListType and fills in its count. The button handlers send friend
 * requests through NetMsg_Friend. The list type lives in FriendDataMgr, which this class shares
 * with UIFriendItem. Popularity data is fetched at most once until OnHideView clears the flag.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 好友操作类
/// </summary>
public class UIFriendOperation
{
    private GameObject operationGo;
    private GameObject friendGo;
    private GameObject requestGo;
    private GameObject searchGo;
    private GameObject blackGo;
    private GameObject recommendGo;

    /// <summary>
    /// 人气值
    /// </summary>
    private UILabel popularityLabel;
    /// <summary>
    /// 人气点排名
    /// </summary>
    private UILabel popularityRankingLabel;

    /// <summary>
    /// Set once the popularity request has been sent, so each display of the friend tab doesn't
    /// send it again.
    /// </summary>
    private bool isInitPopularity;

    /// <summary>
    /// Reads and writes FriendDataMgr's shared list type rather than a local field.
    /// </summary>
    public eFriendListType currentListType
    {
        get { return FriendDataMgr.instance.currentListType; }
        set { FriendDataMgr.instance.currentListType = value; }
    }


    /// <summary>
    /// 初始化普通列表
    /// </summary>
    public void InitFriendList(GameObject go)
    {
        operationGo = go;
        friendGo = operationGo.transform.Find("friend").gameObject;
        requestGo = operationGo.transform.Find("request").gameObject;
        searchGo = operationGo.transform.Find("search").gameObject;
        blackGo = operationGo.transform.Find("black").gameObject;
        recommendGo = operationGo.transform.Find("recommend").gameObject;
        popularityLabel = friendGo.FindThenScript<UILabel>("Popularity/Value");
        popularityRankingLabel = friendGo.FindThenScript<UILabel>("Popularity/Rank");

        UIEventListener.Get(operationGo.transform.Find("friend/giveAllButton").gameObject).onClick = OnGiveAllButtonClick;
        UIEventListener.Get(operationGo.transform.Find("friend/receiveAllButton").gameObject).onClick = OnReceiveAllButtonClick;
        UIEventListener.Get(operationGo.transform.Find("friend/refreshButton").gameObject).onClick = OnRefreshButtonClick;

        UIEventListener.Get(operationGo.transform.Find("search/searchButton").gameObject).onClick = OnSearchButtonClick;
        UIEventListener.Get(operationGo.transform.Find("search/backSearch").gameObject).onClick = OnBackSearchClick;

        UIEventListener.Get(operationGo.transform.Find("recommend/searchButton").gameObject).onClick = OnSearchButtonClickR;
        UIEventListener.Get(operationGo.transform.Find("request/refusedAllButton").gameObject).onClick = OnRefusedAllButtonClick;
        UIEventListener.Get(operationGo.transform.Find("request/consentAllButton").gameObject).onClick = OnConsentAllButtonClick;

        UIEventListener.Get(operationGo.transform.Find("recommend/addAllButton").gameObject).onClick = OnRequestAddAllRecommendFriend;
        UIEventListener.Get(operationGo.transform.Find("recommend/changeButton").gameObject).onClick = OnRequestNewRecommendFriend;

    }

    /// <summary>
    /// 切换列表类型
    /// </summary>
    public void ListChange()
    {
        // Every sub-panel is hidden first, so only the one for the current type stays visible.
        friendGo.SetActive(false);
        requestGo.SetActive(false);
        searchGo.SetActive(false);
        blackGo.SetActive(false);
        recommendGo.SetActive(false);
        switch (FriendDataMgr.instance.currentListType)
        {
            case eFriendListType.Friend:
                {
                    friendGo.SetActive(true);
                    int count = FriendDataMgr.instance.friendList.Count;
                    // Shown as count/100, e.g. 37 friends displays "37/100".
                    friendGo.transform.Find("Label/Label").GetComponent<UILabel>().text = count + "/" + 100;

                    if (!isInitPopularity)
                    {
                        // Requests the main role's popularity. A null reply shows 0 and a config
                        // text, and a rank of 0 or less shows the same config text in place of a
                        // number.
                        NetMsg_Praise.SendGetPraiseDataMsg(NSGameData.GameData.MainRole.UUID, (rsp) =>
                        {
                            //若获取人气数据失败了
                            if (rsp == null) 
                            {
                                popularityLabel.text = "0";
                                popularityRankingLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("445").Text;
                            }
                            else 
                            {
                                popularityLabel.text = rsp.praiseNum.ToString();
                                popularityRankingLabel.text = rsp.rank > 0 ? rsp.rank.ToString() : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("445").Text;
                            }
                        });
                        // The flag is set when the request is sent, not in the callback, so
                        // switching tabs again before the reply arrives does not send a second
                        // request.
                        isInitPopularity = true;
                    }

                    break;
                }
            case eFriendListType.Request:
                {
                    requestGo.SetActive(true);
                    int count = FriendDataMgr.instance.requestList.Count;
                    requestGo.transform.Find("Label/Label").GetComponent<UILabel>().text = count.ToString();
                    break;
                }
            case eFriendListType.Black:
                {
                    blackGo.SetActive(true);
                    int count = FriendDataMgr.instance.blackList.Count;
                    blackGo.transform.Find("Label/Label").GetComponent<UILabel>().text = count.ToString() + "/" + 30;
                    break;
                }
            // Search and Recommend both show the recommend panel, whose count comes from
            // searchList and whose input is cleared each time.
            case eFriendListType.Search:
            case eFriendListType.Recommend:
                {
                    int count = FriendDataMgr.instance.searchList.Count;
                    recommendGo.FindCom("Label/Label").GetComponent<UILabel>().text = count.ToString();
                    recommendGo.FindCom("Input").GetComponent<UIInput>().value = string.Empty;
                    recommendGo.SetActive(true);
                    break;
                }
        }

    }

    #region 按钮响应函数

    private void OnGiveAllButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.GIVE_POWER_ALL);
    }

    private void OnReceiveAllButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.RECEIVE_POWER_ALL);
    }

    private void OnRefreshButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.FRIEND_LIST);
    }

    private void OnSearchButtonClick(GameObject go)
    {
        string name = operationGo.transform.Find("search/Input").GetComponent<UIInput>().value.Trim();
        // Searches by the trimmed name, with an empty user id.
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.SEARCH_FRIEND, "", name);
    }

    private void OnSearchButtonClickR(GameObject go)
    {
        string name = operationGo.transform.Find("recommend/Input").GetComponent<UIInput>().value.Trim();

        // Copies the recommend input's term into the search input before running the same search
        // request.
        operationGo.transform.Find("search/Input").GetComponent<UIInput>().value = name;
        operationGo.transform.Find("request/Input").GetComponent<UIInput>().value = string.Empty;

        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.SEARCH_FRIEND, "", name);
    }

    private void OnBackSearchClick(GameObject go)
    {
        // Clears the search results and the search label, then sets the list type to Request.
        FriendDataMgr.instance.ClearSearchList();
        searchGo.transform.Find("Input/Label").GetComponent<UILabel>().text = "";
        FriendDataMgr.instance.currentListType = eFriendListType.Request;
    }

    private void OnRefusedAllButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REFUSED_ADD_FRIEND_ALL);
    }

    private void OnConsentAllButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.CONSENT_ADD_FRIEND_ALL);
    }

    private void OnRequestAddAllRecommendFriend(GameObject go)
    {
        List<string> userIdList = new List<string>();
        List<FriendService.FriendInfo> list = FriendDataMgr.instance.searchList;
        // With no players listed, a tip is shown and nothing is sent.
        if (list.Count == 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("446").Text);
            return;
        }
        for (int i = 0; i < FriendDataMgr.instance.searchList.Count; i++)
        {
            userIdList.Add(list[i].userId);
            // Each player is marked as requested so UIFriendItem hides their add button; all ids
            // go out in one multi-add request.
            FriendDataMgr.instance.SearchListAfterRequestAdd.Add(list[i]);
        }
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REQUEST_ADD_MUTI_FRIEND, "", "", userIdList);
    }

    private void OnRequestNewRecommendFriend(GameObject go)
    {
        // Sends a search with no id and no name.
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.SEARCH_FRIEND);
    }
    #endregion

    public void OnHideView()
    {
        // Clears the flag so the next display of the friend tab fetches popularity again.
        isInitPopularity = false;
    }
}
