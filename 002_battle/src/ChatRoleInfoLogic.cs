/*
 * Opens the role-info popup for a player picked from chat and wires its buttons to friend,
 * blacklist, private chat, guild, report and like requests. ShowChatRoleInfoView defers to a Lua
 * function when one is registered. Otherwise the single private instance fills UIChatRoleInfoView
 * from a ChatRoleInfoData. The instance keeps that data, the report text, the chat type and the
 * fetched popularity in fields, which the button handlers read when they are clicked. Every button
 * except the like button goes through the view's close call; the like button keeps the panel open
 * and updates the count in place.
 */
using UnityEngine;
using GameFramework;
using LitJson;
using System;
using System.Text;

/// <summary>
/// A plain carrier filled by callers; chatType defaults to world and switchAction defaults to null.
/// </summary>
public class ChatRoleInfoData
{
    public string userId;
    public string userName;
    public int level;
    public string groupId;
    public string groupName;
    public string headImage;
    public string headbox;
    public int careerType;
    public ChatService.eChatType chatType = ChatService.eChatType.ChatType_World;
    public Action switchAction = null;
    public string reportMsg;
    public int vipLv = 0;
    public FashionService.FashionUsed fashionUsage;
    public int sex;
    public long power;
    public bool groupNotShow;
}

class ChatRoleInfoLogic
{
    private UIChatRoleInfoView chatRoleInfoView;
    private string reportMsg;
    
    private ChatRoleInfoData infoData;
    private ChatService.eChatType chatType;

    /// <summary>
    /// The praise count from the last fetch; it is reset to 0 on each display.
    /// </summary>
    private int popularity;

    private ChatRoleInfoLogic() { }
    /// <summary>
    /// Created eagerly; every static entry point shares this one instance and therefore its fields.
    /// </summary>
    private readonly static ChatRoleInfoLogic instance = new ChatRoleInfoLogic();

    private static string TIP = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("377").Text;

    //显示角色信息面板
    public static void ShowChatRoleInfoView(ChatRoleInfoData infoData,bool isHide=false)
    {
        // When Lua provides this function, only infoData is passed to it; isHide is not passed on.
        if (CSharpFunctionToLua.Check("ChatRoleInfoLogic", "ShowChatRoleInfoView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ChatRoleInfoLogic", "ShowChatRoleInfoView", new object[] { infoData });
            return;
        }
        
        instance.ShowChatRoleInfo(infoData,isHide);
    }

    /// <summary>
    /// 显示聊天中角色信息
    /// </summary>
    /// <param name="infoData">角色信息Data</param>
    /// <param name="isHide">禁用操作按钮?</param>
    private void ShowChatRoleInfo(ChatRoleInfoData infoData, bool isHide = false)
    {
        this.infoData = infoData;
        bool isGuildShow = !infoData.groupNotShow;
        // Reset before the fetch, so a null praise reply shows 0 instead of the previous player's
        // count.
        popularity = 0;
        reportMsg = infoData.reportMsg;
        chatType = infoData.chatType;

        UIManager.Instance.ShowView<UIChatRoleInfoView>(ViewID.UIChatRoleInfo);

        chatRoleInfoView = GameFramework.UIManager.Instance.GetView(ViewID.UIChatRoleInfo) as UIChatRoleInfoView;

        // If the view cannot be fetched after ShowView, nothing is wired.
        if (chatRoleInfoView == null)
        {
            return;
        }

        //启用操作按钮
        if (!isHide)
        {
            chatRoleInfoView.ResetLookInfo();
        }

        //设置头像框
        CONFIG_setting.headBoxCfg headBoxCfg = HeadBoxCfgHelper.GetHeadBoxByImageId(infoData.headbox);
        if (null != headBoxCfg)
        {
            chatRoleInfoView.SetHeadQuality(headBoxCfg.spriteName);
        }

        //设置头像
        CONFIG_setting.headCfg headCfg = null;
        // An empty headImage skips the lookup, and the view keeps whatever head texture it already
        // had.
        if (!string.IsNullOrEmpty(infoData.headImage))
        {
            headCfg = HeadCfgHelper.GetHeadCfgByImageId(infoData.headImage);
        }
        if (null != headCfg)
        {
            Texture2D headBG = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
            chatRoleInfoView.SetHeadBG(headBG);
        }

        //设置等级
        chatRoleInfoView.SetPlayerLevel(infoData.level.ToString());

        //设置名称
        chatRoleInfoView.SetPlayerName(infoData.userName);

        chatRoleInfoView.SetPower(infoData.power);

        chatRoleInfoView.SetVipAndFashion(infoData.vipLv,infoData.fashionUsage, infoData.sex);

        //设置家族
        chatRoleInfoView.SetFamilyName((!string.IsNullOrEmpty(infoData.groupName)) ? infoData.groupName : "null", isGuildShow);

        //设置回调
        chatRoleInfoView.SetBtnRemoveAction(SetBtnRemoveHandler);

        //显示添加/移除好友
        bool isDelete = UIFriendLogic.IsMyFriend(infoData.userId);

        if (isDelete)
        {
            chatRoleInfoView.SetFriendLabel(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("378").Text);
            chatRoleInfoView.SetBtnAddFriendAction(SetBtnDeleteFriendHandler);
        }
        else
        {
            chatRoleInfoView.SetFriendLabel(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("30").Text);
            chatRoleInfoView.SetBtnAddFriendAction(SetBtnAddFriendHandler);
        }

        // The lambda captures the infoData parameter, not the field, so it still works after the
        // close handler clears the field.
        chatRoleInfoView.SetBtnChatAction(() =>
        {
            infoData.switchAction.DoOnceNull();
            ChatMgr.instance.PrivateChat(infoData.userId, infoData.userName);
        });

        //玩家信息详情按钮
        chatRoleInfoView.SetBtnRoleAction(SetBtnRoleHandler);

        //玩家排行信息详情按钮
        chatRoleInfoView.SetBtnRankAction(SetBtnRankHandler);

        //设置关闭按钮回调
        chatRoleInfoView.SetBtnCloseAction(SetBtnCloseHandler);

        //设置加入家族回调
        chatRoleInfoView.SetBtnJoinGroupAction(SetBtnJoinGroupHandler, GrayJoinGroupBtn(), isGuildShow);

        //设置举报
        chatRoleInfoView.SetBtnReportAction(SetBtnReportHandler);

        //设置点赞按钮回调
        chatRoleInfoView.SetLikeBtnAction(SetLikeBtnClickHandler);

        // The request is asynchronous; InitPraiseData fills the count when the reply arrives.
        NetMsg_Praise.SendGetPraiseDataMsg(infoData.userId, InitPraiseData);

        //禁用操作按钮
        if (isHide)
        {
            chatRoleInfoView.HideLookInfo();
        }
    }

