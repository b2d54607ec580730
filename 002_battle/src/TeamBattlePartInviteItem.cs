/*
 * Draws one row of the invite list, for either a friend or a group member, and handles its invite
 * button. ShowItem has one overload per data type; each stores its data, clears the other kind and
 * fills level, job, head, frame, name and power. The button state comes from the invite times kept
 * by TeamBattleInviteLogic: for 10 seconds after a player is invited, the row shows the cooldown
 * text and hides the light button. Clicking the light button invites the current user id, while
 * clicking the normal one only shows the cooldown tip.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 组队战斗邀请
/// </summary>
public class TeamBattlePartInviteItem : MonoBehaviour
{
    /// <summary>
    /// 邀请按钮
    /// </summary>
    UILabel inviteLabel;
    /// <summary>
    /// 邀请按钮状态
    /// </summary>
    GameObject inviteBtnLight;
    GameObject inviteBtnNormal;
    GameObject inviteBtn;
    /// <summary>
    /// 好友等级
    /// </summary>
    UILabel friendLevel;
    /// <summary>
    /// 职业
    /// </summary>
    UISprite friendCarrer;
    /// <summary>
    /// 头像
    /// </summary>
    UITexture friendIcon;
    /// <summary>
    /// 头像框
    /// </summary>
    UISprite friendQuality;
    /// <summary>
    /// 好友名称
    /// </summary>
    UILabel friendName;
    /// <summary>
    /// 战斗力
    /// </summary>
    UILabel fightValue;
    GameObject fightValueObject;

    FriendService.FriendInfo m_CurFirendInfo;

    GroupMemberData m_CurGroupMemberInfo;


    void Awake()
    {
        GameObject root = this.gameObject;
        //邀请按钮
        inviteLabel = root.FindThenScript<UILabel>("BtnEnsure/Label");
        //邀请按钮高亮和普通状态
        inviteBtnLight = root.FindCom("BtnEnsure/light");
        inviteBtnNormal = root.FindCom("BtnEnsure/normal");
        inviteBtn = root.FindCom("BtnEnsure");
        //好友等级
        friendLevel = root.FindThenScript<UILabel>("Head/Level");
        //职业
        friendCarrer = root.FindThenScript<UISprite>("Head/CareerIcon");
        //头像
        friendIcon = root.FindThenScript<UITexture>("Head/Icon");
        //头像框
        friendQuality = root.FindThenScript<UISprite>("Head/Quality");
        //好友名称
        friendName = root.FindThenScript<UILabel>("Name");
        //战斗力
        fightValue = root.FindThenScript<UILabel>("Fighting/num");
        fightValueObject = root.FindCom("Fighting");

        // ShowItem toggles only inviteBtnLight and never inviteBtnNormal, so while the light
        // object is hidden during cooldown, the normal button's handler is the one left.
        UIEventListener.Get(inviteBtnLight).onClick = delegate(GameObject a)
        {
            OnClickInviteLight();
        };

        UIEventListener.Get(inviteBtnNormal).onClick = delegate(GameObject a)
        {
            OnClickInviteNormal();
        };
    }

    /// <summary>
    /// cd中再点击
    /// </summary>
    private void OnClickInviteNormal()
    {
        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("738").Text);
    }

    private void OnClickInviteLight()
    {
        // Sends whichever id ShowItem stored last, friend or group member; the id is null if
        // ShowItem was never called.
        TeamBattleInviteLogic.Instance().ClickInviteBtn(GetCurUserID());
    }

    public void ShowItem(FriendService.FriendInfo data)
    {
        m_CurFirendInfo = data;
        // Clearing the group data makes GetCurUserID return this friend's id.
        m_CurGroupMemberInfo = null;

        //该玩家是否在邀请cd中
        if (CheckInviteInCD(m_CurFirendInfo.userId))
        {
            // In cooldown the label uses entry 980 and the light button is hidden; otherwise it
            // uses entry 550 and the light button is shown.
            inviteLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("980").Text;
            inviteBtnLight.SetActive(false);
        }
        else
        {
            inviteLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("550").Text;
            inviteBtnLight.SetActive(true);
        }
        //好友等级
        friendLevel.text = "LV." + m_CurFirendInfo.level;
        //职业
        friendCarrer.spriteName = RoleMgr.GetJobSpriteName(m_CurFirendInfo.career);
        //头像
        friendIcon.mainTexture = SpriteUtil.GetHeadImageTexture(m_CurFirendInfo.headImage);
        //头像框
        SpriteUtil.SetHeadFrameImage(friendQuality, m_CurFirendInfo.headbox);

        //好友名称
        friendName.text = m_CurFirendInfo.userName;
        //战斗力
        fightValue.text = m_CurFirendInfo.fighting.ToString();
    }

    public void ShowItem(GroupMemberData data)
    {
        m_CurGroupMemberInfo = data;
        // Clearing the friend data makes GetCurUserID return this member's id.
        m_CurFirendInfo = null;

        //该玩家是否在邀请cd中
        if (CheckInviteInCD(m_CurGroupMemberInfo.UserId))
        {
            inviteLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("980").Text;
            inviteBtnLight.SetActive(false);
        }
        else
        {
            inviteLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("550").Text;
            inviteBtnLight.SetActive(true);
        }
        //好友等级
        friendLevel.text = "LV." + m_CurGroupMemberInfo.Level;
        //职业
        friendCarrer.spriteName = RoleMgr.GetJobSpriteName(m_CurGroupMemberInfo.Post);
        //头像
        GameUtil.LoadHeadIconByTempID(friendIcon.gameObject, m_CurGroupMemberInfo.HeadId);
        //头像框
        SpriteUtil.SetHeadFrameImage(friendQuality, m_CurGroupMemberInfo.HeadBox);

        //好友名称
        friendName.text = m_CurGroupMemberInfo.Name;
        //战斗力
        fightValue.text = m_CurGroupMemberInfo.Fighting.ToString();
    }

    private bool CheckInviteInCD(string userID)
    {
        Dictionary<string, float> inviteTimes = TeamBattleInviteLogic.Instance().GetInviteTimes();
        // A player is in cooldown for 10 seconds after their recorded invite time. Example:
        // invited at 50.0, checked at 58.0 gives 8, which is under 10, so in cooldown; at 60.0 the
        // difference is 10 and the player can be invited again. A player with no recorded time is
        // never in cooldown.
        if (inviteTimes.Count > 0 && inviteTimes.ContainsKey(userID) && Time.realtimeSinceStartup - inviteTimes[userID] < 10)
        {
            return true;
        }

        return false;
    }

    private string GetCurUserID()
    {
        // Friend data is checked first, though neither ShowItem overload leaves both kinds set.
        if (null != m_CurFirendInfo)
        {
            return m_CurFirendInfo.userId;
        }

        if (null != m_CurGroupMemberInfo)
        {
            return m_CurGroupMemberInfo.UserId;
        }

        return null;
    }
}
