/*
 * Loads, edits and saves the local role's chat channel list from the settings popup. ShowView
 * reads the saved list from PlayerPrefs under a key built from the role UUID, opens
 * UIChatSettingView with it and routes all five channel toggles to one handler. Closing writes the
 * list back as JSON and passes it to ChatData.
 */
using System.Collections.Generic;
using GameFramework;
using LitJson;
using UnityEngine;

/// <summary>
/// 聊天界面设置
/// </summary>
class ChatSettingLogic
{
    /// <summary>
    /// {0} is the main role's UUID, so each role on a device has its own saved list.
    /// </summary>
    private const string ChannelSaveKey = "{0}_chat_channel";

    private ChatSettingLogic()
    {
    }

    private static ChatSettingLogic logic = new ChatSettingLogic();

    private List<int> channelList = new List<int>();

    public static void ShowView()
    {
        if (CSharpFunctionToLua.Check("ChatSettingLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ChatSettingLogic", "ShowView");
            return;
        }

        logic.InitChannelList();
        logic.Show();
    }

    private void InitChannelList()
    {
        string saveKey = string.Format(ChannelSaveKey, NSGameData.GameData.MainRole.UUID);
        string data = PlayerPrefs.GetString(saveKey);

        // A null parse result becomes an empty list.
        List<int> savedChannels = JsonMapper.ToObject<List<int>>(data);
        channelList = savedChannels ?? new List<int>();
    }

    private void Show()
    {
        UIManager.Instance.ShowView<UIChatSettingView>(ViewID.UI_Chat_Setting);
        UIChatSettingView view = GameFramework.UIManager.Instance.GetView(ViewID.UI_Chat_Setting) as UIChatSettingView;
        if (!view)
        {
            return;
        }

        view.InitView(channelList);
        view.SetSystemBtnAction(OnToggleChangeHandler);
        view.SetWorldBtnAction(OnToggleChangeHandler);
        view.SetGroupBtnAction(OnToggleChangeHandler);
        view.SetPersonBtnAction(OnToggleChangeHandler);
        view.SetInteractionBtnAction(OnToggleChangeHandler);
        view.SetCloseBtnAction(CloseHandler);
    }

    /// <summary>
    /// The list holds the values whose toggle is off: turning a toggle on removes its value,
    /// turning it off adds it, and the Contains checks keep each value at most once.
    /// </summary>
    void OnToggleChangeHandler(bool toggle, int value)
    {
        if (toggle)
        {
            if (!channelList.Contains(value))
            {
                return;
            }

            channelList.Remove(value);
        }
        else
        {
            if (channelList.Contains(value))
            {
                return;
            }
            channelList.Add(value);
        }
    }

    void CloseHandler()
    {
        string saveKey = string.Format(ChannelSaveKey, NSGameData.GameData.MainRole.UUID);
        string data = JsonMapper.ToJson(channelList);

        PlayerPrefs.SetString(saveKey, data);
        ChatData.Instance.UpdateChannelList(channelList);
        // Cleared after saving; the next ShowView reloads it from PlayerPrefs.
        channelList.Clear();
    }
}
