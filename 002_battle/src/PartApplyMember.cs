/*
 * Drives one row of the guild join-request list. Awake finds the head icon, labels and the accept
 * and reject buttons under the row, and UpdateItem fills them from a GroupMemberData. The buttons
 * pass the applicant's user id to the AcceptEvt or RejectEvt callback set by the owner.
 */
using System;
using UnityEngine;
using GameFramework;

public class PartApplyMember : MonoBehaviour
{
    private GameObject headGO;
    private UILabel lvLabel;
    private UILabel nameLabel;
    private UILabel fightLabel;
    private UILabel applyTimeLabel;

    private UIButton acceptBtn;
    private UIButton rejectBtn;

    private GroupMemberData applyMemberInfo;
    private Action<string> acceptEvt;
    public Action<string> AcceptEvt
    {
        set { acceptEvt = value; }
    }
    private Action<string> rejectEvt;
    public Action<string> RejectEvt
    {
        set { rejectEvt = value; }
    }

    void Awake()
    {
        GameObject root = this.gameObject;
        this.headGO = root.FindCom("Head/Icon");
        this.lvLabel = root.FindThenScript<UILabel>("Lv");
        this.nameLabel = root.FindThenScript<UILabel>("MingZi");
        this.fightLabel = root.FindThenScript<UILabel>("ZhanLi");
        this.applyTimeLabel = root.FindThenScript<UILabel>("ShiJian");
        this.acceptBtn = root.FindThenScript<UIButton>("JieShou");
        this.rejectBtn = root.FindThenScript<UIButton>("QuXiao");
        // Does nothing until both a callback and an applicant are set, so taps before UpdateItem
        // are ignored.
        acceptBtn.SetButtonEventDelegate(() =>
        {
            if (acceptEvt != null && applyMemberInfo != null)
            {
                acceptEvt(applyMemberInfo.UserId);
            }
        }, true);
        rejectBtn.SetButtonEventDelegate(() =>
        {
            if (rejectEvt != null && applyMemberInfo != null)
            {
                rejectEvt(applyMemberInfo.UserId);
            }
        }, true);
    }



    public void UpdateItem(GroupMemberData infoP)
    {
        this.applyMemberInfo = infoP;

        GameUtil.LoadHeadIconByTempID(headGO, applyMemberInfo.HeadId);
        // The level text is CodeChinese entry "197" followed by the level number.
        lvLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text +
                        applyMemberInfo.Level;
        nameLabel.text = applyMemberInfo.Name;
        fightLabel.text = applyMemberInfo.Fighting.ToString();

        // The span to the apply time is divided by 1000 and cast to int, then formatted with
        // eTimeBefore.Month.
        long time = TimeUtil.getTimeSpanToNow(applyMemberInfo.ApplyTime) / 1000;
        applyTimeLabel.text = TimeUtil.GetTimeDesc((int)time, eTimeBefore.Month);
    }

}
