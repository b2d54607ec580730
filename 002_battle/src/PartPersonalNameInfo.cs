using System;
using UnityEngine;

/// <summary>
/// One entry of the contact list beside a private or interaction chat: the name, the count of
/// unread messages (hidden at 0) and a toggle that is on for the entry being shown. Turning the
/// toggle on hands the entry's UserId to the toggle action.
/// </summary>
class PartPersonalNameInfo : MonoBehaviour
{
    private UIToggle toggle;
    private UILabel nameLabel;
    private GameObject unreadGo;
    private UILabel unreadLabel;
    private Action<string> toggleAction;
    private PartNameInfo data;

    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_PersonalNameInfo.prefab";
    }

    /// <summary>Finds the parts once; later calls on a reused cell do nothing.</summary>
    public void OnBindViewElement()
    {
        if (toggle != null)
        {
            return;
        }
        toggle = gameObject.GetComponent<UIToggle>();
        nameLabel = gameObject.FindThenScript<UILabel>("Name");
        unreadGo = gameObject.FindCom("RedPoint");
        unreadLabel = gameObject.FindThenScript<UILabel>("RedPoint/Count");
        EventDelegate.Set(toggle.onChange, () =>
        {
            if (toggle.value && data != null && toggleAction != null)
            {
                toggleAction(data.UserId);
            }
        });
    }

    public void SetToggleAction(Action<string> act)
    {
        toggleAction = act;
    }

    /// <summary>Shows the entry; the toggle is set without running the toggle action.</summary>
    public void InitData(PartNameInfo info, bool isSelected)
    {
        data = info;
        nameLabel.text = info.Name;
        bool hasUnread = info.UnreadMsgCount > 0;
        unreadGo.SetActive(hasUnread);
        unreadLabel.text = hasUnread ? info.UnreadMsgCount.ToString() : string.Empty;
        toggle.Set(isSelected, false);
    }
}
