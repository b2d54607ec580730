/*
 * One row on the victory screen. Awake finds the child widgets, ShowItem fills in head icon,
 * career, level, name and damage, and it also sets the friend button. The button's colour and
 * label follow isMe, isFriend and isInvite, in that order of priority. A click on a row with none
 * of these flags sends a friend request and marks the row invited.
 */
using UnityEngine;

public class TeamBattleWinPartItem : MonoBehaviour
{
    UITexture icon;

    UISprite career;

    UILabel lv;

    UILabel hurt;

    UILabel name;

    UIButton friendFunc;

    UISprite btnBg;

    UILabel btnDes;

    /// <summary>
    /// Set by ShowItem. A click before ShowItem would find it null.
    /// </summary>
    TeamBattleArmyWinDetail curArmy = null;

    /// <summary>
    /// Paths are relative to this object. Awake runs during AddComponent, so the widgets are bound
    /// before the view calls ShowItem.
    /// </summary>
    void Awake()
    {
        icon = gameObject.FindThenScript<UITexture>("Icon");
        career = gameObject.FindThenScript<UISprite>("CareerIcon");
        lv = gameObject.FindThenScript<UILabel>("Level");
        hurt = gameObject.FindThenScript<UILabel>("detail/hurtValue");
        name = gameObject.FindThenScript<UILabel>("detail/name");
        friendFunc = gameObject.FindThenScript<UIButton>("friendFunc");
        friendFunc.SetClickEvent(ClickAddBtn);
        btnBg = friendFunc.gameObject.FindThenScript<UISprite>("Background");
        btnDes = friendFunc.gameObject.FindThenScript<UILabel>("Label");
    }

    /// <summary>
    /// The checks run self, friend, then invited, and each one shows its tip and stops.
    /// </summary>
    void ClickAddBtn()
    {
        if(curArmy.isMe)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("32").Text);
            return;
        }

        if(curArmy.isFriend)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("33").Text);
            return;
        }

        if(curArmy.isInvite)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("34").Text);
            return;
        }


        // The row is marked invited right after sending, without waiting for a reply.
        // AddFriendSuccess then redraws the rows through ShowItem.
        NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.REQUEST_ADD_FRIEND, curArmy.userID, string.Empty, null);
        //加好友成功之后修改界面状态
        TeamBattleWinLogic.Instance().AddFriendSuccess(curArmy.userID);
    }

    /// <summary>
    /// Can be called again on the same row to refresh it, which UpdateFriendState does.
    /// </summary>
    public void ShowItem(TeamBattleArmyWinDetail myArmy)
    {
        curArmy = myArmy;
        UpdateBtnState();
        ShowOtherView();
    }

    void ShowOtherView()
    {
        CONFIG_setting.headCfg headCfg = HeadCfgHelper.GetHeadCfgByImageId(curArmy.curArmy.PlayerHeadImage);
        // The head texture is loaded as the configured sprite name plus ".png".
        Texture2D img = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D), false) as Texture2D;
        icon.mainTexture = img;

        career.spriteName = SpriteUtil.GetHeroJob(curArmy.curArmy.Player.RoleBaseInfo.CareerType);


        lv.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + curArmy.curArmy.Player.RoleBaseInfo.Level;
        name.text = curArmy.curArmy.PlayerName;

        hurt.text = curArmy.hurtValue.ToString();
    }

    /// <summary>
    /// Self, friend and invited rows get a magenta button, and the rest get white. Every case uses
    /// label 30 except invited, which uses 31.
    /// </summary>
    void UpdateBtnState()
    {
        if(curArmy.isMe)
        {
            friendFunc.defaultColor = Color.magenta;
            friendFunc.hover = Color.magenta;
            friendFunc.pressed = Color.magenta;
            btnDes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("30").Text;
            return;
        }

        if(curArmy.isFriend)
        {
            friendFunc.defaultColor = Color.magenta;
            friendFunc.hover = Color.magenta;
            friendFunc.pressed = Color.magenta;
            btnDes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("30").Text;
            return;
        }

        if(curArmy.isInvite)
        {
            friendFunc.defaultColor = Color.magenta;
            friendFunc.hover = Color.magenta;
            friendFunc.pressed = Color.magenta;
            btnDes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("31").Text;
            return;
        }

        friendFunc.defaultColor = Color.white;
        friendFunc.hover = Color.white;
        friendFunc.pressed = Color.white;
        btnDes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("30").Text;

    }
}
