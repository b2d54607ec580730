/*
 * Renders one row of the friend window: it shows a player's portrait, level, job icon, name,
 * last-login text, head frame, VIP, fashion mark and fighting power, and the action buttons for
 * the current list type. Awake caches the child nodes, records the name label's width and the
 * extra node's position as layout baselines, and wires every button. UIFriendList calls
 * UpdateFriendInfo for each visible row, which fills the fields and then picks the button group
 * from FriendDataMgr.instance.currentListType. Button clicks send the matching friend request for
 * the stored friendInfo.userId through NetMsg_Friend.
 */
using UnityEngine;
using GameFramework;

public class UIFriendItem : MonoBehaviour
{
    // base
    private GameObject itemGo;
    private GameObject friendGo;
    private GameObject requestGo;
    private GameObject searchGo;
    private GameObject blackGo;

    // data
    private FriendService.FriendInfo friendInfo;

    /// <summary>
    /// UI组件：玩家昵称
    /// </summary>
    private UILabel m_PlayerName;

    /// <summary>
    /// Parent node of the VIP and fashion elements; ShowExtraView moves it sideways to follow the
    /// name label's width.
    /// </summary>
    private GameObject m_ExtraObj;
    /// <summary>
    /// VIP等级UI对象
    /// </summary>
    private GameObject m_VipObject;
    /// <summary>
    /// VIP等级
    /// </summary>
    private UILabel m_VipLevel;
    /// <summary>
    /// 时装信物
    /// </summary>
    private UISprite m_FashionMark;
    /// <summary>
    /// 玩家昵称宽度
    /// </summary>
    private int m_NameOriginalLength;
    /// <summary>
    /// 额外信息UI节点原始位置
    /// </summary>
    private Vector3 m_ExtraOriginalPos;
    /// <summary>
    /// 战力
    /// </summary>
    private UILabel m_FightValue;


    // Use this for initialization
    private void Awake()
    {
        // Caches the nodes and baselines that UpdateFriendInfo and ShowExtraView use, so Awake has
        // to run before the first UpdateFriendInfo call.
        itemGo = gameObject;
        friendGo = itemGo.transform.Find("friend").gameObject;
        requestGo = itemGo.transform.Find("request").gameObject;
        searchGo = itemGo.transform.Find("search").gameObject;
        blackGo = itemGo.transform.Find("black").gameObject;
        m_PlayerName = gameObject.FindThenScript<UILabel>("head/playerInfo/playerName");
        // Width of the name label as laid out in the prefab; ShowExtraView measures later widths
        // against this value.
        m_NameOriginalLength = m_PlayerName.width;
        m_ExtraObj = transform.FindCom("extra");
        // Starting position of the extra node, kept so each refresh offsets from the same origin
        // instead of adding up shifts.
        m_ExtraOriginalPos = m_ExtraObj.transform.localPosition;
        m_VipObject = transform.FindCom("extra/vip");
        m_VipLevel = m_VipObject.FindThenScript<UILabel>("VipLevel");

        m_FashionMark= transform.FindCom("extra/fashion/sign").GetComponent<UISprite>();
        m_FightValue= transform.FindCom("Power/Label").GetComponent<UILabel>();

        UIEventListener.Get(itemGo.transform.Find("friend/giveButton").gameObject).onClick = OnGiveButtonClick;
        UIEventListener.Get(itemGo.transform.Find("friend/receiveButton").gameObject).onClick = OnReceiveButtonClick;

        // The add-friend buttons in the black and search groups both use OnAddFriendButtonClick,
        // which also marks the entry as requested.
        UIEventListener.Get(itemGo.transform.Find("black/addFriendButton").gameObject).onClick = OnAddFriendButtonClick;
        UIEventListener.Get(itemGo.transform.Find("black/removeBlackButton").gameObject).onClick = OnRemoveBlackButtonClick;

        UIEventListener.Get(itemGo.transform.Find("search/addBlackButton").gameObject).onClick = OnAddBlackButtonClick;
        UIEventListener.Get(itemGo.transform.Find("search/addFriendButton").gameObject).onClick = OnAddFriendButtonClick;

        UIEventListener.Get(itemGo.transform.Find("request/refusendButton").gameObject).onClick = OnRefusendButtonClick;
        UIEventListener.Get(itemGo.transform.Find("request/consentButton").gameObject).onClick = OnConsentButtonClick;

        // Clicking anywhere on the row, outside these buttons, opens the player info popup.
        UIEventListener.Get(itemGo).onClick = OnShowFriendPopup;
    }

