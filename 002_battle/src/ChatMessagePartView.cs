/*
 * Fills one chat-row prefab instance with a ChatService.ChatMessageData and forwards clicks on the
 * row. The constructor looks up the child widgets once by path, and it attaches a tagUserData
 * component or reuses one already on the object. SetData stores the message in that component,
 * then picks the header layout and the body, which is either plain text or the FangShou panel. The
 * click setters read the message back from tagUserData when the click happens, so a row given new
 * data by SetData reports its newest message without registering its handlers again.
 */
using System;
using GameFramework;
using UnityEngine;

// ReSharper disable InconsistentNaming

class ChatMessagePartView
{
    /// <summary>
    /// Holds the message last passed to SetData in m_objValue; every click callback reads it from
    /// here instead of capturing it.
    /// </summary>
    private tagUserData userData;

    private UIButton ds_RootButton;
    private GameObject ds_HeadInfo;
    private UISprite ds_QualityBG;
    private UITexture ds_HeadBG;
    private UILabel ds_PlayerLevel;
    private UILabel ds_PlayerName;
    private UILabel ds_MessageLabel;
    private UILabel ds_SendTime;
    private UILabel dh_SendToMe;
    private UILabel dh_MeSendToOther;
    private GameObject ds_Bg;

    // Fang Shou
    private GameObject dh_FangShou;
    private UISprite ds_FangShouType;
    private UILabel ds_FangShouDesc;

    public ChatMessagePartView(GameObject gameObject)
    {
        // The root GameObject itself must carry the UIButton that SetButtonClickAction uses.
        ds_RootButton = gameObject.GetComponent<UIButton>();
        ds_Bg = gameObject.FindCom("bg");
        ds_HeadInfo = gameObject.FindCom("Info");
        ds_QualityBG = gameObject.FindThenScript<UISprite>("Info/GeZi");
        ds_HeadBG = gameObject.FindThenScript<UITexture>("Info/Head");
        ds_PlayerLevel = gameObject.FindThenScript<UILabel>("Info/LblLv");
        ds_PlayerName = gameObject.FindThenScript<UILabel>("PlayerName");
        ds_MessageLabel = gameObject.FindThenScript<UILabel>("LblMessage");
        ds_SendTime = gameObject.FindThenScript<UILabel>("LblTime");
        dh_SendToMe = gameObject.FindThenScript<UILabel>("LblToMe");
        dh_MeSendToOther = gameObject.FindThenScript<UILabel>("LblSendTo");
        // Fang Shou
        dh_FangShou = gameObject.FindCom("FangShou");
        ds_FangShouType = gameObject.FindThenScript<UISprite>("FangShou/Label1");
        ds_FangShouDesc = gameObject.FindThenScript<UILabel>("FangShou/Label2");
        // ReSharper disable once PossibleUnintendedReferenceComparison
        userData = gameObject.GetComponent<tagUserData>();
        // An existing tagUserData is reused, so building the view twice on one GameObject does not
        // stack components.
        if (userData == null)
        {
            userData = gameObject.AddComponent<tagUserData>();
        }
    }

    /// <summary>
    /// Read from config key "373" once, when the class is first used; SetData formats it with the
    /// treasure config's Name as {0} and treasureDefNum as {1}.
    /// </summary>
    private static string TREASURE_MSG = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("373").Text;    //恭喜获得{0}x{1}

    private static string partChatMessage = "Assets/UIPrefab/MainCity/Chat/PART_ChatMessage.prefab";

