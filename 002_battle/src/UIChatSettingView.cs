using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 聊天设置界面: one toggle a channel (system, world, guild, private, interaction). A toggle that is
/// on lets the channel into the small chat panel; the muted channels are the ids in the list given
/// to InitView. Each change is handed to its action with the toggle's state and the channel id.
/// </summary>
class UIChatSettingView : UIBaseView
{
    private UIToggle systemToggle;
    private UIToggle worldToggle;
    private UIToggle groupToggle;
    private UIToggle personToggle;
    private UIToggle interactionToggle;
    private UIButton closeBtn;

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        systemToggle = gameObject.FindThenScript<UIToggle>("offset/System");
        worldToggle = gameObject.FindThenScript<UIToggle>("offset/World");
        groupToggle = gameObject.FindThenScript<UIToggle>("offset/Group");
        personToggle = gameObject.FindThenScript<UIToggle>("offset/Person");
        interactionToggle = gameObject.FindThenScript<UIToggle>("offset/Interaction");
        closeBtn = gameObject.FindThenScript<UIButton>("offset/BtnClose");
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    public void InitView(List<int> mutedChannels)
    {
        InitToggle(systemToggle, ChatService.eChatType.System, mutedChannels);
        InitToggle(worldToggle, ChatService.eChatType.World, mutedChannels);
        InitToggle(groupToggle, ChatService.eChatType.Group, mutedChannels);
        InitToggle(personToggle, ChatService.eChatType.Personal, mutedChannels);
        InitToggle(interactionToggle, ChatService.eChatType.Inter, mutedChannels);
    }

    public void SetSystemBtnAction(Action<bool, int> act)
    {
        SetToggleAction(systemToggle, ChatService.eChatType.System, act);
    }

    public void SetWorldBtnAction(Action<bool, int> act)
    {
        SetToggleAction(worldToggle, ChatService.eChatType.World, act);
    }

    public void SetGroupBtnAction(Action<bool, int> act)
    {
        SetToggleAction(groupToggle, ChatService.eChatType.Group, act);
    }

    public void SetPersonBtnAction(Action<bool, int> act)
    {
        SetToggleAction(personToggle, ChatService.eChatType.Personal, act);
    }

    public void SetInteractionBtnAction(Action<bool, int> act)
    {
        SetToggleAction(interactionToggle, ChatService.eChatType.Inter, act);
    }

    /// <summary>The action runs before the view closes, so the choices are saved first.</summary>
    public void SetCloseBtnAction(Action act)
    {
        closeBtn.gameObject.GetEvtListener().onClick = (go) =>
        {
            act.DoOnceNull();
            uiManager.CloseView(this);
        };
    }

    private static void InitToggle(UIToggle toggle, ChatService.eChatType chatType, List<int> mutedChannels)
    {
        toggle.Set(mutedChannels == null || !mutedChannels.Contains((int)chatType), false);
    }

    private static void SetToggleAction(UIToggle toggle, ChatService.eChatType chatType, Action<bool, int> act)
    {
        EventDelegate.Set(toggle.onChange, () =>
        {
            if (act != null)
            {
                act(toggle.value, (int)chatType);
            }
        });
    }
}
