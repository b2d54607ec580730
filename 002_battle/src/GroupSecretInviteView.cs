/*
 * Invitation popup that shows the chosen secret's name and icon, a one-line summary of who will be
 * invited, and an editable message label. GroupSecretInviteLogic supplies the button callbacks and
 * calls UpdateView with the shared view data. The message label is reset to a configured
 * placeholder when elements are bound and again on every hide.
 */
using UnityEngine;
using GameFramework;

public class GroupSecretInviteView : UIBaseView
{
    private UIButton detailBtn;
    private UIButton cancelBtn;
    private UIButton sureBtn;
    private UILabel inviteInput;
    private UILabel inviteMembers;
    private UILabel secretName;
    private UISprite resSprite;
    /// <summary>
    /// Read from config entry "631" when the view object is constructed.
    /// </summary>
    private string placeholder = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("631").Text;

    public static GroupSecretInviteView Show(System.Action<GroupSecretInviteView> initViewFuncP)
    {
        UIActiveEvent uiMainViewActiveEvent = new UIActiveEvent(activeView =>
        {
            if (activeView)
            {
                initViewFuncP(activeView as GroupSecretInviteView);
            }
        });
        GroupSecretInviteView inviteView = UIManager.Instance.ShowView<GroupSecretInviteView>(ViewID.UI_GroupSecretInvite, uiMainViewActiveEvent);
        initViewFuncP(inviteView);
        return inviteView;
    }

    public void UpdateView(GroupSecretInviteViewData viewData)
    {
        UpdateSecretName(viewData);
        UpdateMembersDesc(viewData);
    }

    void UpdateSecretName(GroupSecretInviteViewData viewData)
    {
        // The resource config is found by the secret's CfgId as a string, and its name is wrapped
        // in 【】 brackets.
        GroupSecretResourceCfg cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(viewData.SecretInfo.CfgId.ToString());
        secretName.text = string.Format("【{0}】", cfg.Name);
        GroupSecretUtil.ChooseIconWithResourceCfg(resSprite, cfg);
    }

    void UpdateMembersDesc(GroupSecretInviteViewData viewData)
    {
        string str = string.Empty;
        // Branch order matters: all-selected is tested before single-selected, so in a one-member
        // group, choosing that member shows the "633" text, not "634".
        if (viewData.selectedMembers.Count == 0)
        {
            str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("632").Text;
        }
        else if (viewData.IsAllMemberSelected())
        {
            str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("633").Text;
        }
        else if (viewData.selectedMembers.Count == 1)
        {
            str = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("634").Text, viewData.selectedMembers[0].Name);
        }
        else
        {
            // With several but not all members selected, the last two names and the total are
            // shown; a selection A, B, C gives index 3, names B and C, and count 3.
            int index = viewData.selectedMembers.Count;
            str = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("635").Text, viewData.selectedMembers[index - 2].Name, viewData.selectedMembers[index - 1].Name, index);
        }

        inviteMembers.text = str;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        detailBtn = gameObject.FindCom("offset/btn_xiugai").GetComponent<UIButton>();
        cancelBtn = gameObject.FindCom("offset/btn_cancel").GetComponent<UIButton>();
        sureBtn = gameObject.FindCom("offset/btn_queding").GetComponent<UIButton>();
        inviteInput = gameObject.FindCom("offset/input/Label").GetComponent<UILabel>();
        inviteMembers = gameObject.FindCom("offset/InviteMembers").GetComponent<UILabel>();
        secretName = gameObject.FindCom("offset/SecretName").GetComponent<UILabel>();
        resSprite = gameObject.FindCom("offset/CurResSprite").GetComponent<UISprite>();

        inviteInput.text = this.placeholder;
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        // A reopened view starts from the placeholder; if the user never edits the label, the
        // placeholder text is what the sure button passes on.
        inviteInput.text = this.placeholder;
    }

    public void SetBtnDetailDelegate(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(detailBtn, callback);
    }

    public void SetBtnCancelDelegate(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(cancelBtn, callback);
    }

    public void SetBtnSureDelegate(System.Action<string> SetUserInput, System.Action InviteRequest)
    {
        UIUtility.SetButtonEventDelegate(sureBtn, () =>
        {
            // The label text is handed to the logic before the invite request runs, so the request
            // carries the current message.
            SetUserInput(inviteInput.text);
            InviteRequest();
        });
    }
}