    public void SetData(ChatService.ChatMessageData msgData)
    {
        userData.m_objValue = msgData;

        // Refresh content
        string selfUUID = NSGameData.GameData.MainRole.UUID;
        ChatService.MessageUserInfo sendUser = msgData.sendMessageUserInfo;
        ChatService.MessageUserInfo receiveUser = msgData.receiveMessageUserInfo;
        // There are three header layouts: a private message the local role sent (head hidden,
        // LblSendTo shown, receiver's name and level), a private message from someone else (sender
        // head and frame, LblToMe shown), and a message with no receiver (sender head, neither
        // label).
        if (receiveUser != null)
        {
            // The sender is compared with the main role's UUID to decide whether the local player
            // sent the message.
            if (sendUser.userId == selfUUID)
            {
                ds_HeadInfo.SetActive(false);
                dh_MeSendToOther.gameObject.SetActive(true);
                dh_SendToMe.gameObject.SetActive(false);
                ds_PlayerName.text = receiveUser.userName;
                ds_PlayerLevel.text = receiveUser.level.ToString();
            }
            else
            {
                ds_HeadInfo.SetActive(true);
                dh_MeSendToOther.gameObject.SetActive(false);
                dh_SendToMe.gameObject.SetActive(true);
                // If no head config matches headImage, the texture is left as it was, which on a
                // reused row is the previous message's head.
                CONFIG_setting.headCfg headCfg = HeadCfgHelper.GetHeadCfgByImageId(sendUser.headImage);
                if (null != headCfg)
                {
                    Texture2D headBG = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
                    ds_HeadBG.mainTexture = headBG;
                }
                // The head frame is set even when headCfg is null.
                SpriteUtil.SetHeadFrameImage(ds_QualityBG, sendUser.headbox);
                ds_PlayerName.text = sendUser.userName;
                ds_PlayerLevel.text = sendUser.level.ToString();
            }
        }
        else
        {
            ds_HeadInfo.SetActive(true);
            dh_MeSendToOther.gameObject.SetActive(false);
            dh_SendToMe.gameObject.SetActive(false);
            CONFIG_setting.headCfg headCfg = HeadCfgHelper.GetHeadCfgByImageId(sendUser.headImage);
            if (null != headCfg)
            {
                Texture2D headBG = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
                ds_HeadBG.mainTexture = headBG;
            }
            SpriteUtil.SetHeadFrameImage(ds_QualityBG, sendUser.headbox);
            ds_PlayerName.text = sendUser.userName;
            ds_PlayerLevel.text = sendUser.level.ToString();
        }

        // Shows the plain ToString of time; no formatting is applied here.
        ds_SendTime.text = msgData.time.ToString();

        // Fang Shou
        if (!string.IsNullOrEmpty(msgData.treasureId))
        {
            // treasureType is converted to a string because the config helper is looked up by
            // string key.
            GroupSecretResourceCfg secretCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(msgData.treasureType.ToString());
            ds_MessageLabel.gameObject.SetActive(false);
            dh_FangShou.SetActive(true);
            ds_FangShouDesc.text = string.Format(TREASURE_MSG, secretCfg.Name, msgData.treasureDefNum);
        }
        else
        {
            dh_FangShou.SetActive(false);
            ds_MessageLabel.gameObject.SetActive(true);
            ds_MessageLabel.text = msgData.message;
        }
    }

    public void SetBgShow(bool show)
    {
        ds_Bg.SetActive(show);
    }

    /// <summary>
    /// The handler reads userData at click time, so one registration serves every later SetData.
    /// </summary>
    public void SetButtonClickAction(Action<ChatService.ChatMessageData> action)
    {
        ds_RootButton.SetButtonEventDelegate(() =>
        {
            action(userData.m_objValue as ChatService.ChatMessageData);
        }, true);
    }

    public void SetHeadClickAction(Action<ChatService.ChatMessageData> action)
    {
        // Assigning onClick replaces any earlier handler, so only the latest action fires for a
        // head click.
        ds_HeadInfo.GetEvtListener().onClick = (a) =>
        {
            action(userData.m_objValue as ChatService.ChatMessageData);
        };
    }

    public void SetDefendSecretClickAction(Action<ChatService.ChatMessageData> action)
    {
        // The same replacement rule as the head click applies here, for clicks on the FangShou
        // panel.
        dh_FangShou.GetEvtListener().onClick = (a) =>
        {
            action(userData.m_objValue as ChatService.ChatMessageData);
        };
    }
}
