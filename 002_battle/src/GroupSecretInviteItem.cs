/*
 * One member row in the invite detail list: it shows a member's name, head icon and check mark,
 * and turns a tap on its choice button into a select or deselect request to
 * GroupSecretInviteLogic.
 */
using UnityEngine;

public class GroupSecretInviteItem : MonoBehaviour
{
    private UILabel name;
    private UITexture icon;
    private UIButton choice;
    private GameObject hook;
    private GroupMemberData member;

    private void Awake()
    {
        this.BindElements();
    }

    private void BindElements()
    {
        name = gameObject.FindCom("Label").GetComponent<UILabel>();
        choice = gameObject.FindCom("btn_Choice").GetComponent<UIButton>();
        icon = gameObject.FindCom("icon").GetComponent<UITexture>();
        hook = gameObject.FindCom("btn_Choice/gou");

        EventDelegate.Callback callback = () =>
        {
            // A visible mark asks to deselect and a hidden one asks to select; the mark itself is
            // only redrawn when the logic refreshes the detail view.
            bool status = hook.IsTruelyActive();
            bool tobeChanged = !status;
            GroupSecretInviteLogic.Instance.ChooseMember(tobeChanged, member);
        };
        GameFramework.UIUtility.SetButtonEventDelegate(choice, callback);
    }

    public void ChangeStatus(bool status)
    {
        hook.SetActive(status);
    }

    public void UpdateView(GroupMemberData data, bool selected)
    {
        // A null entry leaves the row showing its previous member and state.
        if (data == null)
        {
            return;
        }

        this.member = data;
        name.text = data.Name;
        GameUtil.LoadHeadIconByTempID(icon.gameObject, data.HeadId);
        hook.SetActive(selected);
    }
}