    /// <summary>
    /// 更新单个项目
    /// </summary>
    /// <param name="_friendInfo"></param>
    public void UpdateFriendInfo(FriendService.FriendInfo _friendInfo)
    {
        // The field is written before the null check, so an empty row also clears the stored
        // entry.
        friendInfo = _friendInfo;
        // A null entry means the row has no data (see UIFriendList.CellForRow), so the row is
        // hidden and no fields are set.
        if (_friendInfo == null)
        {
            itemGo.SetActive(false);
            return;
        }
        itemGo.SetActive(true);
        // Fields are filled before the buttons are chosen, and ShowExtraView reads the name width
        // set here.
        SetFriendInfo();
        SetButtonState();
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    private void SetButtonState()
    {
        // All four button groups are hidden first, so only the group picked below stays visible
        // when a pooled row is reused across list types.
        friendGo.SetActive(false);
        requestGo.SetActive(false);
        searchGo.SetActive(false);
        blackGo.SetActive(false);

        switch (FriendDataMgr.instance.currentListType)
        {
            case eFriendListType.Friend:
                {
                    friendGo.SetActive(true);
                    // In the friend list the give and receive buttons follow the entry's giveState
                    // and receiveState flags.
                    friendGo.transform.Find("giveButton").gameObject.SetActive(friendInfo.giveState);
                    friendGo.transform.Find("receiveButton").gameObject.SetActive(friendInfo.receiveState);
                    break;
                }
            case eFriendListType.Request:
                {
                    requestGo.SetActive(true);
                    break;
                }
            case eFriendListType.Search:
                {
                    searchGo.SetActive(true);
                    searchGo.transform.Find("addBlackButton").gameObject.SetActive(true);
                    searchGo.transform.Find("addFriendButton").gameObject.SetActive(true);
                    break;
                }
            // Recommend reuses the search group but hides blacklisting, and hides add-friend for
            // players already in SearchListAfterRequestAdd, which the add handlers fill after
            // sending a request.
            case eFriendListType.Recommend:
                {
                    searchGo.SetActive(true);
                    searchGo.transform.Find("addBlackButton").gameObject.SetActive(false);
                    bool added = FriendDataMgr.instance.SearchListAfterRequestAdd.Contains(friendInfo);
                    searchGo.transform.Find("addFriendButton").gameObject.SetActive(!added);
                    break;
                }
            case eFriendListType.Black:
                {
                    blackGo.SetActive(true);
                    break;
                }
        }

    }

    /// <summary>
    /// Writes the entry's values into the row's labels and images, then hands VIP, sex, fashion and
    /// power to ShowExtraView.
    /// </summary>
    private void SetFriendInfo()
    {
        itemGo.transform.Find("head/head/head").GetComponent<UITexture>().mainTexture
            = SpriteUtil.GetHeadImageTexture(friendInfo.headImage);
        itemGo.transform.Find("head/head/levelLabel").GetComponent<UILabel>().text = friendInfo.level.ToString();
        itemGo.transform.Find("head/playerInfo/careerIcon").GetComponent<UISprite>().spriteName
            = RoleMgr.GetJobSpriteName(friendInfo.career);
        itemGo.transform.Find("head/playerInfo/playerName").GetComponent<UILabel>().text = friendInfo.userName;
        itemGo.transform.Find("head/lastLoginLabel").GetComponent<UILabel>().text = friendInfo.lastLoginTip;
        // 头像框
        UISprite headFrameSprite = itemGo.transform.Find("head/head/Sprite").GetComponent<UISprite>();
        SpriteUtil.SetHeadFrameImage(headFrameSprite, friendInfo.headbox);
        //VIP和时装
        ShowExtraView(friendInfo.vip, (eSex)friendInfo.sex, friendInfo.fashionUsed, friendInfo.fighting);
    }

    /// <summary>
    /// 显示额外信息（VIP、时装）
    /// </summary>
    /// <param name="vipLevel">VIP等级</param>
    /// <param name="sex">性别</param>
    /// <param name="fashion">时装使用情况</param>
    private void ShowExtraView(int vipLevel, eSex sex, FashionService.FashionUsed fashion,int fight)
    {
        // The fashion mark shows only when a suit is worn, meaning SuitId is non-zero. If no icon
        // config matches the sex, the sprite name is left as it was.
        if (fashion!=null&&fashion.SuitId!=0)
        {
            m_FashionMark.gameObject.SetActive(true);
            var fashionCfg = fashion.GetFashionIconCfg(sex);
            if (fashionCfg != null)
            {
                m_FashionMark.spriteName = fashionCfg.icon;
            }
        }
        else
        {
            m_FashionMark.gameObject.SetActive(false);
        }
        var tmpVip = vipLevel;
        // The VIP node shows only for a non-zero level; the label text is written in either case.
        m_VipObject.SetActive(tmpVip != 0);

        m_VipLevel.text =tmpVip.ToString();

        // The offset is how much the name label has grown since Awake. For example, 120 at Awake
        // and 160 now moves the extra node 40 units right of its original x.
        var changeWidth =m_PlayerName.width - m_NameOriginalLength;

        m_ExtraObj.transform.localPosition = new Vector3(m_ExtraOriginalPos.x + changeWidth, m_ExtraOriginalPos.y, m_ExtraOriginalPos.z);
        // Tells the NGUI UITable to lay out its children again, so VIP and fashion close up when
        // one of them is hidden.
        m_ExtraObj.GetComponent<UITable>().repositionNow = true;

        m_FightValue.text = fight.ToString();
    }



    #region 按钮响应函数

    private void OnGiveButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.GIVE_POWER, friendInfo.userId);
    }

    private void OnReceiveButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.RECEIVE_POWER, friendInfo.userId);
    }

    private void OnAddFriendButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REQUEST_ADD_FRIEND, friendInfo.userId);
        // Recording the entry lets SetButtonState hide add-friend for this player in the Recommend
        // list.
        FriendDataMgr.instance.SearchListAfterRequestAdd.Add(friendInfo);
    }

    private void OnRemoveBlackButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REMOVE_BLACK, friendInfo.userId);
    }

    private void OnAddBlackButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.ADD_BLACK, friendInfo.userId);
    }

    private void OnRefusendButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REFUSED_ADD_FRIEND, friendInfo.userId);
    }

    private void OnConsentButtonClick(GameObject go)
    {
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.CONSENT_ADD_FRIEND, friendInfo.userId);
    }

    /// <summary>
    /// Copies the row's player data into a ChatRoleInfoData and opens the role info view; its
    /// switchAction returns to the main view in Normal state.
    /// </summary>
    private void OnShowFriendPopup(GameObject go)
    {
        ChatRoleInfoData roleInfo = new ChatRoleInfoData();
        roleInfo.userId = friendInfo.userId;
        roleInfo.userName = friendInfo.userName;
        roleInfo.level = friendInfo.level;
        roleInfo.groupId = friendInfo.groupId;
        roleInfo.groupName = friendInfo.groupName;
        roleInfo.headImage = friendInfo.headImage;
        roleInfo.headbox = friendInfo.headbox;
        roleInfo.careerType = friendInfo.career;
        roleInfo.vipLv = friendInfo.vip;
        roleInfo.fashionUsage = friendInfo.fashionUsed;
        roleInfo.sex = friendInfo.sex;
        roleInfo.power = friendInfo.fighting;

        roleInfo.switchAction = () =>
        {
            MainViewNewLogic.Instance.ShowMainView(MainViewNewOpenStateEnum.Normal);
        };

        ChatRoleInfoLogic.ShowChatRoleInfoView(roleInfo, false);
    }

    #endregion

}