    /// <summary>
    /// Called with the praise reply; it writes to the view stored by the most recent
    /// ShowChatRoleInfo.
    /// </summary>
    private void InitPraiseData(PraiseService.GetPraiseRspMsg rsp)
    {
        if (rsp != null)
        {
            popularity = rsp.praiseNum;
        }
        chatRoleInfoView.SetPopularityLabelText(popularity);
    }

    /// <summary>
    /// 拉黑处理
    /// </summary>
    void SetBtnRemoveHandler()
    {
        FriendRequestMgr.instance.AddBlack(infoData.userId);
    }

    /// <summary>
    /// 添加好友处理
    /// </summary>
    void SetBtnAddFriendHandler()
    {
        FriendRequestMgr.instance.AddFriend(infoData.userId);
    }
    /// <summary>
    /// 确认删除好友
    /// </summary>
    void SetBtnDeleteFriendHandler()
    {
        FriendRequestMgr.instance.RemoveFriend(infoData.userId);
    }

    /// <summary>
    /// 玩家信息详情 
    /// </summary>
    void SetBtnRoleHandler()
    {
        NetMsg_OtherRoleInfo.SendOtherUserInfoRequest(infoData.userId);
    }

    /// <summary>
    /// 玩家排行信息详情 
    /// </summary>
    void SetBtnRankHandler()
    {
        UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("FUNCTION_NOT_OPEN"));
    }

    /// <summary>
    /// 加入家族处理
    /// </summary>
    void SetBtnJoinGroupHandler()
    {
        string message = string.Empty;
        if (UserGroupDataHolder.Instance.hasGroup())
        {
            message = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("379").Text, UserGroupDataHolder.Instance.GetGroupName());
            UIMsgTips.Show(message);
            return;
        }

        if (string.IsNullOrEmpty(infoData.groupId))
        {
            message = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("380").Text, infoData.userName);
            UIMsgTips.Show(message);
            return;
        }
 
        GroupCreationLogic.ApplyGuildHandler(infoData.groupId);
    }

    /// <summary>
    /// Returns true (gray) exactly when SetBtnJoinGroupHandler would only show a tip instead of
    /// applying.
    /// </summary>
    bool GrayJoinGroupBtn()
    {
        if (UserGroupDataHolder.Instance.hasGroup())
            return true;

        if (string.IsNullOrEmpty(infoData.groupId))
            return true;

        return false;
    }

    /// <summary>
    /// 关闭面板处理
    /// </summary>
    void SetBtnCloseHandler()
    {
        // ShowChatRoleInfo sets this field again on every display.
        infoData = null;
    }

    /// <summary>
    /// 点赞处理
    /// </summary>
    void SetLikeBtnClickHandler()
    {
        // PraiseDataHolder tracks one praise per target; a repeat shows a tip and sends nothing.
        if (PraiseDataHolder.Instance.HasPraiseSomeone(infoData.userId))
        {
            UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("381").Text);
            return;
        }

        // Copied to a local so the success callback does not depend on infoData, which the close
        // handler sets to null.
        string userName = infoData.userName;
        NetMsg_Praise.SendPraiseToSomeoneMsg(infoData.userId, () =>
        {
            // Displays the fetched count plus one; the popularity field itself is not changed.
            chatRoleInfoView.SetPopularityLabelText(popularity + 1);
            UIMsgTips.ShowText(String.Format(TIP,userName));
        });
    }

    void SetBtnReportHandler()
    {
        // Without the chat-report privilege, the click does nothing.
        bool isEnable = Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.LoginPrivilegeNames.LPN_CHAT_REPORT);
        if (!isEnable)
        {
            return;
        }

        // The prompt reads config "382", then the player's name, then config "383". Only a yes
        // answer sends the report, with the stored reportMsg and chatType cast to int.
        UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("382").Text + infoData.userName+ ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("383").Text, ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("115").Text, eMsgBoxType.MB_YESNO, (type) =>
        {
            if (type == eMsgBoxType.MB_YES)
            {
                NetMsg_QuestionList.SendReportPlayer(infoData.userId, reportMsg, (int)chatType);
            }
        });
    }
}
