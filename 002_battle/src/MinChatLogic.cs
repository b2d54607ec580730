using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// The small chat panel of the fixed layer: it shows the newest messages of the channels the
/// player has not muted (ChatData's small-panel data, at most ChatData.MIN_CHAT_VIEW_MAX_SIZE),
/// one ChatMessagePartView row each, refreshes while shown as messages come, and opens the big
/// chat screen on that message's channel when a row is clicked. Some screens (the guild
/// competition's waiting area) show it larger while they are open.
/// </summary>
class MinChatLogic
{
    private const string RowPrefab = "Assets/UIPrefab/MainCity/Chat/PART_ChatMessage.prefab";
    /// <summary>Scale of the panel while a screen asks for the big panel.</summary>
    private const float BigScale = 1.2f;

    private static GameObject chatView;
    private static UITable table;
    private static Vector3 normalScale = Vector3.one;
    private static Action cancelUpdate;

    public static void InitChatView(GameObject viewObj)
    {
        chatView = viewObj;
        if (chatView == null)
        {
            return;
        }
        normalScale = chatView.transform.localScale;
        table = chatView.FindThenScript<UITable>("Table");
    }

    /// <summary>Fills the panel with every message it holds and follows new ones until HideView.</summary>
    public static void UpdateMinChatView()
    {
        if (chatView == null)
        {
            return;
        }
        Refresh();
        if (cancelUpdate == null)
        {
            cancelUpdate = UIEventSystem.UIEventMgr.Register(ChatEvent.MESSGAE_UPDATE.ToString(), (string eve, object param) => Refresh());
        }
    }

    public static void HideView()
    {
        cancelUpdate = cancelUpdate.DoOnceNull();
    }

    public static void SetBigChatViewScale()
    {
        if (chatView != null)
        {
            chatView.transform.localScale = normalScale * BigScale;
        }
    }

    public static void ResetBigChatViewScale()
    {
        if (chatView != null)
        {
            chatView.transform.localScale = normalScale;
        }
    }

    private static void Refresh()
    {
        if (table == null)
        {
            return;
        }
        GameUtil.DeleteAllChild(table.transform);
        List<MinChatMessageData> datas = ChatData.Instance.GetMinChatViewData(true);
        for (int i = 0; i < datas.Count; ++i)
        {
            MinChatMessageData data = datas[i];
            GameObject row = table.gameObject.AddChildToTarget(UIPoolManager.Instance.GetUIPrefab(RowPrefab, ViewID.UIChat));
            if (row == null)
            {
                continue;
            }
            ChatMessagePartView part = new ChatMessagePartView(row);
            part.SetData(data.MsgData);
            ChatService.eChatType chatType = data.ChatType;
            part.SetButtonClickAction(msg => MainChatLogic.ShowMainChatView(chatType));
        }
        table.repositionNow = true;
    }
}
