/*
 * Drives one row of the invite list, and the same row is reused for either a friend or a group
 * member. RBRecommendView calls BindElement and then one ShowItem overload on each refresh. That
 * overload stores its record and clears the other one, so a later tap on the toggle reaches
 * exactly one of RBRecommendLogic's state updates, which flips the record and refires the view
 * data.
 */
using UnityEngine;

public class RBPartRecommendItem : MonoBehaviour
{
    private GameObject toggleObject;
    private GameObject hookObject;
    private UILabel friendLevel;
    private UITexture friendIcon;
    private UISprite iconBox;
    private UILabel friendName;
    private UIProgressBar progressBar;
    private RBInviteFriendDetatilInfo friendInfo;
    private RBInviteGroupMemberDetatilInfo groupMemberInfo;
    public void BindElement()
    {
        GameObject go = gameObject;

        toggleObject = go.FindCom("Right");
        hookObject = go.FindCom("Right/Sprite");
        friendLevel = go.FindThenScript<UILabel>("Left/head/Kuang/Label");
        friendIcon = go.FindThenScript<UITexture>("Left/head/icon");
        friendName = go.FindThenScript<UILabel>("Left/head/Name");
        progressBar = go.FindThenScript<UIProgressBar>("Left/progressbar");
        iconBox = go.FindThenScript<UISprite>("Left/head/Kuang");

        // onClick is assigned rather than added, so calling BindElement again on every refresh
        // leaves a single handler on the toggle.
        UIEventListener.Get(toggleObject).onClick = a =>
        {
            OnClickToggle();
        };
    }

    private void OnClickToggle()
    {
        if (friendInfo != null)
        {
            RBRecommendLogic.Instance().UpdateFriendState(friendInfo.friendInfo.userId);
        }
        if (groupMemberInfo != null)
        {
            RBRecommendLogic.Instance().UpdateGroupMemberState(groupMemberInfo.groupMemberInfo.UserId);
        }
    }
    
    public void ShowItem(RBInviteFriendDetatilInfo data)
    {
        friendInfo = data;
        // Clearing the friend record stops OnClickToggle from also calling UpdateFriendState for a
        // stale friend after this row is reused on the group tab.
        groupMemberInfo = null;
        hookObject.SetActive(data.isInvited);
        friendIcon.mainTexture = SpriteUtil.GetHeadImageTexture(data.friendInfo.headImage);
        SpriteUtil.SetHeadFrameImage(iconBox, data.friendInfo.headbox);
        friendName.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("322").Text + data.friendInfo.userName;
        friendLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + data.friendInfo.level;
    }

    public void ShowItem(RBInviteGroupMemberDetatilInfo data)
    {
        groupMemberInfo = data;
        friendInfo = null;
        hookObject.SetActive(data.isInvited);
        // Group members carry a head id, so the icon is loaded onto the texture's GameObject
        // instead of being set through mainTexture as in the friend overload.
        GameUtil.LoadHeadIconByTempID(friendIcon.gameObject, data.groupMemberInfo.HeadId);
        SpriteUtil.SetHeadFrameImage(iconBox, data.groupMemberInfo.HeadBox);
        friendName.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("322").Text + data.groupMemberInfo.Name;
        friendLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + data.groupMemberInfo.Level;
    }
}
