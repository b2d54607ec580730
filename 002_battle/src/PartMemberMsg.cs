/*
 * Drives one row of the guild member list, showing head icon, level, name, position, contribution
 * and online state from a GroupMemberData. A tap reports the member's user id through ClickEvt.
 * SetSelected toggles the selection marker, which Awake hides at start.
 */
using System;
using UnityEngine;


public class PartMemberMsg : MonoBehaviour
{

    private GameObject headGO;
    private UILabel lvLabel;
    private UILabel nameLabel;
    private UILabel posLabel;
    private UILabel contributeLabel;
    private UILabel onlineLabel;

    private GameObject selectGO;
    private GroupMemberData info;
    private Action<string> clickEvt;
    public Action<string> ClickEvt
    {
        set { clickEvt = value; }
    }

    void Awake()
    {
        GameObject root = this.gameObject;
        this.headGO = root.FindCom("Head/Icon");
        this.lvLabel = root.FindThenScript<UILabel>("Head/Lv");
        this.nameLabel = root.FindThenScript<UILabel>("NameLb");
        this.posLabel = root.FindThenScript<UILabel>("ZhiWei");
        this.contributeLabel = root.FindThenScript<UILabel>("GongXian");
        this.onlineLabel = root.FindThenScript<UILabel>("ZaiXian");
        this.selectGO = root.FindCom("Target");
        this.selectGO.SetVisible(false);

        gameObject.SetOnClick(this.onItemClick);
    }

    public void UpdateItem(GroupMemberData _info)
    {
        info = _info;
        GameUtil.LoadHeadIconByTempID(headGO, info.HeadId);
        lvLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + info.Level;
        nameLabel.text = info.Name;
        // Position text uses the key Guild_pos_ plus the post value, e.g. Guild_pos_2 for post 2.
        posLabel.text = ChineseCfgHelper.instance.GetString(string.Format("Guild_pos_{0}", info.Post));
        contributeLabel.text = info.TotalContribution.ToString();
        string typeLabel = ChineseCfgHelper.instance.GetString("Guild_online");
        // Online members get an empty prefix and others the time since logout; the Guild_online
        // string is appended in both cases.
        onlineLabel.text = info.isOnline() ? "" : TimeUtil.GetStrTimeBefore(info.LogoutTime, eTimeBefore.Month);
        onlineLabel.text += typeLabel;

    }

    /// <summary>
    /// Ignored until both ClickEvt and the member data are set.
    /// </summary>
    public void onItemClick(GameObject go)
    {
        if (clickEvt != null && info != null)
        {
            clickEvt(info.UserId);
        }
    }

    public void SetSelected(bool isSelected)
    {
        selectGO.SetVisible(isSelected);
    }

}
